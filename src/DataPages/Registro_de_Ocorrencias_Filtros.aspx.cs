/*
 * Drives a filter page over occurrence records: a text box and two date pickers narrow a paged,
 * editable grid. InitializeAlias copies the filter inputs and the current record into fields and
 * into the provider's alias dictionary. FiltroCondicional turns the three filter fields into a SQL
 * condition, and InitializeGridData merges that condition into the grid provider's current filter
 * at the start of every Grid_NeedDataSource. Grid_NeedDataSource also turns column filter-menu
 * choices and sort expressions into SQL before it selects one page of rows. Grid edit, insert and
 * delete commands go through the grid provider, and its errors are copied into PageErrors.
 */
using System;
using System.Collections;
using System.Linq;
using System.Net.Mail;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using zentatro;
using zentatro.DataProviders;
using COMPONENTS.Data;
using System.Globalization;

namespace zentatro.DataPages {
	public partial class Registro_de_Ocorrencias_Filtros : GeneralDataPage {

		/// <summary>
		/// Filter inputs: buscaField comes from RadTextBox1 and is matched against BAIRRO, while
		/// dp1Field and dp2Field come from the two date pickers and bound REG_DATA.
		/// FiltroCondicional reads only these three.
		/// </summary>
		public string buscaField = "";
		/// <summary>
		/// The remaining fields mirror columns of the current record. InitializeAlias fills them
		/// and falls back to 0, an empty string or null when a value is missing or fails to parse.
		/// </summary>
		public long ID_REG_OCORField = 0;
		public long REG_NUM_TALAOField = 0;
		public string VIATURAField = "";
		public string REG_ATENDENTEField = "";
		public long REG_PRIORIDADEField = 0;
		public long REG_STATUSField = 0;
		public string REG_SOLICITANTEField = "";
		public string REG_TELEFONEField = "";
		public string REG_TIPO_LOGRADOUROField = "";
		public string REG_LOGRADOUROField = "";
		public string BAIRROField = "";
		public string CIDADEField = "";
		public string REG_UFField = "";
		public string REG_CEPField = "";
		public string REG_REFERENCIAField = "";
		public string REG_NATUREZAField = "";
		public string REG_NATUREZA_FINALField = "";
		public DateTime? REG_DATAField = null;
		public DateTime? REG_DATA_FINALField = null;
		public string REG_RESUMOField = "";
		public string REG_HISTORICOField = "";
		public string REG_HISTORICO_FINALField = "";
		public DateTime? dp1Field = null;
		public DateTime? dp2Field = null;

		/// <summary>
		/// Fixed literals returned to the base page to identify this form, its table, database,
		/// page file and project.
		/// </summary>
		public override string FormID { get {
			return "29307";
		} }

		public override string TableName { get {
			return "registro_ocorrencias";
		} }

		public override string DatabaseName { get {
			return "gcm";
		} }

		public override string PageName { get {
			return "Registro_de_Ocorrencias_Filtros.aspx";
		} }

		public override string ProjectID { get {
			return "1E7059CF";
		} }

		/// <summary>
		/// Returned as the string "false", not as a bool.
		/// </summary>
		public override string TableParameters {
			get { return "false"; }
		}

		/// <summary>
		/// Because this is false, OnInit disables the controls, and ClearFields does so whenever
		/// the page is in Normal state.
		/// </summary>
		public override bool PageInsert {
			get {
				return false;
			}
		}

		/// <summary>
		/// Each permission is re-evaluated on every read by calling the base validation method;
		/// none is cached.
		/// </summary>
		public override bool CanEdit {
			get {
				return UpdateValidation();
			}
		}

		public override bool CanInsert {
			get { return InsertValidation(); }
		}

		public override bool CanDelete {
			get {
				return DeleteValidation();
			}
		}

		public override bool CanView { 
			get { return true; }
		}

		public override bool OpenInEditMode {
			get { return false; }
		}

		/// <summary>
		/// Set by CreateProvider. Every method here that touches PageProvider, including
		/// InitializeAlias and the grid handlers, needs CreateProvider to have run first.
		/// </summary>
		protected Registro_de_Ocorrencias_FiltrosPageProvider PageProvider;

		public override void CreateProvider() { 
			PageProvider = new Registro_de_Ocorrencias_FiltrosPageProvider(this);
		}

		private void InitializePageContent() { 
		}

		/// <summary>
		/// Returns to the first page and drops the bound rows, so Rebind makes the grid request
		/// data through Grid_NeedDataSource again with the current filters.
		/// </summary>
		public override void GridRebind() {
			Grid1.CurrentPageIndex = 0;
			Grid1.DataSource = null;
			Grid1.Rebind();
		}

		protected override void OnInit(EventArgs e) {
			// The client init script is only queued on postbacks, through the AJAX panel, with a
			// 100 ms delay. The first load does not add it here.
			AjaxPanel = MainAjaxPanel;
			if (IsPostBack) {
				AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
			}
			// AjaxPanel and ErrorLabel are assigned before base.OnInit runs, so they are already
			// set during the base initialization.
			ErrorLabel = labError;
			if (!PageInsert)
				DisableEnableContros(false);
			base.OnInit(e);
		}

		public void FillOrRefreshControls() {
		}

		/// <summary>
		/// Only Grid1 is handled. Any other control, and the ForceRefresh flag, are ignored.
		/// </summary>
		public void FillOrRefreshControls(Object Control, bool ForceRefresh) {
			if (Control == Grid1) {
				Grid1.Rebind();
			}
		}

		public override void UpdateItemFromControl(GeneralDataProviderItem Item) {

			if (PageState != FormStateEnum.Normal && IsPostBack) {
			}
			// On this page, updating the item from the controls only means refreshing the alias
			// variables from the controls and the item.
			InitializeAlias(Item);
		}

		/// <summary>
		/// Starts from the provider's item. In Normal state it is replaced by the record at
		/// PageNumber. With validation on, aliases are refreshed, auxiliary tables are filled only
		/// for inserts, and the provider validates. Item errors reach PageErrors only when an item
		/// exists.
		/// </summary>
		public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation) {
			GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);

			if (PageState == FormStateEnum.Normal) {
				Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.CurrentRecord);
			}

			if (EnableValidation) {
				InitializeAlias(Item);
				if (PageState == FormStateEnum.Insert) { FillAuxiliarTables(); }
				PageProvider.Validate(Item);
			}
			if(Item != null) PageErrors.Add(Item.Errors);
			return Item;
		}

		public override void DefineMask() {
		}

		/// <summary>
		/// Pressing Enter moves focus onward from each of the three filter inputs.
		/// </summary>
		public override void DefineStartScripts() {
			Utility.SetControlTabOnEnter(RadTextBox1);
			Utility.SetControlTabOnEnter(DatePicker1);
			Utility.SetControlTabOnEnter(DatePicker2);
		}

		public override void DisableEnableContros(bool Action) {
		}

		public override void ClearFields(bool ShouldClearFields) {
			if (ShouldClearFields) {
			}
			if (!PageInsert && PageState == FormStateEnum.Normal)
				DisableEnableContros(false);
			else
				DisableEnableContros(true);
		}

		/// <summary>
		/// Both date bounds start empty, so no date filter applies until the user picks a date. The
		/// search text box is left untouched.
		/// </summary>
		public override void ShowInitialValues() {
			DatePicker1.SelectedDate = null;
			DatePicker2.SelectedDate = null;

		}

		public override void PageEdit() {
			DisableEnableContros(true);
			base.PageEdit();
		}

		/// <summary>
		/// Angle brackets in the three labels become HTML entities so their text shows literally,
		/// for example "&lt;b&gt;" becomes "&amp;lt;b&amp;gt;".
		/// </summary>
		public override void ShowFormulas() {

			FillOrRefreshControls();
			Label1.Text = Label1.Text.Replace("<", "&lt;");
			Label1.Text = Label1.Text.Replace(">", "&gt;");
			Label2.Text = Label2.Text.Replace("<", "&lt;");
			Label2.Text = Label2.Text.Replace(">", "&gt;");
			Label3.Text = Label3.Text.Replace("<", "&lt;");
			Label3.Text = Label3.Text.Replace(">", "&gt;");
		}

		public override void DefinePageContent(GeneralDataProviderItem Item) {

			// Masks are applied to the filter inputs before InitializePageContent and the base
			// page content run.
			ApplyMasks(RadTextBox1);
			ApplyMasks(DatePicker1);
			ApplyMasks(DatePicker2);

			InitializePageContent();

			base.DefinePageContent(Item);
		}

		/// <summary>
		/// Builds a fresh alias dictionary on each call. Every read sits in its own try/catch, so a
		/// missing field, an unset date or unparsable text yields a default value instead of an
		/// exception. Dictionary.Add throws on a repeated key, so each name appears exactly once.
		/// </summary>
		public override void InitializeAlias(GeneralDataProviderItem Item) {
			PageProvider.AliasVariables = new Dictionary<string, Object>();
			PageProvider.AliasVariables.Clear();

			try { buscaField = RadTextBox1.Text; } catch { buscaField = ""; }
			// With no date chosen, SelectedDate is null and .Value throws
			// InvalidOperationException, which the catch turns into a null dp1Field.
			// FiltroCondicional then skips that bound.
			try{dp1Field = DatePicker1.SelectedDate.Value;} catch{ dp1Field = null; }
			try{dp2Field = DatePicker2.SelectedDate.Value;} catch{ dp2Field = null; }
			// long.Parse uses the current culture with the default integer style. Empty text, or
			// anything that style rejects, leaves 0.
			try{ID_REG_OCORField = long.Parse(Item["ID_REG_OCOR"].GetFormattedValue(), CultureInfo.CurrentCulture);}catch{ ID_REG_OCORField = 0;}
			try{REG_NUM_TALAOField = long.Parse(Item["REG_NUM_TALAO"].GetFormattedValue(), CultureInfo.CurrentCulture);}catch{ REG_NUM_TALAOField = 0;}
			try{VIATURAField = Item["VIATURA"].GetFormattedValue();}catch{ VIATURAField = "";}
			try{REG_ATENDENTEField = Item["REG_ATENDENTE"].GetFormattedValue();}catch{ REG_ATENDENTEField = "";}
			try{REG_PRIORIDADEField = long.Parse(Item["REG_PRIORIDADE"].GetFormattedValue(), CultureInfo.CurrentCulture);}catch{ REG_PRIORIDADEField = 0;}
			try{REG_STATUSField = long.Parse(Item["REG_STATUS"].GetFormattedValue(), CultureInfo.CurrentCulture);}catch{ REG_STATUSField = 0;}
			try{REG_SOLICITANTEField = Item["REG_SOLICITANTE"].GetFormattedValue();}catch{ REG_SOLICITANTEField = "";}
			try{REG_TELEFONEField = Item["REG_TELEFONE"].GetFormattedValue();}catch{ REG_TELEFONEField = "";}
			try{REG_TIPO_LOGRADOUROField = Item["REG_TIPO_LOGRADOURO"].GetFormattedValue();}catch{ REG_TIPO_LOGRADOUROField = "";}
			try{REG_LOGRADOUROField = Item["REG_LOGRADOURO"].GetFormattedValue();}catch{ REG_LOGRADOUROField = "";}
			try{BAIRROField = Item["BAIRRO"].GetFormattedValue();}catch{ BAIRROField = "";}
			try{CIDADEField = Item["CIDADE"].GetFormattedValue();}catch{ CIDADEField = "";}
			try{REG_UFField = Item["REG_UF"].GetFormattedValue();}catch{ REG_UFField = "";}
			try{REG_CEPField = Item["REG_CEP"].GetFormattedValue();}catch{ REG_CEPField = "";}
			try{REG_REFERENCIAField = Item["REG_REFERENCIA"].GetFormattedValue();}catch{ REG_REFERENCIAField = "";}
			try{REG_NATUREZAField = Item["REG_NATUREZA"].GetFormattedValue();}catch{ REG_NATUREZAField = "";}
			try{REG_NATUREZA_FINALField = Item["REG_NATUREZA_FINAL"].GetFormattedValue();}catch{ REG_NATUREZA_FINALField = "";}
			// DateTime.Parse uses the current culture. Empty or unparsable text leaves null rather
			// than a default date.
			try{REG_DATAField = DateTime.Parse(Item["REG_DATA"].GetFormattedValue(), CultureInfo.CurrentCulture);}catch{ REG_DATAField = null;}
			try{REG_DATA_FINALField = DateTime.Parse(Item["REG_DATA_FINAL"].GetFormattedValue(), CultureInfo.CurrentCulture);}catch{ REG_DATA_FINALField = null;}
			try{REG_RESUMOField = Item["REG_RESUMO"].GetFormattedValue();}catch{ REG_RESUMOField = "";}
			try{REG_HISTORICOField = Item["REG_HISTORICO"].GetFormattedValue();}catch{ REG_HISTORICOField = "";}
			try{REG_HISTORICO_FINALField = Item["REG_HISTORICO_FINAL"].GetFormattedValue();}catch{ REG_HISTORICO_FINALField = "";}
			// Each key is the field's own name, so consumers of AliasVariables look values up by
			// these exact strings.
			PageProvider.AliasVariables.Add("buscaField", buscaField);
			PageProvider.AliasVariables.Add("dp1Field", dp1Field);
			PageProvider.AliasVariables.Add("dp2Field", dp2Field);
			PageProvider.AliasVariables.Add("ID_REG_OCORField", ID_REG_OCORField);
			PageProvider.AliasVariables.Add("REG_NUM_TALAOField", REG_NUM_TALAOField);
			PageProvider.AliasVariables.Add("VIATURAField", VIATURAField);
			PageProvider.AliasVariables.Add("REG_ATENDENTEField", REG_ATENDENTEField);
			PageProvider.AliasVariables.Add("REG_PRIORIDADEField", REG_PRIORIDADEField);
			PageProvider.AliasVariables.Add("REG_STATUSField", REG_STATUSField);
			PageProvider.AliasVariables.Add("REG_SOLICITANTEField", REG_SOLICITANTEField);
			PageProvider.AliasVariables.Add("REG_TELEFONEField", REG_TELEFONEField);
			PageProvider.AliasVariables.Add("REG_TIPO_LOGRADOUROField", REG_TIPO_LOGRADOUROField);
			PageProvider.AliasVariables.Add("REG_LOGRADOUROField", REG_LOGRADOUROField);
			PageProvider.AliasVariables.Add("BAIRROField", BAIRROField);
			PageProvider.AliasVariables.Add("CIDADEField", CIDADEField);
			PageProvider.AliasVariables.Add("REG_UFField", REG_UFField);
			PageProvider.AliasVariables.Add("REG_CEPField", REG_CEPField);
			PageProvider.AliasVariables.Add("REG_REFERENCIAField", REG_REFERENCIAField);
			PageProvider.AliasVariables.Add("REG_NATUREZAField", REG_NATUREZAField);
			PageProvider.AliasVariables.Add("REG_NATUREZA_FINALField", REG_NATUREZA_FINALField);
			PageProvider.AliasVariables.Add("REG_DATAField", REG_DATAField);
			PageProvider.AliasVariables.Add("REG_DATA_FINALField", REG_DATA_FINALField);
			PageProvider.AliasVariables.Add("REG_RESUMOField", REG_RESUMOField);
			PageProvider.AliasVariables.Add("REG_HISTORICOField", REG_HISTORICOField);
			PageProvider.AliasVariables.Add("REG_HISTORICO_FINALField", REG_HISTORICO_FINALField);
			// Puts the page instance itself into the dictionary under "BasePage".
			PageProvider.AliasVariables.Add("BasePage", this);
		}

		/// <summary>
		/// Rebinding Grid1 triggers Grid_NeedDataSource, which applies FiltroCondicional over
		/// whatever the three filter fields hold. Any exception is reported through PageErrors and
		/// ShowErrors.
		/// </summary>
		protected void ___Button1_OnClick(System.Object sender, System.EventArgs e) {
			bool Success = true;

			try {
				FillOrRefreshControls(Grid1, true);
			} catch (Exception Ex) {
				Success = false;
				PageErrors.Add("Error", Ex.Message);
				ShowErrors();
			}
		}

		protected void ___Button2_OnClick(System.Object sender, System.EventArgs e) {
			bool Success = true;

			try {
				try {
					// A single-element array, so the loop body runs once. A null nullable date
					// gives an empty string from ToString, which produces "DATAINI=&DATAFIM=". A
					// set date is written in the current culture's default DateTime format.
					foreach (string targetUrl in new string[]{"../RELATORIOS/registro_ocorrencias.aspx?" +  "DATAINI=" + dp1Field.ToString() +  "&DATAFIM=" + dp2Field.ToString() }) {
						// On a first load the window-opening call is registered as a startup
						// script block. On a postback it is sent through the AJAX panel's response
						// scripts. Both open a modal, centred window named WindowHome.
						if (!IsPostBack) {
							ClientScript.RegisterStartupScript(GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + targetUrl + "','WindowHome', { Modal: true, Center: true });</script>");
						} else {
							AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + targetUrl + "','WindowHome', { Modal: true, Center: true });");
						}
					}
				} catch (Exception) {
					// The inner catch only rethrows, so every failure ends in the outer handler,
					// which adds it to PageErrors.
					throw;
				}
			} catch (Exception Ex) {
				Success = false;
				PageErrors.Add("Error", Ex.Message);
				ShowErrors();
			}
		}

		public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters) {
			// Server command requests are passed straight to the local command handler with the
			// same arguments.
			ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
		}

		/// <summary>
		/// For Grid1 this reuses the provider's current item, or creates one when none exists. It
		/// then sets relation fields, copies ten columns from the grid's row data, refreshes the
		/// grid provider's aliases and optionally validates. Any other grid id returns null.
		/// </summary>
		public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId){
			GeneralDataProviderItem Item = null;
			switch(GridId){
				case "Grid1":
					Item = PageProvider.registro_ocorrencias_Grid_Grid1Provider.DataProvider.Item;
					if(PageProvider.registro_ocorrencias_Grid_Grid1Provider.DataProvider.Item == null){
						Item = PageProvider.registro_ocorrencias_Grid_Grid1Provider.GetDataProviderItem();}
					PageProvider.registro_ocorrencias_Grid_Grid1Provider.RaiseSetRelationFields(PageProvider.registro_ocorrencias_Grid_Grid1Provider, Item); 
					// Only these ten columns are copied from GridData. Other fields keep whatever
					// the item already held.
					Item.SetFieldValue(Item["ID_REG_OCOR"], PageProvider.registro_ocorrencias_Grid_Grid1Provider.GridData["ID_REG_OCOR"]);
					Item.SetFieldValue(Item["REG_NUM_TALAO"], PageProvider.registro_ocorrencias_Grid_Grid1Provider.GridData["REG_NUM_TALAO"]);
					Item.SetFieldValue(Item["VIATURA"], PageProvider.registro_ocorrencias_Grid_Grid1Provider.GridData["VIATURA"]);
					Item.SetFieldValue(Item["REG_PRIORIDADE"], PageProvider.registro_ocorrencias_Grid_Grid1Provider.GridData["REG_PRIORIDADE"]);
					Item.SetFieldValue(Item["BAIRRO"], PageProvider.registro_ocorrencias_Grid_Grid1Provider.GridData["BAIRRO"]);
					Item.SetFieldValue(Item["CIDADE"], PageProvider.registro_ocorrencias_Grid_Grid1Provider.GridData["CIDADE"]);
					Item.SetFieldValue(Item["REG_NATUREZA"], PageProvider.registro_ocorrencias_Grid_Grid1Provider.GridData["REG_NATUREZA"]);
					Item.SetFieldValue(Item["REG_NATUREZA_FINAL"], PageProvider.registro_ocorrencias_Grid_Grid1Provider.GridData["REG_NATUREZA_FINAL"]);
					Item.SetFieldValue(Item["REG_DATA"], PageProvider.registro_ocorrencias_Grid_Grid1Provider.GridData["REG_DATA"]);
					Item.SetFieldValue(Item["REG_DATA_FINAL"], PageProvider.registro_ocorrencias_Grid_Grid1Provider.GridData["REG_DATA_FINAL"]);
					PageProvider.registro_ocorrencias_Grid_Grid1Provider.InitializeAlias(Item);
					if(EnableValidation){
						PageProvider.registro_ocorrencias_Grid_Grid1Provider.Validate(Item);
					}
					break;
			}
			return Item;
		}

		/// <summary>
		/// Controls grid permissions.
		/// </summary>
		public override void setGridPerm() {
			
			// Without insert permission the grid's command bar, where the add button sits, is
			// hidden.
			if(!PageOperations.AllowInsert)  {
				Grid1.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
			}
			
			// The first column is hidden only when it is an edit-command column and updates are
			// not allowed.
			if(Grid1.Columns[0]  is GridEditCommandColumn && !PageOperations.AllowUpdate)  {
				Grid1.Columns[0].Visible = false;
			}
			
			// The count check keeps the last-index lookup in range. The last column is hidden only
			// when it is a button column whose command is "Delete" and deletes are forbidden.
			if(Grid1.Columns.Count != 0 && Grid1.Columns[Grid1.Columns.Count - 1]  is GridButtonColumn && (Grid1.Columns[Grid1.Columns.Count - 1] as GridButtonColumn).CommandName == "Delete" && !PageOperations.AllowDelete)  {
				Grid1.Columns[Grid1.Columns.Count - 1].Visible = false;
			}
		}

		protected void Grid1_ItemCreated(object sender, GridItemEventArgs e){ 
			// Runs only for rows being created in edit mode. The first column's width toggles: 20
			// px while visible becomes 70 px, and any other width or a hidden column becomes 20
			// px, so two successive calls go 20 → 70 → 20.
			if(e.Item is GridEditableItem && e.Item.IsInEditMode){
				if(Grid1.Columns[0].ColumnType == "GridEditCommandColumn" && PageOperations.AllowUpdate) {
					if(Grid1.Columns[0].HeaderStyle.Width == Unit.Pixel(20) && Grid1.Columns[0].Visible == true) {
						Grid1.Columns[0].HeaderStyle.Width = Unit.Pixel(70);
					}
					else {
						Grid1.Columns[0].HeaderStyle.Width = Unit.Pixel(20);
					}
				}
				GridEditableItem item = (GridEditableItem)e.Item;
				// Each text editor is configured the same way: fixed width, a mask with its length
				// and flag, an onblur hook to OnMaskBlur, and an isGrid attribute, followed by
				// ApplyMasks. GridColumn4 is not configured here.
				TextBox textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn1")).TextBoxControl;
				textbox.Width = Unit.Pixel(28);
				Mask.SetMask(textbox, "9.999.999.999.999.999.999", 25, true);
				textbox.Attributes.Add("onblur", "OnMaskBlur();");
				textbox.Attributes.Add("isGrid", "true");
				ApplyMasks(textbox);
				textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn2")).TextBoxControl;
				textbox.Width = Unit.Pixel(78);
				Mask.SetMask(textbox, "9.999.999.999.999.999.999", 25, true);
				textbox.Attributes.Add("onblur", "OnMaskBlur();");
				textbox.Attributes.Add("isGrid", "true");
				ApplyMasks(textbox);
				textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn3")).TextBoxControl;
				textbox.Width = Unit.Pixel(78);
				Mask.SetMask(textbox, "@!", 10, false);
				textbox.Attributes.Add("onblur", "OnMaskBlur();");
				textbox.Attributes.Add("isGrid", "true");
				ApplyMasks(textbox);
				textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn5")).TextBoxControl;
				textbox.Width = Unit.Pixel(78);
				Mask.SetMask(textbox, "9.999.999.999.999.999.999", 25, true);
				textbox.Attributes.Add("onblur", "OnMaskBlur();");
				textbox.Attributes.Add("isGrid", "true");
				ApplyMasks(textbox);
				textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn6")).TextBoxControl;
				textbox.Width = Unit.Pixel(78);
				Mask.SetMask(textbox, "@!", 72, false);
				textbox.Attributes.Add("onblur", "OnMaskBlur();");
				textbox.Attributes.Add("isGrid", "true");
				ApplyMasks(textbox);
				textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn7")).TextBoxControl;
				textbox.Width = Unit.Pixel(78);
				Mask.SetMask(textbox, "@!", 60, false);
				textbox.Attributes.Add("onblur", "OnMaskBlur();");
				textbox.Attributes.Add("isGrid", "true");
				ApplyMasks(textbox);
				textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn8")).TextBoxControl;
				textbox.Width = Unit.Pixel(78);
				Mask.SetMask(textbox, "@!", 10, false);
				textbox.Attributes.Add("onblur", "OnMaskBlur();");
				textbox.Attributes.Add("isGrid", "true");
				ApplyMasks(textbox);
				textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn9")).TextBoxControl;
				textbox.Width = Unit.Pixel(78);
				Mask.SetMask(textbox, "@!", 10, false);
				textbox.Attributes.Add("onblur", "OnMaskBlur();");
				textbox.Attributes.Add("isGrid", "true");
				ApplyMasks(textbox);
				// For date columns the mask goes on the picker's inner DateInput, with length 8
				// matching the eight-character "dd/MM/yy" pattern.
				RadDatePicker datePicker = ((GridDateTimeColumnEditor)item.EditManager.GetColumnEditor("GridColumn10")).PickerControl;
				datePicker.Width = Unit.Pixel(78);
				Mask.SetMask(datePicker.DateInput, "dd/MM/yy", 8, false);
				datePicker.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
				datePicker.DateInput.Attributes.Add("isGrid", "true");
				ApplyMasks(datePicker.DateInput);
				datePicker = ((GridDateTimeColumnEditor)item.EditManager.GetColumnEditor("GridColumn11")).PickerControl;
				datePicker.Width = Unit.Pixel(78);
				Mask.SetMask(datePicker.DateInput, "dd/MM/yy", 8, false);
				datePicker.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
				datePicker.DateInput.Attributes.Add("isGrid", "true");
				ApplyMasks(datePicker.DateInput);
				// Called only after every editor in the row has been set up.
				GridItemCreatedFinished(sender, e);
			}
		}
		protected void Grid1_ItemDataBound(object sender, GridItemEventArgs e){
			// In the pager row the page-size combo box and its label are hidden, so users cannot
			// change the page size.
			if(e.Item is GridPagerItem){
				GridPagerItem pager = (GridPagerItem)e.Item;
				RadComboBox PageSizeComboBox = (RadComboBox)pager.FindControl("PageSizeComboBox"); 
				PageSizeComboBox.Visible = false; 
				Label ChangePageSizeLabel = (Label)pager.FindControl("ChangePageSizeLabel");
				ChangePageSizeLabel.Visible = false;
			}
		}
		protected void Grid1_ItemCommand(object source, GridCommandEventArgs e){ 
			RadGrid grid = (RadGrid)source;
			// Opening an insert form closes any open edit forms, and starting an edit cancels a
			// pending insert, so only one form is open at a time.
			if(e.CommandName == RadGrid.InitInsertCommandName){
				grid.MasterTableView.ClearEditItems();
			}
			if(e.CommandName == RadGrid.EditCommandName){
				e.Item.OwnerTableView.IsItemInserted = false;
			}
			if(e.CommandName == "ExpandCollapse"){
				// Every other expanded row is collapsed. The clicked row is skipped, so its own
				// toggle still applies.
				foreach(GridItem nextItem in e.Item.OwnerTableView.Items){
					if(nextItem.Expanded && nextItem != e.Item){
						nextItem.Expanded = false;
					}
				}
			}
			// Paging is turned off for exports so every row is exported, not just the current
			// page, and the result opens in a new window.
			if(e.CommandName == RadGrid.ExportToWordCommandName || e.CommandName == RadGrid.ExportToPdfCommandName || e.CommandName == RadGrid.ExportToExcelCommandName || e.CommandName == RadGrid.ExportToCsvCommandName){
				grid.AllowPaging = false;
				grid.ExportSettings.IgnorePaging = true;
				grid.ExportSettings.OpenInNewWindow = true;
			}
			if(e.CommandName == "Filter"){
				// The command argument pairs a filter function name with a column's unique name.
				// The parsed function becomes the column's CurrentFilterFunction, which
				// Grid_NeedDataSource later turns into SQL.
				Pair arguments = (Pair)e.CommandArgument;
				(grid.MasterTableView.Columns.FindByUniqueName(arguments.Second.ToString())).CurrentFilterFunction = (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), arguments.First.ToString());
			}
		}

		/// <summary>
		/// Maps .NET type names to FieldType for Dao.ToSql. Decimal and Double both map to LFloat,
		/// Int64 and Long both map to Long, and any other name, such as "String", falls back to
		/// Char.
		/// </summary>
		protected COMPONENTS.Data.FieldType ReplaceDataType(string dataType){
			switch (dataType){
				case "Binary": return FieldType.Binary; 				case "Boolean": return FieldType.Boolean; 				case "DateTime": return FieldType.DateTime; 				case "Decimal": return FieldType.LFloat; 				case "Double": return FieldType.LFloat; 				case "Int32": return FieldType.Integer; 				case "Int64": return FieldType.Long; 				case "Long": return FieldType.Long; 				case "Memo": return FieldType.Memo; 				default: return FieldType.Char;			}
		}

		public override void RefreshOnNavigation() {
			// Navigation closes any open edit or insert form so that no form stays attached to the
			// previous record.
			Grid1.MasterTableView.ClearEditItems();
			Grid1.MasterTableView.IsItemInserted = false;
		}

		protected void Grid_Init(object sender, EventArgs e){
			RadGrid grid = (RadGrid)sender;
			GridFilterMenu menu = grid.FilterMenu;
			int i = 0;
			// The index advances only when nothing is removed, so adjacent matches are not
			// skipped: [A, Between, NotBetween, B] becomes [A, NotBetween, B] and then [A, B] with
			// i still 1.
			while (i < menu.Items.Count){
				if (menu.Items[i].Value == "Between" || menu.Items[i].Value == "NotBetween"){
					menu.Items.RemoveAt(i);
				}
				else{
					i++;
				}
			}
		}

		protected void Grid_NeedDataSource(object source, GridNeedDataSourceEventArgs e){
			int countItems = 0;
			string filtroWhere = "";
			RadGrid grid = (RadGrid)source;
			// Must run before the column filters, because it folds the page's FiltroCondicional
			// into the provider's FiltroAtual for this query.
			InitializeGridData(grid);
			//Filtros
			switch (grid.ID){
				case "Grid1":
					// Each column with a recognised filter function adds one condition, joined by
					// " AND ". Functions not listed, such as NoFilter, add nothing. For example,
					// Contains "CENTRO" on BAIRRO passes "%CENTRO%" to Dao.ToSql after a LIKE.
					foreach (GridColumn column in grid.MasterTableView.Columns){
						switch (column.CurrentFilterFunction.ToString()){
							case "Contains":
								if (!string.IsNullOrEmpty(filtroWhere)){
									filtroWhere += " AND ";
								}
								// The cast to GridEditableColumn throws InvalidCastException for a
								// filtered column of any other kind. GetActiveDataField supplies
								// the database field name.
								string columnName = ((GridEditableColumn)column).GetActiveDataField();
								filtroWhere += Dao.PoeColAspas(columnName) + " LIKE " + Dao.ToSql("%" + column.CurrentFilterValue + "%", ReplaceDataType((((GridEditableColumn)column).DataType).Name));
							   break;
							case "DoesNotContain":
								if (!string.IsNullOrEmpty(filtroWhere)){
									filtroWhere += " AND ";
								}
								columnName = ((GridEditableColumn)column).GetActiveDataField();
								filtroWhere += Dao.PoeColAspas(columnName) + " NOT LIKE " + Dao.ToSql("%" + column.CurrentFilterValue + "%", ReplaceDataType((((GridEditableColumn)column).DataType).Name));
							   break;
							case "StartsWith":
								if (!string.IsNullOrEmpty(filtroWhere)){
									filtroWhere += " AND ";
								}
								columnName = ((GridEditableColumn)column).GetActiveDataField();
								filtroWhere += Dao.PoeColAspas(columnName) + " LIKE " + Dao.ToSql(column.CurrentFilterValue + "%", ReplaceDataType((((GridEditableColumn)column).DataType).Name));
							   break;
							case "EndsWith":
								if (!string.IsNullOrEmpty(filtroWhere)){
									filtroWhere += " AND ";
								}
								columnName = ((GridEditableColumn)column).GetActiveDataField();
								filtroWhere += Dao.PoeColAspas(columnName) + " LIKE " + Dao.ToSql("%" + column.CurrentFilterValue, ReplaceDataType((((GridEditableColumn)column).DataType).Name));
							   break;
							case "EqualTo":
								if (!string.IsNullOrEmpty(filtroWhere)){
									filtroWhere += " AND ";
								}
								columnName = ((GridEditableColumn)column).GetActiveDataField();
								filtroWhere += Dao.PoeColAspas(columnName) + " = " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((((GridEditableColumn)column).DataType).Name));
							   break;
							case "NotEqualTo":
								if (!string.IsNullOrEmpty(filtroWhere)){
									filtroWhere += " AND ";
								}
								columnName = ((GridEditableColumn)column).GetActiveDataField();
								// NotEqualTo is written as a negated equality, "Not col = value",
								// rather than with <>.
								filtroWhere += "Not " + columnName + " = " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((((GridEditableColumn)column).DataType).Name));
							   break;
							case "GreaterThan":
								if (!string.IsNullOrEmpty(filtroWhere)){
									filtroWhere += " AND ";
								}
								columnName = ((GridEditableColumn)column).GetActiveDataField();
								filtroWhere += columnName + " > " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((((GridEditableColumn)column).DataType).Name));
							   break;
							case "LessThan":
								if (!string.IsNullOrEmpty(filtroWhere)){
									filtroWhere += " AND ";
								}
								columnName = ((GridEditableColumn)column).GetActiveDataField();
								filtroWhere += columnName + " < " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((((GridEditableColumn)column).DataType).Name));
							   break;
							case "GreaterThanOrEqualTo":
								if (!string.IsNullOrEmpty(filtroWhere)){
									filtroWhere += " AND ";
								}
								columnName = ((GridEditableColumn)column).GetActiveDataField();
								filtroWhere += columnName + " >= " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((((GridEditableColumn)column).DataType).Name));
							   break;
							case "LessThanOrEqualTo":
								if (!string.IsNullOrEmpty(filtroWhere)){
									filtroWhere += " AND ";
								}
								columnName = ((GridEditableColumn)column).GetActiveDataField();
								filtroWhere += columnName + " <= " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((((GridEditableColumn)column).DataType).Name));
							   break;
							// Empty and null are treated as different cases: a NULL value matches
							// only IsNull/NotIsNull, because comparing NULL with '' is never true
							// in SQL.
							case "IsEmpty":
								if (!string.IsNullOrEmpty(filtroWhere)){
									filtroWhere += " AND ";
								}
								columnName = ((GridEditableColumn)column).GetActiveDataField();
								filtroWhere += columnName + " = ''";
							   break;
							case "NotIsEmpty":
								if (!string.IsNullOrEmpty(filtroWhere)){
									filtroWhere += " AND ";
								}
								columnName = ((GridEditableColumn)column).GetActiveDataField();
								filtroWhere += columnName + " <> ''";
							   break;
							case "IsNull":
								if (!string.IsNullOrEmpty(filtroWhere)){
									filtroWhere += " AND ";
								}
								columnName = ((GridEditableColumn)column).GetActiveDataField();
								filtroWhere += columnName + " IS NULL ";
							   break;
							case "NotIsNull":
								if (!string.IsNullOrEmpty(filtroWhere)){
									filtroWhere += " AND ";
								}
								columnName = ((GridEditableColumn)column).GetActiveDataField();
								filtroWhere += columnName + " IS NOT NULL ";
							   break;
						}
					}
					break;
			}
			// When any column filter exists, the grid's own FilterExpression is cleared and the
			// combined condition goes to the provider as InitialFilter. With no column filter,
			// InitialFilter is left as it was.
			if (filtroWhere != ""){
				grid.MasterTableView.FilterExpression = "";
				GetGridProvider(grid).DataProvider.InitialFilter = filtroWhere;
			}
			// Ordenação
			if (grid.MasterTableView.SortExpressions.Count > 0) {
				// Builds "field ORDER, " for each sort expression and then strips the trailing ",
				// ". For example, two expressions give "A ASC, B DESC".
				string strOrder = "";
				foreach (GridSortExpression gridOrder in grid.MasterTableView.SortExpressions){
					strOrder = strOrder + GetGridProvider(grid).DataProvider.Dao.PoeColAspas(gridOrder.FieldName) + " " + gridOrder.SortOrderAsString() + ", ";
				}
				GetGridProvider(grid).DataProvider.OrderBy = strOrder.Remove(strOrder.Length-2);
			}
			// Only the current page is fetched. The total count returned through the out parameter
			// becomes VirtualItemCount, which lets the pager show every page.
			grid.DataSource = GetGridProvider(grid).DataProvider.SelectItems(grid.CurrentPageIndex, grid.PageSize, out countItems);
			grid.VirtualItemCount = countItems;
		}

		/// <summary>
		/// Update the grid.
		/// </summary>
		protected void Grid_UpdateCommand(object source, GridCommandEventArgs e){
			GridEditableItem editableItem = (GridEditableItem)e.Item;
			RadGrid Grid = (RadGrid)source;
			var GridValues = FillGridValues(editableItem, Grid);
			GetGridProvider(Grid).UpdateItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, GridValues.Item1), GridValues.Item2);
			if(GetGridProvider(Grid).PageErrors != null){
				e.Canceled = true;
				PageErrors.Add(GetGridProvider(Grid).PageErrors);
			}
			else{
				Grid.DataSource = null;
				Grid.Rebind();
				PageShow(FormPositioningEnum.CurrentRecord);
			}
		}

		/// <summary>
		/// Insert on the grid.
		/// </summary>
		protected void Grid_InsertCommand(object source, GridCommandEventArgs e){
			GridEditableItem editableItem = (GridEditableItem)e.Item;
			RadGrid Grid = (RadGrid)source;
			Hashtable newValues = new Hashtable();
			e.Item.OwnerTableView.ExtractValuesFromItem(newValues, editableItem);
			GetGridProvider(Grid).InsertItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, newValues));
			if(GetGridProvider(Grid).PageErrors != null) {
				e.Canceled = true;
				PageErrors.Add(GetGridProvider(Grid).PageErrors);
			} else PageShow(FormPositioningEnum.CurrentRecord);
		}

		/// <summary>
		/// Delete from the grid.
		/// </summary>
		protected void Grid_DeleteCommand(object source, GridCommandEventArgs e){
			RadGrid Grid = (RadGrid)source;
			DeleteGrid(Grid, false, (GridEditableItem)e.Item);
			if(GetGridProvider(Grid).PageErrors != null){
				e.Canceled = true;
				PageErrors.Add(GetGridProvider(Grid).PageErrors);
			}else PageShow(FormPositioningEnum.CurrentRecord);
		}		

		public override void DeleteChildItens() {

			base.DeleteChildItens();
		}

		/// <summary>
		/// In single mode it deletes the row at SingleItem's index once. If that row was the only
		/// one on a non-first page, the grid steps back a page, so a lone row on page index 2 leads
		/// to index 1. In all-items mode it rebinds from page 0 and keeps deleting and rebinding
		/// until the grid is empty or PageErrors holds an error.
		/// </summary>
		public void DeleteGrid(RadGrid Grid, bool DeleteAllItems, GridEditableItem SingleItem) {
			int index = 0;
			if(!DeleteAllItems)
				index = SingleItem.ItemIndex;
			else {
				Grid.DataSource = null;
				Grid.CurrentPageIndex = 0;
				Grid.Rebind();
			}
			// Stopping once PageErrors is non-empty ends the all-items loop when a delete fails,
			// instead of retrying the same rows forever.
			while(Grid.Items.Count != 0 && PageErrors.Count == 0) {
				for(int i = index; Grid.MasterTableView.Items.Count > i; i++) {
					var GridValues = FillGridValues(Grid.MasterTableView.Items[i], Grid);
					GetGridProvider(Grid).DeleteItem(this, Grid.ID , GridValues.Item1, GridValues.Item2);
					if(GetGridProvider(Grid).PageErrors != null) PageErrors.Add(GetGridProvider(Grid).PageErrors);
					if(!DeleteAllItems) break;
				}
				Grid.DataSource = null;
				if(DeleteAllItems) Grid.CurrentPageIndex = 0;
				// Items.Count is read before Rebind, so it is the row count from before the
				// delete.
				if(!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0) Grid.CurrentPageIndex--;
				Grid.Rebind();
				if(!DeleteAllItems) break;
			}
		}

		/// <summary>
		/// Returns (new values, keys). Keys starts as a shallow clone of the extracted values. Each
		/// data key name is mapped to the provider field whose Name matches, and that field's
		/// dictionary key is used. A key value is added to the new values only when absent, but in
		/// Keys it is always set, replacing any extracted value. If no field matches, actualkey is
		/// null and Hashtable.ContainsKey throws ArgumentNullException.
		/// </summary>
		private Tuple<Hashtable, Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid) {
			Hashtable NewValues = new Hashtable();
			editableItem.OwnerTableView.ExtractValuesFromItem(NewValues, editableItem);
			Hashtable Keys = NewValues.Clone() as Hashtable;

			foreach(string key in Grid.MasterTableView.DataKeyNames) {
				string actualkey = GetGridProvider(Grid).DataProvider.Item.Fields.Where(f => f.Value.Name == key).Select(f => f.Key).FirstOrDefault();
				if(!NewValues.ContainsKey(key))
					NewValues.Add(key, editableItem.GetDataKeyValue(key));
				if(!Keys.ContainsKey(actualkey))
					Keys.Add(actualkey, editableItem.GetDataKeyValue(key));
				else
					Keys[actualkey] = editableItem.GetDataKeyValue(key);
			}

			return new Tuple<Hashtable, Hashtable>(NewValues, Keys);
		}
		/// <summary>
		/// An existing FiltroAtual is wrapped in parentheses and ANDed with FiltroCondicional, for
		/// example "X=1" becomes "(X=1) AND ((…))". An empty one is simply replaced. Any exception
		/// sets "1 = 2", a condition that matches no row, so the grid shows nothing rather than an
		/// unfiltered list.
		/// </summary>
		private void InitializeGridData(RadGrid Grid) {
			switch (Grid.ID) {
				case "Grid1":
				try{
					if(GetGridProvider(Grid).DataProvider.FiltroAtual != null && GetGridProvider(Grid).DataProvider.FiltroAtual.Trim().Length > 0){
						GetGridProvider(Grid).DataProvider.FiltroAtual = "(" + GetGridProvider(Grid).DataProvider.FiltroAtual + ")" + (FiltroCondicional() == "" ? "" : " AND (" + FiltroCondicional() + ")");
					}else{
						GetGridProvider(Grid).DataProvider.FiltroAtual = FiltroCondicional();
					}
				}catch{ GetGridProvider(Grid).DataProvider.FiltroAtual = "1 = 2";}
					break;
			}
		}

		/// <summary>
		/// Only Grid1 has a provider. Any other grid id returns null, and callers that use the
		/// result would then throw NullReferenceException.
		/// </summary>
		public override GeneralGridProvider GetGridProvider(RadGrid Grid) {
			switch (Grid.ID) {
				case "Grid1":
					return PageProvider.registro_ocorrencias_Grid_Grid1Provider;
			}
			return null;
		}

		/// <summary>
		/// Joins up to three conditions with " and " inside a single pair of parentheses: BAIRRO
		/// LIKE %busca%, REG_DATA &gt;= dp1 and REG_DATA &lt;= dp2. Both date bounds are inclusive.
		/// For example, busca "VILA" with only dp1 set gives "(BAIRRO LIKE …%VILA%… and REG_DATA
		/// &gt;= …)". If all three inputs are empty, the result is an empty string.
		/// </summary>
		public string FiltroCondicional(){
			string Filtro = "";

			if(!string.IsNullOrEmpty(buscaField)){
				Filtro = "(" + Dao.PoeColAspas("BAIRRO") + 			" LIKE " + 			Dao.ToSql("%" + buscaField + "%", FieldType.Char);
			}
			if(dp1Field != null){
				if(Filtro != "") {
					Filtro += " and ";
				}
				else {
					Filtro += "(";
				}
				// The date is first formatted with Dao.DateFormat through a DateField and then
				// quoted as a DateTime by Dao.ToSql, so the text matches the database's date
				// format.
				Filtro += Dao.PoeColAspas("REG_DATA") + 			" >= " + 			Dao.ToSql(new DateField("", Dao.DateFormat, dp1Field).GetFormattedValue(), FieldType.DateTime);
			}
			if(dp2Field != null){
				if(Filtro != "") {
					Filtro += " and ";
				}
				else {
					Filtro += "(";
				}
				Filtro += Dao.PoeColAspas("REG_DATA") + 			" <= " + 			Dao.ToSql(new DateField("", Dao.DateFormat, dp2Field).GetFormattedValue(), FieldType.DateTime);
			}
			// The closing parenthesis is added only when something opened one, which keeps the
			// parentheses balanced for every combination of inputs.
			if(Filtro != ""){
				Filtro += ")";
			}
			return Filtro;
		}
	
}

}

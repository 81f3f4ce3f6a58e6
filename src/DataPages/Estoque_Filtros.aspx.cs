/*
 * Code-behind for a page that lists stock rows of the tb_estoque table in a Telerik RadGrid, where
 * rows can be filtered, sorted, edited, inserted and deleted, and a button opens a report page in
 * a modal window. When the grid needs data, Grid_NeedDataSource turns each column's active filter
 * into an SQL WHERE fragment and the sort expressions into an ORDER BY, hands both to the Grid1
 * provider and loads one page of rows. The update, insert and delete handlers read the edited row,
 * replace the four foreign-key values with the combo box selections and pass them to that
 * provider; if it reports errors, the grid command is cancelled and the errors are added to
 * PageErrors. InitializeAlias parses a data item into the public ...Field members and publishes
 * them, together with the page itself, in PageProvider.AliasVariables. CreateProvider must have
 * run before any of this, because every data path goes through PageProvider.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162
 
namespace zentatro.DataPages { 
		using COMPONENTS.Data;
		using System;
		using System.Collections;
		using System.Data;
		using System.Data.SqlClient;
		using System.Data.OleDb;
		using System.Linq;
		using System.Web.UI;
		using System.Web.UI.HtmlControls;
		using System.Web.UI.WebControls;
		using Telerik.Web.UI;
		using System.Collections.Generic;
		using System.Web.SessionState;
		using System.Web.Security;
		using System.Web.Profile;
		using Newtonsoft.Json.Linq;
		using System.Runtime.Serialization.Formatters.Binary;
		using System.Globalization;
		using zentatro.DataProviders;
	
	
	








public class Estoque_Filtros : GeneralDataPage, System.Web.SessionState.IRequiresSessionState {
	protected zentatro.DataProviders.Estoque_FiltrosPageProvider PageProvider;
	protected HtmlHead Head1;
	protected ScriptManager MainScriptManager;
	protected Label labModuleTitle;
	protected HtmlGenericControl Div1;
	protected RadGrid Grid1;
	protected Label labError;
	protected Button Button1;
	protected RadAjaxLoadingPanel ___Form1_AjaxLoading;
	protected RadAjaxPanel MainAjaxPanel;
	protected HtmlForm Form1;

	/// <summary>
	/// Fixed identifiers that the base page reads to find its form, table, database, page and
	/// project.
	/// </summary>
	public override String FormID { get {return "29373";}}
	public override String TableName { get{ return "tb_estoque";}}
	public override String DatabaseName{ get { return "gcm";}}
    public override string PageName { get{ return "Estoque_Filtros.aspx";} }
    public override string ProjectID {get{return "1E7059CF";}}
    public override String TableParameters {get{return "false";}}
    public override Boolean PageInsert {get{return false;}}
    /// <summary>
    /// CanEdit, CanInsert and CanDelete call their validation method on every read, so each read
    /// reflects the state at that moment.
    /// </summary>
    public override Boolean CanEdit {get{return UpdateValidation();}}
    public override Boolean CanInsert {get{return InsertValidation();}}
    public override Boolean CanDelete {get{return DeleteValidation();}}
    public override Boolean CanView {get{return true;}}
    public override Boolean OpenInEditMode {get{return false;}}
	/// <summary>
	/// These members are filled only by InitializeAlias. Their initial 0 or "" is also the value
	/// they fall back to when a field is missing or fails to parse.
	/// </summary>
	public Int64 ESTOQUE_IDField = 0;
	public String ESTOQUE_DESCRICAOField = "";
	public Int64 ESTOQUE_GRUPOField = 0;
	public Int64 ESTOQUE_SUBGRUPOField = 0;
	public String ESTOQUE_MODELOField = "";
	public String ESTOQUE_MARCAField = "";
	public String ESTOQUE_TIPOField = "";
	public Int64 ESTOQUE_FORNECEDORField = 0;
	public Int64 ESTOQUE_N_CONTROLEField = 0;
	public Int64 ESTOQUE_N_PATRIMONIOField = 0;
	public String ESTOQUE_REFERENCIAField = "";
	public Int64 ESTOQUE_QTDEField = 0;
	public Double ESTOQUE_VALORField = 0;
	public Int64 ESTOQUE_MINIMOField = 0;
	public Int64 ESTOQUE_MAXIMOField = 0;
	public String ESTOQUE_OBSERVACAOField = "";
	public Int64 ESTOQUE_DEPARTAMENTOField = 0;

	
	/// <summary>
	/// Every grid, combo and validation path below dereferences PageProvider, so this must run
	/// before any of them.
	/// </summary>
	public override void CreateProvider() {
		PageProvider = new zentatro.DataProviders.Estoque_FiltrosPageProvider(this);
	}



	/// <summary>
	/// Runs from DefinePageContent just before the base implementation.
	/// </summary>
	private void InitializePageContent() {

	}



	

	

	


	
	

	
	
	#region Events

	
	
    /// <summary>
    /// Clearing DataSource before Rebind makes RadGrid raise NeedDataSource again, so the grid
    /// reloads from the provider starting at the first page.
    /// </summary>
    public override void GridRebind() {
		Grid1.CurrentPageIndex = 0;
        Grid1.DataSource = null;
		Grid1.Rebind();
    }





	
	/// <summary>
	/// AjaxPanel and ErrorLabel are assigned before base.OnInit so the base initialisation can use
	/// them. Both client calls are delayed 100 ms by setTimeout. InitializeClient is queued only on
	/// postbacks, while RegisterClientValidateScript is queued on every request.
	/// </summary>
	protected override void OnInit(EventArgs e) {
		AjaxPanel = MainAjaxPanel;
		if (IsPostBack){
			AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
		}
		
		AjaxPanel.ResponseScripts.Add("setTimeout(\"RegisterClientValidateScript();\",100);");
		
		
		ErrorLabel = labError;
		// PageInsert is constantly false here, so this call always runs.
		if (!PageInsert) DisableEnableContros(false);

		base.OnInit(e);
		
    }

	/// <summary>
	/// No control values are copied into the item. Only the alias dictionary is rebuilt from it.
	/// </summary>
	public override void UpdateItemFromControl(GeneralDataProviderItem Item) {
		
		
		if (PageState != FormStateEnum.Normal && IsPostBack) {
			
		}
		

		InitializeAlias(Item);

	}




	/// <summary>
	/// In Normal state the fresh item from GetDataProviderItem is replaced by the current record at
	/// PageNumber. In any other state the fresh item is kept as is. With validation on, aliases are
	/// refreshed, auxiliary tables are filled in Edit state only, and the provider validates the
	/// item.
	/// </summary>
	public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation) {

		var item = PageProvider.GetDataProviderItem(DataProvider);
		
	
		if (PageState != FormStateEnum.Normal) {
			
		} else {
			item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.CurrentRecord);
		}
		

		if (EnableValidation) {
			InitializeAlias(item);
			

			if (PageState == FormStateEnum.Edit) {
				FillAuxiliarTables();
			}

			PageProvider.Validate(item);
		}

		// Collects the item's validation errors into the page's list; nothing is added when no
		// item was produced.
		if (item != null) PageErrors.Add(item.Errors);

		return item;
	}
	
	
	public override void DefineMask() {
		
		
	}

	public override void DefineStartScripts() {
		
	}

	public override void DisableEnableContros(bool Action) {
		
	}

	/// <summary>
	/// Nothing is cleared, whatever ShouldClearFields is. Because PageInsert is false, controls end
	/// up disabled in Normal state and enabled in every other state.
	/// </summary>
	public override void ClearFields(bool ShouldClearFields) {
		if (ShouldClearFields) {
			
		}

        if (!PageInsert && PageState == FormStateEnum.Normal) DisableEnableContros(false);
        else DisableEnableContros(true);
	}


	public override void ShowInitialValues() {
		
	}



	/// <summary>
	/// Controls are enabled before the base edit logic runs, so they are already editable when it
	/// takes over.
	/// </summary>
	public override void PageEdit() {
		DisableEnableContros(true);
		base.PageEdit();
	}

	public override void ShowFormulas() {
		
	}

	

	public override void DefinePageContent(GeneralDataProviderItem Item) {
		
		InitializePageContent();
		base.DefinePageContent(Item);
	}


	/// <summary>
	/// Copies each field of Item into the matching ...Field member, one try block per field. A
	/// missing field, a null value, a bad format or an out-of-range number makes that one field
	/// fall back to 0 or "" without affecting the others. Parsing uses CultureInfo.CurrentCulture,
	/// so separators follow the thread culture of the request.
	/// </summary>
	public override void InitializeAlias(GeneralDataProviderItem Item) {
		// A new dictionary is built on each call, so the Add calls at the end never hit keys left
		// over from an earlier call, which would throw.
		PageProvider.AliasVariables = new Dictionary<String,Object>();
		PageProvider.AliasVariables.Clear();

		
		try {
			//ESTOQUE_IDField אString;אSystem.Int64
			ESTOQUE_IDField = Int64.Parse(Item["ESTOQUE_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
		} catch {
			ESTOQUE_IDField = 0;
		}
		
		
		try {
			//ESTOQUE_DESCRICAOField אString;אSystem.String
			ESTOQUE_DESCRICAOField = Item["ESTOQUE_DESCRICAO"].GetFormattedValue();
		} catch {
			ESTOQUE_DESCRICAOField = "";
		}
		
		
		try {
			//ESTOQUE_GRUPOField אString;אSystem.Int64
			ESTOQUE_GRUPOField = Int64.Parse(Item["ESTOQUE_GRUPO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
		} catch {
			ESTOQUE_GRUPOField = 0;
		}
		
		
		try {
			//ESTOQUE_SUBGRUPOField אString;אSystem.Int64
			ESTOQUE_SUBGRUPOField = Int64.Parse(Item["ESTOQUE_SUBGRUPO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
		} catch {
			ESTOQUE_SUBGRUPOField = 0;
		}
		
		
		try {
			//ESTOQUE_MODELOField אString;אSystem.String
			ESTOQUE_MODELOField = Item["ESTOQUE_MODELO"].GetFormattedValue();
		} catch {
			ESTOQUE_MODELOField = "";
		}
		
		
		try {
			//ESTOQUE_MARCAField אString;אSystem.String
			ESTOQUE_MARCAField = Item["ESTOQUE_MARCA"].GetFormattedValue();
		} catch {
			ESTOQUE_MARCAField = "";
		}
		
		
		try {
			//ESTOQUE_TIPOField אString;אSystem.String
			ESTOQUE_TIPOField = Item["ESTOQUE_TIPO"].GetFormattedValue();
		} catch {
			ESTOQUE_TIPOField = "";
		}
		
		
		try {
			//ESTOQUE_FORNECEDORField אString;אSystem.Int64
			ESTOQUE_FORNECEDORField = Int64.Parse(Item["ESTOQUE_FORNECEDOR"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
		} catch {
			ESTOQUE_FORNECEDORField = 0;
		}
		
		
		try {
			//ESTOQUE_N_CONTROLEField אString;אSystem.Int64
			ESTOQUE_N_CONTROLEField = Int64.Parse(Item["ESTOQUE_N_CONTROLE"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
		} catch {
			ESTOQUE_N_CONTROLEField = 0;
		}
		
		
		try {
			//ESTOQUE_N_PATRIMONIOField אString;אSystem.Int64
			ESTOQUE_N_PATRIMONIOField = Int64.Parse(Item["ESTOQUE_N_PATRIMONIO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
		} catch {
			ESTOQUE_N_PATRIMONIOField = 0;
		}
		
		
		try {
			//ESTOQUE_REFERENCIAField אString;אSystem.String
			ESTOQUE_REFERENCIAField = Item["ESTOQUE_REFERENCIA"].GetFormattedValue();
		} catch {
			ESTOQUE_REFERENCIAField = "";
		}
		
		
		try {
			//ESTOQUE_QTDEField אString;אSystem.Int64
			ESTOQUE_QTDEField = Int64.Parse(Item["ESTOQUE_QTDE"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
		} catch {
			ESTOQUE_QTDEField = 0;
		}
		
		
		try {
			//ESTOQUE_VALORField אString;אSystem.Double
			ESTOQUE_VALORField = Double.Parse(Item["ESTOQUE_VALOR"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
		} catch {
			ESTOQUE_VALORField = 0;
		}
		
		
		try {
			//ESTOQUE_MINIMOField אString;אSystem.Int64
			ESTOQUE_MINIMOField = Int64.Parse(Item["ESTOQUE_MINIMO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
		} catch {
			ESTOQUE_MINIMOField = 0;
		}
		
		
		try {
			//ESTOQUE_MAXIMOField אString;אSystem.Int64
			ESTOQUE_MAXIMOField = Int64.Parse(Item["ESTOQUE_MAXIMO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
		} catch {
			ESTOQUE_MAXIMOField = 0;
		}
		
		
		try {
			//ESTOQUE_OBSERVACAOField אString;אSystem.String
			ESTOQUE_OBSERVACAOField = Item["ESTOQUE_OBSERVACAO"].GetFormattedValue();
		} catch {
			ESTOQUE_OBSERVACAOField = "";
		}
		
		
		try {
			//ESTOQUE_DEPARTAMENTOField אString;אSystem.Int64
			ESTOQUE_DEPARTAMENTOField = Int64.Parse(Item["ESTOQUE_DEPARTAMENTO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
		} catch {
			ESTOQUE_DEPARTAMENTOField = 0;
		}
		
		// Keys are the member names. The provider reads the values under these keys, and under
		// "BasePage" it gets the page instance.
		PageProvider.AliasVariables.Add("ESTOQUE_IDField", ESTOQUE_IDField);
		PageProvider.AliasVariables.Add("ESTOQUE_DESCRICAOField", ESTOQUE_DESCRICAOField);
		PageProvider.AliasVariables.Add("ESTOQUE_GRUPOField", ESTOQUE_GRUPOField);
		PageProvider.AliasVariables.Add("ESTOQUE_SUBGRUPOField", ESTOQUE_SUBGRUPOField);
		PageProvider.AliasVariables.Add("ESTOQUE_MODELOField", ESTOQUE_MODELOField);
		PageProvider.AliasVariables.Add("ESTOQUE_MARCAField", ESTOQUE_MARCAField);
		PageProvider.AliasVariables.Add("ESTOQUE_TIPOField", ESTOQUE_TIPOField);
		PageProvider.AliasVariables.Add("ESTOQUE_FORNECEDORField", ESTOQUE_FORNECEDORField);
		PageProvider.AliasVariables.Add("ESTOQUE_N_CONTROLEField", ESTOQUE_N_CONTROLEField);
		PageProvider.AliasVariables.Add("ESTOQUE_N_PATRIMONIOField", ESTOQUE_N_PATRIMONIOField);
		PageProvider.AliasVariables.Add("ESTOQUE_REFERENCIAField", ESTOQUE_REFERENCIAField);
		PageProvider.AliasVariables.Add("ESTOQUE_QTDEField", ESTOQUE_QTDEField);
		PageProvider.AliasVariables.Add("ESTOQUE_VALORField", ESTOQUE_VALORField);
		PageProvider.AliasVariables.Add("ESTOQUE_MINIMOField", ESTOQUE_MINIMOField);
		PageProvider.AliasVariables.Add("ESTOQUE_MAXIMOField", ESTOQUE_MAXIMOField);
		PageProvider.AliasVariables.Add("ESTOQUE_OBSERVACAOField", ESTOQUE_OBSERVACAOField);
		PageProvider.AliasVariables.Add("ESTOQUE_DEPARTAMENTOField", ESTOQUE_DEPARTAMENTOField);
		PageProvider.AliasVariables.Add("BasePage", this);
	}


		/// <summary>
		/// Opens the report page in the client window named WindowHome as a modal, centred window.
		/// During a postback the call is queued as an Ajax response script; on a first load it is
		/// registered as a startup script. Any exception is reported through PageErrors and
		/// ShowErrors rather than propagated.
		/// </summary>
		protected void ___Button1_OnClick(object sender, System.EventArgs e) {


			bool returnValue = true;

			try{	
				try {
					var nextUrls = new String[] { "../RELATORIOS/rel_estoque.aspx" };

					foreach (var nextUrl in nextUrls) {
						if (IsPostBack) {
							AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + nextUrl + "','WindowHome', { Modal: true, Center: true });");
						} else {
							// ClientScriptManager ignores a second startup script registered with
							// the same type and key, so only one such registration under
							// "OnClick_WindowHome" takes effect per request.
							ClientScript.RegisterStartupScript(GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + nextUrl + "','WindowHome', { Modal: true, Center: true });</script>");
						}
					}
				} catch (Exception) {
					throw;
				}
			} catch (Exception ex) {
				returnValue = false;
				PageErrors.Add("Error", ex.Message);
				ShowErrors();
			}

		}





	/// <summary>
	/// Server commands are handled locally by the base page's routine.
	/// </summary>
	public override void ExecuteServerCommandRequest(String CommandName, String TargetName, String[] Parameters) {
		ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
	}



	//Grids
	public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId) {
		// For Grid1, the provider's current Item is reused, or a new item is created if it has
		// none. Relation fields are applied first and then 13 columns are copied from GridData, so
		// copied values take precedence over relation values for the same field. VALOR, MINIMO,
		// MAXIMO and OBSERVACAO are not copied. Any other grid id returns null.
		GeneralDataProviderItem item = null;
		switch (GridId) {
	


			case "Grid1":
				if (PageProvider.tb_estoque_Grid_Grid1Provider.DataProvider.Item == null) {
					item = PageProvider.tb_estoque_Grid_Grid1Provider.GetDataProviderItem();
				}else {
					item = PageProvider.tb_estoque_Grid_Grid1Provider.DataProvider.Item;
				}
				PageProvider.tb_estoque_Grid_Grid1Provider.RaiseSetRelationFields(PageProvider.tb_estoque_Grid_Grid1Provider, item);
				item.SetFieldValue(item["ESTOQUE_ID"], PageProvider.tb_estoque_Grid_Grid1Provider.GridData["ESTOQUE_ID"]);
				item.SetFieldValue(item["ESTOQUE_N_PATRIMONIO"], PageProvider.tb_estoque_Grid_Grid1Provider.GridData["ESTOQUE_N_PATRIMONIO"]);
				item.SetFieldValue(item["ESTOQUE_N_CONTROLE"], PageProvider.tb_estoque_Grid_Grid1Provider.GridData["ESTOQUE_N_CONTROLE"]);
				item.SetFieldValue(item["ESTOQUE_DESCRICAO"], PageProvider.tb_estoque_Grid_Grid1Provider.GridData["ESTOQUE_DESCRICAO"]);
				item.SetFieldValue(item["ESTOQUE_GRUPO"], PageProvider.tb_estoque_Grid_Grid1Provider.GridData["ESTOQUE_GRUPO"]);
				item.SetFieldValue(item["ESTOQUE_SUBGRUPO"], PageProvider.tb_estoque_Grid_Grid1Provider.GridData["ESTOQUE_SUBGRUPO"]);
				item.SetFieldValue(item["ESTOQUE_MODELO"], PageProvider.tb_estoque_Grid_Grid1Provider.GridData["ESTOQUE_MODELO"]);
				item.SetFieldValue(item["ESTOQUE_MARCA"], PageProvider.tb_estoque_Grid_Grid1Provider.GridData["ESTOQUE_MARCA"]);
				item.SetFieldValue(item["ESTOQUE_TIPO"], PageProvider.tb_estoque_Grid_Grid1Provider.GridData["ESTOQUE_TIPO"]);
				item.SetFieldValue(item["ESTOQUE_REFERENCIA"], PageProvider.tb_estoque_Grid_Grid1Provider.GridData["ESTOQUE_REFERENCIA"]);
				item.SetFieldValue(item["ESTOQUE_QTDE"], PageProvider.tb_estoque_Grid_Grid1Provider.GridData["ESTOQUE_QTDE"]);
				item.SetFieldValue(item["ESTOQUE_FORNECEDOR"], PageProvider.tb_estoque_Grid_Grid1Provider.GridData["ESTOQUE_FORNECEDOR"]);
				item.SetFieldValue(item["ESTOQUE_DEPARTAMENTO"], PageProvider.tb_estoque_Grid_Grid1Provider.GridData["ESTOQUE_DEPARTAMENTO"]);

				// The grid provider's aliases are refreshed from the filled item before
				// validation, so validation sees the new values.
				PageProvider.tb_estoque_Grid_Grid1Provider.InitializeAlias(item);
				if (EnableValidation) {

					PageProvider.tb_estoque_Grid_Grid1Provider.Validate(item);
				}
				break;
		}
		return item;
	}


    /// <summary>
    /// Hides the insert command bar when insert is not allowed. It hides the first column when that
    /// column is an edit command column and update is not allowed. It hides the last column when
    /// that column is a button column with the Delete command and delete is not allowed.
    /// </summary>
    public override void setGridPerm()
    {
        if (!PageOperations.AllowInsert)
        {
            Grid1.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
        }
        if (Grid1.Columns[0] is GridEditCommandColumn && !PageOperations.AllowUpdate)
        {
            Grid1.Columns[0].Visible = false;
        }
        if ((Grid1.Columns.Count != 0) && (Grid1.Columns[Grid1.Columns.Count - 1] is GridButtonColumn) && (((GridButtonColumn)(Grid1.Columns[Grid1.Columns.Count - 1])).CommandName == "Delete") && (!PageOperations.AllowDelete))
        {
            Grid1.Columns[Grid1.Columns.Count - 1].Visible = false;
        }
    }

	
	/// <summary>
	/// Runs only for items created in edit mode. It sizes each column editor and attaches masks or
	/// validation attributes to some of them, then registers the client validation engine for the
	/// grid.
	/// </summary>
	protected void Grid1_ItemCreated(object sender, GridItemEventArgs e) {
		
		
		
			if(e.Item is GridEditableItem && e.Item.IsInEditMode) {

				// Each time an edit item is created, column 0 switches width. If it is visible at
				// 20 px it becomes 70 px; otherwise it is set to 20 px, so a following call widens
				// it again.
				if(Grid1.Columns[0].ColumnType == "GridEditCommandColumn" && PageOperations.AllowUpdate) {

					if(Grid1.Columns[0].HeaderStyle.Width == Unit.Pixel(20) && Grid1.Columns[0].Visible == true) {

						Grid1.Columns[0].HeaderStyle.Width = Unit.Pixel(70);

					} else {

						Grid1.Columns[0].HeaderStyle.Width = Unit.Pixel(20);
					}
				}

				GridEditableItem item = (GridEditableItem)e.Item;
				TextBox textbox;

				
				// GridColumn1, GridColumn10, GridColumn9 and GridColumn12 each get the same mask
				// string with length 10, an onblur handler and an isGrid marker before ApplyMasks
				// runs on them.
				textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn1")).TextBoxControl;
				
				textbox.Width = Unit.Pixel(51);

				
				Mask.SetMask(textbox, "9999999999", 10, true);
				
				textbox.Attributes.Add("onblur", "OnMaskBlur();");
				textbox.Attributes.Add("isGrid", "true");
				ApplyMasks(textbox);

				
				textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn10")).TextBoxControl;
				
				textbox.Width = Unit.Pixel(78);

				
				Mask.SetMask(textbox, "9999999999", 10, true);
				
				textbox.Attributes.Add("onblur", "OnMaskBlur();");
				textbox.Attributes.Add("isGrid", "true");
				ApplyMasks(textbox);

				
				textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn9")).TextBoxControl;
				
				textbox.Width = Unit.Pixel(65);

				
				Mask.SetMask(textbox, "9999999999", 10, true);
				
				textbox.Attributes.Add("onblur", "OnMaskBlur();");
				textbox.Attributes.Add("isGrid", "true");
				ApplyMasks(textbox);

				
				textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn2")).TextBoxControl;
				
				textbox.Width = Unit.Pixel(78);
				// The validation engine calls the client function GridColumn2_Validation on this
				// box and shows the message in data-validation-message when that function fails.
				textbox.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn2_Validation]]");
				textbox.Attributes.Add("data-validation-message", "DESCRICAO não pode ser vazio!");

				
				// GridColumn5, GridColumn6, GridColumn7 and GridColumn11 only get a width.
				textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn5")).TextBoxControl;
				
				textbox.Width = Unit.Pixel(78);

				
				textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn6")).TextBoxControl;
				
				textbox.Width = Unit.Pixel(78);

				
				textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn7")).TextBoxControl;
				
				textbox.Width = Unit.Pixel(78);

				
				textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn11")).TextBoxControl;
				
				textbox.Width = Unit.Pixel(78);

				
				textbox = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn12")).TextBoxControl;
				
				textbox.Width = Unit.Pixel(78);

				
				Mask.SetMask(textbox, "9999999999", 10, true);
				
				textbox.Attributes.Add("onblur", "OnMaskBlur();");
				textbox.Attributes.Add("isGrid", "true");
				ApplyMasks(textbox);

				
				// The validation engine is attached after all editor attributes are set, because
				// it reads the data-validation attributes.
				this.AjaxPanel.ResponseScripts.Add("jQuery(\"#Grid1\").validationEngine();");
				
				// The base hook runs last, after every editor has been configured.
				GridItemCreatedFinished(sender, e);
			}
		
	}



	/// <summary>
	/// With a row, the combo selects the value from the FieldValueName column and shows
	/// DISPLAY_FIELD, decrypted first when AutoCryptDecript is true. With a null row the selection
	/// is left as it is. The AllowFilter attribute is set to "False" in both cases.
	/// </summary>
	void PrepareCombo(RadComboBox cbo, String FieldTextName, String FieldValueName, DataRow row, Boolean AutoCryptDecript) {
		if (row != null){
			cbo.SelectedValue = row[FieldValueName].ToString();
			if (!AutoCryptDecript) cbo.Text = row["DISPLAY_FIELD"].ToString(); else cbo.Text = zentatro.Crypt.Decripta(row["DISPLAY_FIELD"].ToString()) ;
		}	
		cbo.Attributes.Add("AllowFilter","False");
	}
	
	
	/// <summary>
	/// Hides the page-size selector in the pager. It then seeds the four foreign-key combos in two
	/// cases: for an existing row in edit mode, from that row's values; for the filter row, from
	/// the active filter values.
	/// </summary>
	protected void Grid1_ItemDataBound(object sender, GridItemEventArgs e) {

		// Gerenciamento da Paginação do grid grid
		if(e.Item is GridPagerItem) {

			// Pega o GridPagerItem atual
			GridPagerItem pagerItem = (GridPagerItem)e.Item;

			// Pega o ComboBox de mudança de tamanho
			RadComboBox cbo = (RadComboBox)pagerItem.FindControl("PageSizeComboBox");

  			// Esconde o ComboBox
  			cbo.Visible = false;

  			// Pega o label "Tamanho da página"
  			Label label = (Label)pagerItem.FindControl("ChangePageSizeLabel");

  			// Esconde o label "Tamanho da página"
  			label.Visible = false;
		}


		if (e.Item.IsInEditMode){
			RadComboBox cbo;
			GridEditableItem item = (GridEditableItem)e.Item;
			// Insert forms are skipped because they have no bound row whose values could seed the
			// combos.
			if(!(item is IGridInsertItem)){

				
				
				cbo = (RadComboBox)item.FindControl("GridColumn3_ComboBox");
				// A database null comes out of DataRowView as DBNull.Value, which passes this
				// check and reaches the lookup as an empty string.
				var ESTOQUE_GRUPOValue = ((DataRowView) e.Item.DataItem)["ESTOQUE_GRUPO"];
				if (ESTOQUE_GRUPOValue != null) PrepareCombo(cbo, "Concat( ' ' , "+ Dao.PoeColAspas("GRU_DESCRICAO")+")", "GRU_ID", PageProvider.Grid1_GridColumn3_ComboBox_GetComboItem(ESTOQUE_GRUPOValue.ToString()), false);
				
				
				
				
				cbo = (RadComboBox)item.FindControl("GridColumn4_ComboBox");
				var ESTOQUE_SUBGRUPOValue = ((DataRowView) e.Item.DataItem)["ESTOQUE_SUBGRUPO"];
				if (ESTOQUE_SUBGRUPOValue != null) PrepareCombo(cbo, "Concat( + ' ' + cast("+ Dao.PoeColAspas("SUB_ID")+" as char) )", "SUB_ID", PageProvider.Grid1_GridColumn4_ComboBox_GetComboItem(ESTOQUE_SUBGRUPOValue.ToString()), false);
				
				
				
				
				cbo = (RadComboBox)item.FindControl("GridColumn8_ComboBox");
				var ESTOQUE_FORNECEDORValue = ((DataRowView) e.Item.DataItem)["ESTOQUE_FORNECEDOR"];
				if (ESTOQUE_FORNECEDORValue != null) PrepareCombo(cbo, "Concat( ' ' , "+ Dao.PoeColAspas("FOR_FANTASIA")+")", "FOR_ID", PageProvider.Grid1_GridColumn8_ComboBox_GetComboItem(ESTOQUE_FORNECEDORValue.ToString()), false);
				
				
				
				
				cbo = (RadComboBox)item.FindControl("GridColumn18_ComboBox");
				var ESTOQUE_DEPARTAMENTOValue = ((DataRowView) e.Item.DataItem)["ESTOQUE_DEPARTAMENTO"];
				if (ESTOQUE_DEPARTAMENTOValue != null) PrepareCombo(cbo, "Concat( ' ' , "+ Dao.PoeColAspas("DEP_DESCRICAO")+")", "DEP_ID", PageProvider.Grid1_GridColumn18_ComboBox_GetComboItem(ESTOQUE_DEPARTAMENTOValue.ToString()), false);
				
				
				
			}
			
			
		}
		if(e.Item is GridFilteringItem) {
			GridFilteringItem filterItem = (GridFilteringItem)e.Item;
			RadComboBox cbo;


			
			
			cbo = (RadComboBox)filterItem.FindControl("GridColumn3_ComboBox_Filter");
			if (string.IsNullOrEmpty(filterItem.OwnerTableView.GetColumn("GridColumn3").CurrentFilterValue)) 
				cbo.Text = "Todos";
			else
				PrepareCombo(cbo, "Concat( ' ' , "+ Dao.PoeColAspas("GRU_DESCRICAO")+")", "GRU_ID", PageProvider.Grid1_GridColumn3_ComboBox_GetComboItem(filterItem.OwnerTableView.GetColumn("GridColumn3").CurrentFilterValue), false);

			cbo = (RadComboBox)filterItem.FindControl("GridColumn4_ComboBox_Filter");
			if (string.IsNullOrEmpty(filterItem.OwnerTableView.GetColumn("GridColumn4").CurrentFilterValue)) 
				cbo.Text = "Todos";
			else
				PrepareCombo(cbo, "Concat( + ' ' + cast("+ Dao.PoeColAspas("SUB_ID")+" as char) )", "SUB_ID", PageProvider.Grid1_GridColumn4_ComboBox_GetComboItem(filterItem.OwnerTableView.GetColumn("GridColumn4").CurrentFilterValue), false);

			cbo = (RadComboBox)filterItem.FindControl("GridColumn8_ComboBox_Filter");
			if (string.IsNullOrEmpty(filterItem.OwnerTableView.GetColumn("GridColumn8").CurrentFilterValue)) 
				cbo.Text = "Todos";
			else
				PrepareCombo(cbo, "Concat( ' ' , "+ Dao.PoeColAspas("FOR_FANTASIA")+")", "FOR_ID", PageProvider.Grid1_GridColumn8_ComboBox_GetComboItem(filterItem.OwnerTableView.GetColumn("GridColumn8").CurrentFilterValue), false);

			cbo = (RadComboBox)filterItem.FindControl("GridColumn18_ComboBox_Filter");
			if (string.IsNullOrEmpty(filterItem.OwnerTableView.GetColumn("GridColumn18").CurrentFilterValue)) 
				cbo.Text = "Todos";
			else
				PrepareCombo(cbo, "Concat( ' ' , "+ Dao.PoeColAspas("DEP_DESCRICAO")+")", "DEP_ID", PageProvider.Grid1_GridColumn18_ComboBox_GetComboItem(filterItem.OwnerTableView.GetColumn("GridColumn18").CurrentFilterValue), false);
		}





	}


	/// <summary>
	/// Overwrites the four foreign-key entries in newValues with each combo's SelectedValue. This
	/// makes the combo selection the value that is saved, whatever ExtractValuesFromItem had put
	/// there. Only Grid1 is handled.
	/// </summary>
	private void FillGridComboValues(string GridId, System.Collections.Hashtable newValues, GridTableRow item) {
		RadComboBox cbo;
		switch (GridId) {
		    case "Grid1":

				
				
				cbo = (RadComboBox)item.FindControl("GridColumn3_ComboBox");
				newValues["ESTOQUE_GRUPO"] = cbo.SelectedValue;
				
				cbo = (RadComboBox)item.FindControl("GridColumn4_ComboBox");
				newValues["ESTOQUE_SUBGRUPO"] = cbo.SelectedValue;
				
				cbo = (RadComboBox)item.FindControl("GridColumn8_ComboBox");
				newValues["ESTOQUE_FORNECEDOR"] = cbo.SelectedValue;
				
				cbo = (RadComboBox)item.FindControl("GridColumn18_ComboBox");
				newValues["ESTOQUE_DEPARTAMENTO"] = cbo.SelectedValue;
				
			break;

		}
	}

	/// <summary>
	/// Opening an insert form closes any row being edited, and starting an edit cancels a pending
	/// insert, so only one form is open at a time. Expanding a row collapses every other expanded
	/// row in the same table.
	/// </summary>
	protected void Grid1_ItemCommand(object source, GridCommandEventArgs e) {
		var Grid = (RadGrid) source;
		if (e.CommandName == RadGrid.InitInsertCommandName) {
			Grid.MasterTableView.ClearEditItems();
		}

		
		if (e.CommandName == RadGrid.EditCommandName) {
			e.Item.OwnerTableView.IsItemInserted = false;
		}
		

		if (e.CommandName == RadGrid.ExpandCollapseCommandName) {
			foreach (GridItem item in e.Item.OwnerTableView.Items) {
				if (item.Expanded && (item != e.Item)) {
					item.Expanded = false;
				}
			}
		}

		// For export, paging is turned off so that every row is exported, not just the visible
		// page.
		if(e.CommandName == RadGrid.ExportToWordCommandName || e.CommandName == RadGrid.ExportToPdfCommandName || e.CommandName == RadGrid.ExportToExcelCommandName || e.CommandName == RadGrid.ExportToCsvCommandName) {
			Grid.AllowPaging = false;
			Grid.ExportSettings.IgnorePaging = true;
			Grid.ExportSettings.OpenInNewWindow = true;
		}

		// The command argument pairs the filter function name with the column unique name. For
		// example, ("Contains", "GridColumn2") sets that column to Contains, which
		// Grid_NeedDataSource later turns into a LIKE clause. A name that is not a
		// GridKnownFunction makes Enum.Parse throw.
		if(e.CommandName == RadGrid.FilterCommandName) {
			Pair filterPair = (Pair)e.CommandArgument;
			Grid.MasterTableView.Columns.FindByUniqueName(filterPair.Second.ToString()).CurrentFilterFunction = (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), filterPair.First.ToString());
		}
	}


    /// <summary>
    /// Maps a .NET type name to the FieldType that Dao.ToSql uses to write literals. Decimal and
    /// Double both map to Currency, and Int64 and Long map to Long. Any other name, such as
    /// "String", maps to AlphaNumerical.
    /// </summary>
    protected COMPONENTS.Data.FieldType ReplaceDataType(string dataType) {
        switch (dataType) {
        case "Binary":
            return COMPONENTS.Data.FieldType.Binary;
        case "Boolean":
            return COMPONENTS.Data.FieldType.Boolean;
        case "DateTime":
            return COMPONENTS.Data.FieldType.DateTime;
        case "Decimal":
        case "Double":
            return COMPONENTS.Data.FieldType.Currency;
        case "Int32":
            return COMPONENTS.Data.FieldType.Integer;
        case "Int64":
        case "Long":
            return COMPONENTS.Data.FieldType.Long;
        case "Memo":
            return COMPONENTS.Data.FieldType.Memo;
        default:
            return COMPONENTS.Data.FieldType.AlphaNumerical;
        }
    }


	/// <summary>
	/// Closes any open edit or insert form when the page moves to another record.
	/// </summary>
	public override void RefreshOnNavigation() {
		Grid1.MasterTableView.ClearEditItems();
		Grid1.MasterTableView.IsItemInserted = false;
	}


	/// <summary>
	/// Removes the Between and NotBetween entries from the filter menu. The index advances only
	/// when nothing was removed, because RemoveAt shifts later items down. For example, [A,
	/// Between, NotBetween, B] is checked at index 1 twice and ends as [A, B].
	/// </summary>
	protected void Grid_Init(object sender, EventArgs e) {
		var grid = (RadGrid) sender;
		var filterMenu = grid.FilterMenu;
		var i = 0;

		while (i < filterMenu.Items.Count)
		{
			if (filterMenu.Items[i].Value == "Between" || filterMenu.Items[i].Value == "NotBetween")
			{
				filterMenu.Items.RemoveAt(i);
			}else
			{
			   i++;
			}
		}
	}


	/// <summary>
	/// Each column's CurrentFilterFunction becomes one condition, and conditions are joined with
	/// AND. Columns whose function matches no case, such as NoFilter, add nothing and are never
	/// cast to GridEditableColumn. For example, Contains "abc" on a String column plus EqualTo 5 on
	/// an Int64 column gives quoted(field1) LIKE ToSql("%abc%", AlphaNumerical) AND quoted(field2)
	/// = ToSql("5", Long).
	/// </summary>
	protected void Grid_NeedDataSource(object source, GridNeedDataSourceEventArgs e) {
        var totalRows = 0;
		string initialFilter = "";
		var Grid = (RadGrid) source;

		foreach (GridColumn column in Grid.MasterTableView.Columns) {
			switch (column.CurrentFilterFunction.ToString()) {
			    case "Contains":
					if (!string.IsNullOrEmpty(initialFilter)) initialFilter += " AND ";
					var field1 = ((GridEditableColumn)column).GetActiveDataField();
					initialFilter += Dao.PoeColAspas(field1) +" LIKE "+ Dao.ToSql("%"+ column.CurrentFilterValue +"%", ReplaceDataType(((GridEditableColumn)column).DataType.Name));
			    break;
					
			    case "DoesNotContain":
					if (!string.IsNullOrEmpty(initialFilter)) initialFilter += " AND ";
					var field2 = ((GridEditableColumn)column).GetActiveDataField();
					initialFilter += Dao.PoeColAspas(field2) +" NOT LIKE "+ Dao.ToSql("%"+ column.CurrentFilterValue +"%", ReplaceDataType(((GridEditableColumn)column).DataType.Name));
			    break;
					
			    case "StartsWith":
					if (!string.IsNullOrEmpty(initialFilter)) initialFilter += " AND ";
					var field3 = ((GridEditableColumn)column).GetActiveDataField();
					initialFilter += Dao.PoeColAspas(field3)+" LIKE "+ Dao.ToSql(column.CurrentFilterValue +"%", ReplaceDataType(((GridEditableColumn)column).DataType.Name));
			    break;
					
			    case "EndsWith":
					if (!string.IsNullOrEmpty(initialFilter)) initialFilter += " AND ";
					var field4 = ((GridEditableColumn)column).GetActiveDataField();
					initialFilter += Dao.PoeColAspas(field4)+" LIKE "+ Dao.ToSql("%"+ column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
			    break;
					
			    case "EqualTo":
					if (!string.IsNullOrEmpty(initialFilter)) initialFilter += " AND ";
					var field5 = ((GridEditableColumn)column).GetActiveDataField();
					initialFilter += Dao.PoeColAspas(field5)+ " = " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
			    break;
					
			    case "NotEqualTo":
					if (!string.IsNullOrEmpty(initialFilter)) initialFilter += " AND ";
					var field6 = ((GridEditableColumn)column).GetActiveDataField();
					// NotEqualTo negates an equality. For example, with field QTDE and value 3 it
					// produces Not QTDE = 3, with the literal formatted by ToSql.
					initialFilter += "Not "+ field6 + " = " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
			    break;
					
			    case "GreaterThan":
					if (!string.IsNullOrEmpty(initialFilter)) initialFilter += " AND ";
					var field7 = ((GridEditableColumn)column).GetActiveDataField();
					initialFilter += field7+ " > " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
			    break;
					
			    case "LessThan":
					if (!string.IsNullOrEmpty(initialFilter)) initialFilter += " AND ";
					var field8 = ((GridEditableColumn)column).GetActiveDataField();
					initialFilter += field8+ " < " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
			    break;
					
			    case "GreaterThanOrEqualTo":
					if (!string.IsNullOrEmpty(initialFilter)) initialFilter += " AND ";
					var field9 = ((GridEditableColumn)column).GetActiveDataField();
					initialFilter += field9+ " >= " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
			    break;
					
			    case "LessThanOrEqualTo":
					if (!string.IsNullOrEmpty(initialFilter)) initialFilter += " AND ";
					var field10 = ((GridEditableColumn)column).GetActiveDataField();
					initialFilter += field10+ " <= " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
			    break;
					
			    // The emptiness and null tests ignore the typed filter value and compare only the
			    // field.
			    case "IsEmpty":
					if (!string.IsNullOrEmpty(initialFilter)) initialFilter += " AND ";
					var field11 = ((GridEditableColumn)column).GetActiveDataField();
					initialFilter += field11+" = ''";
			    break;
					
			    case "NotIsEmpty":
					if (!string.IsNullOrEmpty(initialFilter)) initialFilter += " AND ";
					var field12 = ((GridEditableColumn)column).GetActiveDataField();
					initialFilter += field12+" <> ''";
			    break;
					
			    case "IsNull":
					if (!string.IsNullOrEmpty(initialFilter)) initialFilter += " AND ";
					var field13 = ((GridEditableColumn)column).GetActiveDataField();
					initialFilter += field13+" IS NULL ";
			    break;
					
			    case "NotIsNull":
					if (!string.IsNullOrEmpty(initialFilter)) initialFilter += " AND ";
					var field14 =((GridEditableColumn)column).GetActiveDataField();
					initialFilter += field14+" IS NOT NULL ";
			    break;
					
			}
		}
		// The grid's own FilterExpression is cleared so that filtering is done only by the
		// provider's InitialFilter.
		if (initialFilter != "") {

			Grid.MasterTableView.FilterExpression = "";
			GetGridProvider(Grid).DataProvider.InitialFilter = initialFilter;

		}

		// Each sort adds "quoted(field) ASC|DESC, ". The last two characters are then removed, so
		// "A ASC, B DESC, " becomes "A ASC, B DESC".
		if (Grid.MasterTableView.SortExpressions.Count > 0) {
			var orderBy = "";

			foreach (GridSortExpression sort in Grid.MasterTableView.SortExpressions) {
				orderBy += GetGridProvider(Grid).DataProvider.Dao.PoeColAspas(sort.FieldName) +" "+ sort.SortOrderAsString() +", ";
			}

			GetGridProvider(Grid).DataProvider.OrderBy = orderBy.Remove(orderBy.Length - 2);
		}

		// Only the current page is fetched. The total count from the provider becomes
		// VirtualItemCount so the pager can count pages across all matching rows.
		Grid.DataSource = GetGridProvider(Grid).DataProvider.SelectItems(Grid.CurrentPageIndex, Grid.PageSize, out totalRows);
        Grid.VirtualItemCount = totalRows;
	}


	/// <summary>
	/// FillGridValues returns the edited values and the key values that identify the row. The combo
	/// selections replace the foreign keys before DefineGridInsertValues prepares the row for the
	/// provider. When the provider reports errors, the command is cancelled so the edit form stays
	/// open; otherwise the grid reloads and the page is shown again.
	/// </summary>
	protected void Grid_UpdateCommand(object source, GridCommandEventArgs e) {
		GridEditableItem editableItem = (GridEditableItem)e.Item;
		RadGrid Grid = (RadGrid)source;
		var values = FillGridValues(editableItem, Grid);
		
		FillGridComboValues(Grid.ID, values.Item1, e.Item);
		

		GetGridProvider(Grid).UpdateItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, values.Item1), values.Item2);
		if (GetGridProvider(Grid).PageErrors != null){
			e.Canceled = true;
			PageErrors.Add(GetGridProvider(Grid).PageErrors);
		} else {
		Grid.DataSource = null;
		Grid.Rebind();
		PageShow(FormPositioningEnum.CurrentRecord, true, false, false);
	}}


	/// <summary>
	/// Inserts need no key lookup, so the values are extracted directly. Errors cancel the command
	/// in the same way as an update.
	/// </summary>
	protected void Grid_InsertCommand(object source, GridCommandEventArgs e) {
		GridEditableItem editableItem = (GridEditableItem)e.Item;
		RadGrid Grid = (RadGrid)source;
		var newValues = new System.Collections.Hashtable();
		e.Item.OwnerTableView.ExtractValuesFromItem(newValues, editableItem);
		
		FillGridComboValues(Grid.ID, newValues, e.Item);
		

		GetGridProvider(Grid).InsertItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, newValues));
		if (GetGridProvider(Grid).PageErrors != null){
			e.Canceled = true;
            PageErrors.Add(GetGridProvider(Grid).PageErrors);
		} else PageShow(FormPositioningEnum.CurrentRecord, true, false, false);
	}


	/// <summary>
	/// Deletes only the row that raised the command. Provider errors cancel the command and are
	/// added to the page's errors.
	/// </summary>
	protected void Grid_DeleteCommand(object source, GridCommandEventArgs e) {
		RadGrid Grid = (RadGrid)source;
		DeleteGrid(Grid, false, (GridEditableItem)e.Item);

		if (GetGridProvider(Grid).PageErrors != null){
			e.Canceled = true;
            PageErrors.Add(GetGridProvider(Grid).PageErrors);
		} else PageShow(FormPositioningEnum.CurrentRecord, true, false, false);
	}


	//Excluir filhos
	public override void DeleteChildItens(){
		// Child deletion is left entirely to the base page.
		base.DeleteChildItens();
		
	}

	/// <summary>
	/// In single mode, only the row at SingleItem's index is deleted, followed by one rebind. In
	/// all-rows mode, the grid is rebound from page 0 and every row on that page is deleted. Page 0
	/// is then reloaded, and the cycle repeats until the grid is empty or PageErrors holds an
	/// error.
	/// </summary>
	public void DeleteGrid(RadGrid Grid, bool DeleteAllItems, GridEditableItem SingleItem) {
		var startIndex = 0;
		if (!DeleteAllItems) startIndex = SingleItem.ItemIndex;
		else{
			Grid.DataSource = null;
			Grid.CurrentPageIndex = 0;
			Grid.Rebind();
		}

		while (Grid.Items.Count != 0 && PageErrors.Count == 0)
		{
			for (var j = startIndex; Grid.MasterTableView.Items.Count > j; j++) {
				switch (Grid.ID) {
					
					
					

					case "Grid1":
						var values = FillGridValues(Grid.MasterTableView.Items[j] , Grid);
						GetGridProvider(Grid).DeleteItem(this, Grid.ID, values.Item1, values.Item2);
						if (GetGridProvider(Grid).PageErrors != null) PageErrors.Add(GetGridProvider(Grid).PageErrors);
						break;
				}
				if (!DeleteAllItems) break;
			}

			Grid.DataSource = null;
			if (DeleteAllItems) Grid.CurrentPageIndex = 0;

			// Items still holds the rows from before this rebind. If the deleted row was the only
			// one on a later page, the grid steps back one page. For example, page index 2 with
			// one row becomes index 1.
			if (!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0) Grid.CurrentPageIndex -= 1;
			Grid.Rebind();
			if (!DeleteAllItems ) break;
		}
	}


	/// <summary>
	/// Returns two tables. newValues holds the editor values keyed by column name, with any missing
	/// data key added. searchValues starts as a copy and always carries each data key under the
	/// provider field key whose field Name equals that key. A data key with no such field yields a
	/// null keyName, and Hashtable then throws on it.
	/// </summary>
	private Tuple<System.Collections.Hashtable, System.Collections.Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid){

		System.Collections.Hashtable newValues = new System.Collections.Hashtable();
		editableItem.OwnerTableView.ExtractValuesFromItem(newValues, editableItem);
		System.Collections.Hashtable searchValues = (System.Collections.Hashtable)newValues.Clone();

		foreach (string key in Grid.MasterTableView.DataKeyNames) {
			var  keyName =  GetGridProvider(Grid).DataProvider.Item.Fields.Where(f => f.Value.Name == key).Select(f => f.Key).FirstOrDefault();
			if (!newValues.ContainsKey(key)) newValues.Add(key, editableItem.GetDataKeyValue(key));
			if (!searchValues.ContainsKey(keyName)) {
				searchValues.Add(keyName, editableItem.GetDataKeyValue(key));
			} else {
				searchValues[keyName] = editableItem.GetDataKeyValue(key);
			}
		}
		return new Tuple<System.Collections.Hashtable, System.Collections.Hashtable>(newValues, searchValues);
	}
    

	/// <summary>
	/// Only Grid1 has a provider; any other grid id returns null.
	/// </summary>
	public override GeneralGridProvider GetGridProvider(RadGrid Grid) {
		switch (Grid.ID) {
		    case "Grid1":
				return PageProvider.tb_estoque_Grid_Grid1Provider;
		}
		return null;
	}


	protected void ___Grid1_GridColumn3_ComboBox_OnItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e) {
		var allowFilterPair = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
		Boolean AllowFilter = false;
		if (allowFilterPair.Value != null) AllowFilter = Convert.ToBoolean(allowFilterPair.Value);
		var isRefreshPair = e.Context.FirstOrDefault(c => c.Key == "IsRefresh");
		Boolean IsRefresh = false;
		if (isRefreshPair.Value != null) IsRefresh = Convert.ToBoolean(isRefreshPair.Value);
		int ItemsCount = Convert.ToInt32(e.Context["ItemsCount"]);

		RadComboBoxItem item = new RadComboBoxItem("Todos");	
		item.Font.Bold = true;
		if (((RadComboBox)sender).ID.EndsWith("Filter")) ((RadComboBox)sender).Items.Add(item);

		e.EndOfItems = PageProvider.FillGrid1_GridColumn3_ComboBox(sender as RadComboBox, e.NumberOfItems, e.Text, AllowFilter);
	}



	/// <summary>
	/// Same flow as the GridColumn3 handler, filled by the GridColumn4 provider method.
	/// </summary>
	protected void ___Grid1_GridColumn4_ComboBox_OnItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e) {
		var allowFilterPair = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
		Boolean AllowFilter = false;
		if (allowFilterPair.Value != null) AllowFilter = Convert.ToBoolean(allowFilterPair.Value);
		var isRefreshPair = e.Context.FirstOrDefault(c => c.Key == "IsRefresh");
		Boolean IsRefresh = false;
		if (isRefreshPair.Value != null) IsRefresh = Convert.ToBoolean(isRefreshPair.Value);
		int ItemsCount = Convert.ToInt32(e.Context["ItemsCount"]);

		RadComboBoxItem item = new RadComboBoxItem("Todos");	
		item.Font.Bold = true;
		if (((RadComboBox)sender).ID.EndsWith("Filter")) ((RadComboBox)sender).Items.Add(item);

		e.EndOfItems = PageProvider.FillGrid1_GridColumn4_ComboBox(sender as RadComboBox, e.NumberOfItems, e.Text, AllowFilter);
	}



	/// <summary>
	/// Same flow as the GridColumn3 handler, filled by the GridColumn8 provider method.
	/// </summary>
	protected void ___Grid1_GridColumn8_ComboBox_OnItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e) {
		var allowFilterPair = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
		Boolean AllowFilter = false;
		if (allowFilterPair.Value != null) AllowFilter = Convert.ToBoolean(allowFilterPair.Value);
		var isRefreshPair = e.Context.FirstOrDefault(c => c.Key == "IsRefresh");
		Boolean IsRefresh = false;
		if (isRefreshPair.Value != null) IsRefresh = Convert.ToBoolean(isRefreshPair.Value);
		int ItemsCount = Convert.ToInt32(e.Context["ItemsCount"]);

		RadComboBoxItem item = new RadComboBoxItem("Todos");	
		item.Font.Bold = true;
		if (((RadComboBox)sender).ID.EndsWith("Filter")) ((RadComboBox)sender).Items.Add(item);

		e.EndOfItems = PageProvider.FillGrid1_GridColumn8_ComboBox(sender as RadComboBox, e.NumberOfItems, e.Text, AllowFilter);
	}



	/// <summary>
	/// Same flow as the GridColumn3 handler, filled by the GridColumn18 provider method.
	/// </summary>
	protected void ___Grid1_GridColumn18_ComboBox_OnItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e) {
		var allowFilterPair = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
		Boolean AllowFilter = false;
		if (allowFilterPair.Value != null) AllowFilter = Convert.ToBoolean(allowFilterPair.Value);
		var isRefreshPair = e.Context.FirstOrDefault(c => c.Key == "IsRefresh");
		Boolean IsRefresh = false;
		if (isRefreshPair.Value != null) IsRefresh = Convert.ToBoolean(isRefreshPair.Value);
		int ItemsCount = Convert.ToInt32(e.Context["ItemsCount"]);

		RadComboBoxItem item = new RadComboBoxItem("Todos");	
		item.Font.Bold = true;
		if (((RadComboBox)sender).ID.EndsWith("Filter")) ((RadComboBox)sender).Items.Add(item);

		e.EndOfItems = PageProvider.FillGrid1_GridColumn18_ComboBox(sender as RadComboBox, e.NumberOfItems, e.Text, AllowFilter);
	}
		#endregion
}
} 

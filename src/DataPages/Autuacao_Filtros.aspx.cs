/*
 * Lets users filter tb_autuacao records by a search text and a date range, lists them in a paged
 * RadGrid and opens a report window for the chosen dates. InitializeAlias copies DatePicker1,
 * DatePicker2 and RadTextBox1 into dp1Field, dp2Field and buscaField, and publishes these with the
 * current item's values in PageProvider.AliasVariables. FiltroCondicional turns the three filter
 * fields into a SQL condition. Grid_NeedDataSource merges that condition into the grid provider's
 * FiltroAtual through InitializeGridData, adds column filters and sort order, and loads one page.
 * In this class the filter fields are assigned only by InitializeAlias, so a new search applies
 * only after it has run.
 */
#region Imports

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Linq;
using zentatro;
using zentatro.DataProviders;
using zentatro.DataPages;
using Telerik.Web.UI;
using COMPONENTS;
using COMPONENTS.Data;
using Mask = zentatro.Mask;

#endregion

namespace zentatro.DataPages
{
///<summary>
///Page class for DataView Autuacao_Filtros.
///</summary>
public class Autuacao_Filtros : zentatro.DataPages.GeneralDataPage, System.Web.SessionState.IRequiresSessionState {
	
	///<summary>
	///The provider that manages the data of the page.
	///</summary>
	protected zentatro.DataProviders.Autuacao_FiltrosPageProvider PageProvider;

	/// <summary>
	/// Lower date bound: holds DatePicker1's date, or null when none is picked. FiltroCondicional
	/// uses it as DATA &gt;= and Button2 sends it as DATAINI.
	/// </summary>
	public System.Nullable<System.DateTime> dp1Field;

	/// <summary>
	/// Upper date bound from DatePicker2, or null. FiltroCondicional uses it as DATA &lt;= and
	/// Button2 sends it as DATAFIM.
	/// </summary>
	public System.Nullable<System.DateTime> dp2Field;

#region "Controls"

	protected System.Web.UI.HtmlControls.HtmlHead Head1;

	protected System.Web.UI.ScriptManager MainScriptManager;

	protected System.Web.UI.WebControls.Label labModuleTitle;

	protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;

	/// <summary>
	/// Result grid; every data, edit, insert and delete event of this page works on it through
	/// GetGridProvider.
	/// </summary>
	protected Telerik.Web.UI.RadGrid Grid1;

	/// <summary>
	/// Handed to the base page as ErrorLabel in OnInit, so errors shown by the base page appear
	/// here.
	/// </summary>
	protected System.Web.UI.WebControls.Label labError;

	/// <summary>
	/// Runs ___Button1_OnClick, which rebinds Grid1 with the current filters.
	/// </summary>
	protected System.Web.UI.WebControls.Button Button1;

	protected Telerik.Web.UI.RadDatePicker DatePicker1;

	protected Telerik.Web.UI.RadDatePicker DatePicker2;

	protected Telerik.Web.UI.RadLabel Label1;

	protected Telerik.Web.UI.RadLabel Label2;

	protected Telerik.Web.UI.RadLabel Label3;

	protected Telerik.Web.UI.RadTextBox RadTextBox1;

	/// <summary>
	/// Runs ___Button2_OnClick, which opens the report window for the date range.
	/// </summary>
	protected System.Web.UI.WebControls.Button Button2;

	protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;

	/// <summary>
	/// Assigned to AjaxPanel in OnInit; its ResponseScripts carry client calls back on postbacks.
	/// </summary>
	protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;

	protected System.Web.UI.HtmlControls.HtmlForm Form1;

#endregion

#region "Fields"

/// <summary>
/// Search text from RadTextBox1; when not empty, FiltroCondicional matches it anywhere inside
/// ESTABELECIMENTO.
/// </summary>
public string buscaField="";

/// <summary>
/// This field and the ones below are filled from the current item by InitializeAlias; when the
/// field is missing or fails to parse they fall back to these defaults (0, empty string or null).
/// </summary>
public long ID_AUTUACAOField=0;

public string AUT_NUM_AUTUACAOField="";

public System.Nullable<System.DateTime> AUT_DATAField=null;

public string AUT_TIPO_LOGRADOUROField="";

public string AUT_LOGRADOUROField="";

public long AUT_N_LOGRADOUROField=0;

public string AUT_BAIRROField="";

public string AUT_CIDADEField="";

public string AUT_UFField="";

public string AUT_CEPField="";

public string AUT_TIPO_ESTABELECIMENTOField="";

public string AUT_NOME_ESTABELECIMENTOField="";

public string AUT_PROPRIETARIOField="";

public string AUT_RESPONSAVELField="";

public string AUT_CPFField="";

public long AUT_AGENTE_FISCALIZADORField=0;

public string AUT_CNPJField="";

#endregion

	///<summary>
	///Returns the ID of the Form.
	///</summary>
	public override string FormID {
		get { return "29294";}
	}
	
	///<summary>
	///Returns the main table name.
	///</summary>
	public override string TableName {
		get { return "tb_autuacao";}
	}
		
	///<summary>
	///Returns the database name.
	///</summary>
	public override string DatabaseName {
		get { return "gcm";}
	}
		
	///<summary>
	///Returns the file name.
	///</summary>
	public override string PageName {
		get { return "Autuacao_Filtros.aspx"; }
	}
	
	///<summary>
	///Returns the ProjectID.
	///</summary>
	public override string ProjectID {
		get { return "1E7059CF"; }
	}
	
	///<summary>
	///This property represents a literal string containing '1' or '0' for each 
    ///form table(Optional Table(1) or Mandatory Table(0))
	///</summary>
	public override string TableParameters {
		get { return "false"; }
	}
	
	///<summary>
	///This property shows if a datapage can make insert.
	///</summary>
	public override bool PageInsert {
		// False, so OnInit and ClearFields pass false to DisableEnableContros while the page is in
		// Normal state.
		get { return false; }
	}	
	
	///<summary>
	///This property shows if a datapage have Update permission.
	///</summary>
	public override bool CanEdit {
		// Evaluated on every read, so the answer follows the base validation at that moment;
		// CanInsert and CanDelete work the same way.
		get { return this.UpdateValidation();}
	}

	///<summary>
	///This property shows if a datapage have Insert permission.
	///</summary>
	public override bool CanInsert {
		get { return this.InsertValidation();}
	}

	///<summary>
	///This property shows if a datapage have Delete permission.
	///</summary>
	public override bool CanDelete {
		get { return this.DeleteValidation();}
	}

	///<summary>
	///This property shows if a datapage have Select permission.
	///</summary>
	public override bool CanView {
		get { return true;}
	}
	
	///<summary>
	///This property shows if a datapage can make end insert.
	///</summary>
	public override bool OpenInEditMode {
		get { return false;}
	}

	///<summary>
	///Creates the page provider.
	///</summary>
	public override void CreateProvider() {
		// PageProvider has to exist before InitializeAlias, LoadItemFromControl or any grid
		// handler runs, since each of them dereferences it.
		this.PageProvider = new zentatro.DataProviders.Autuacao_FiltrosPageProvider(this);
	}

	private void InitializePageContent() {
		
	}

	#region "Grid Area"

	///<summary>
	///This method is called when has any filter changes.
	///</summary>
	public override void GridRebind() {
        // Returns to the first page because a new filter can leave fewer pages than the current
        // index. Clearing DataSource makes Rebind raise NeedDataSource, so Grid_NeedDataSource
        // rebuilds the query.
        this.Grid1.CurrentPageIndex = 0;
        this.Grid1.DataSource = null;
        this.Grid1.Rebind();
            
	}
	
	#endregion 
	
	protected override void OnInit(EventArgs e) {
		// AjaxPanel and ErrorLabel are set before base.OnInit runs, so the base initialization
		// already finds them.
		this.AjaxPanel = this.MainAjaxPanel;
		// On postbacks a client call to InitializeClient is queued with a 100 ms delay, so client
		// setup runs again after the partial update.
		if (this.IsPostBack)
			AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
		this.ErrorLabel = this.labError;
#region "Customized Area - Do not remove this comment"
        if (!this.PageInsert) this.DisableEnableContros(false);

#endregion "Customized Area"
		base.OnInit(e);
	}

	#region "Fill or Refresh Controls"

	public void FillOrRefreshControls() {
		
	}
	
	/// <summary>
	/// Only Grid1 is handled; any other control passed in is ignored. Rebinding raises
	/// NeedDataSource and reloads the data with the current filters.
	/// </summary>
	public void FillOrRefreshControls(Object Control, bool ForceRefresh) {
		if (Control == this.Grid1) {
			Grid1.Rebind(); 
		}	
	}
	#endregion

	#region "Load Item from Controls"

	public override void UpdateItemFromControl(GeneralDataProviderItem Item) {
 		if (this.PageState != FormStateEnum.Normal && this.IsPostBack) {

		}
		// Whatever the page state, the item's values and the filter controls are copied into the
		// alias fields.
		InitializeAlias(Item);
	}
	
	#region "Item Load Control"
	
	/// <summary>
	/// Starts from the provider's blank item. In Normal state it uses the record at PageNumber
	/// instead. With validation on, it refreshes aliases, fills auxiliary tables when inserting,
	/// and validates. Any item errors are then added to PageErrors.
	/// </summary>
	public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation) {
		GeneralDataProviderItem Item;
		Item = PageProvider.GetDataProviderItem(this.DataProvider);
		if (this.PageState==FormStateEnum.Normal)
			Item = this.PageProvider.MainProvider.DataProvider.SelectItem(this.PageNumber, FormPositioningEnum.CurrentRecord);
		
		

		if (EnableValidation){
			InitializeAlias(Item);
			if(PageState == FormStateEnum.Insert){
				this.FillAuxiliarTables();
			}
			PageProvider.Validate( Item);
		}
		// A null item adds nothing, so the caller must check the returned item for null itself.
		if ( Item != null) PageErrors.Add(Item.Errors);
						
		return Item;
	}
	#endregion
	
	#endregion

	public override void DefineMask(){
		
	}

	public override void DefineStartScripts(){
		// The same Utility.SetControlTabOnEnter call is applied to each of the three filter
		// inputs.
		Utility.SetControlTabOnEnter(this.DatePicker1);
		Utility.SetControlTabOnEnter(this.DatePicker2);
		Utility.SetControlTabOnEnter(this.RadTextBox1);
	}

	#region "Enable or Disable Form Controls"
	public override void DisableEnableContros(bool Action) {

	}
	#endregion

	#region "Clear Fields"
	///<summary>
	///This method clear all fields on the form.
	///</summary>
	public override void ClearFields(bool ShouldClearFields) {
		if(ShouldClearFields){
		}
		// With PageInsert false, controls are disabled in Normal state and enabled in every other
		// state, for example Edit.
		if (!this.PageInsert && PageState == FormStateEnum.Normal) this.DisableEnableContros(false); else this.DisableEnableContros(true);
	}
	#endregion

	#region "Show Initial or Last Data"

	public override void ShowInitialValues() {
		// Clearing both pickers makes SelectedDate.Value throw at the next InitializeAlias, so
		// dp1Field and dp2Field become null and FiltroCondicional adds no date bound.
		this.DatePicker1.SelectedDate = null;
		this.DatePicker2.SelectedDate = null;
	}
	#endregion
	
	#region "Page Events"

   	#region "Event Edit"

	///<summary>
	///This event occurs when is common when you are click the Edit button.
	///</summary>
	public override void PageEdit(){
		// Controls are enabled before base.PageEdit runs, so the base edit logic finds them
		// already active.
		this.DisableEnableContros(true);
		base.PageEdit();
	}
	#endregion
	#endregion

	#region "Show Formulas Correction of symbols"
	public override void ShowFormulas() {
		this.FillOrRefreshControls();
		// Replaces angle brackets with entities so label text shows literally instead of as
		// markup. For example, "a<b" becomes "a&lt;b". A second run changes nothing, because the
		// result has no brackets left.
		Label1.Text = Label1.Text.Replace("<","&lt;");
		Label1.Text = Label1.Text.Replace(">","&gt;");
		
		Label2.Text = Label2.Text.Replace("<","&lt;");
		Label2.Text = Label2.Text.Replace(">","&gt;");
		
		Label3.Text = Label3.Text.Replace("<","&lt;");
		Label3.Text = Label3.Text.Replace(">","&gt;");
		
	}
	#endregion

	#region "Define Page Content"
	///<summary>
	///This method do all operations need to show a content.
	///</summary>
	public override void DefinePageContent(GeneralDataProviderItem Item) {
		// Masks are applied to the three filter inputs before base.DefinePageContent runs.
		this.ApplyMasks(this.DatePicker1);
		this.ApplyMasks(this.DatePicker2);
		this.ApplyMasks(this.RadTextBox1);
		InitializePageContent();
			
		base.DefinePageContent(Item);
	}
	#endregion

	///<summary>
	///This method initializes the DataBinding for Item.
	///</summary>
	public override void InitializeAlias(GeneralDataProviderItem Item) {
		// A fresh dictionary is made on each call, so the Add calls below never hit keys left over
		// from an earlier call.
		PageProvider.AliasVariables = new Dictionary<string, object>();
		PageProvider.AliasVariables.Clear();

		// When no date is picked, SelectedDate is null and .Value throws; the catch turns that
		// into a null bound.
		try { this.dp1Field=   this.DatePicker1.SelectedDate.Value; } 
		catch { this.dp1Field=null; }

		try { this.dp2Field=   this.DatePicker2.SelectedDate.Value; } 
		catch { this.dp2Field=null; }

		try { this.buscaField=   this.RadTextBox1.Text; } 
		catch { this.buscaField=""; }

		// Numbers and dates are parsed with the current culture. When Item is null, every
		// Item[...] access throws and all these fields get their defaults. A value such as "12.5"
		// fails long.Parse and gives 0.
		try{ this.ID_AUTUACAOField = long.Parse(Item["ID_AUTUACAO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch{ this.ID_AUTUACAOField = 0; }

		try{ this.AUT_NUM_AUTUACAOField = Item["AUT_NUM_AUTUACAO"].GetFormattedValue(); } catch{ this.AUT_NUM_AUTUACAOField = ""; }

		try{ this.AUT_DATAField = DateTime.Parse(Item["AUT_DATA"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch{ this.AUT_DATAField = null; }

		try{ this.AUT_TIPO_LOGRADOUROField = Item["AUT_TIPO_LOGRADOURO"].GetFormattedValue(); } catch{ this.AUT_TIPO_LOGRADOUROField = ""; }

		try{ this.AUT_LOGRADOUROField = Item["AUT_LOGRADOURO"].GetFormattedValue(); } catch{ this.AUT_LOGRADOUROField = ""; }

		try{ this.AUT_N_LOGRADOUROField = long.Parse(Item["AUT_N_LOGRADOURO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch{ this.AUT_N_LOGRADOUROField = 0; }

		try{ this.AUT_BAIRROField = Item["AUT_BAIRRO"].GetFormattedValue(); } catch{ this.AUT_BAIRROField = ""; }

		try{ this.AUT_CIDADEField = Item["AUT_CIDADE"].GetFormattedValue(); } catch{ this.AUT_CIDADEField = ""; }

		try{ this.AUT_UFField = Item["AUT_UF"].GetFormattedValue(); } catch{ this.AUT_UFField = ""; }

		try{ this.AUT_CEPField = Item["AUT_CEP"].GetFormattedValue(); } catch{ this.AUT_CEPField = ""; }

		try{ this.AUT_TIPO_ESTABELECIMENTOField = Item["AUT_TIPO_ESTABELECIMENTO"].GetFormattedValue(); } catch{ this.AUT_TIPO_ESTABELECIMENTOField = ""; }

		try{ this.AUT_NOME_ESTABELECIMENTOField = Item["AUT_NOME_ESTABELECIMENTO"].GetFormattedValue(); } catch{ this.AUT_NOME_ESTABELECIMENTOField = ""; }

		try{ this.AUT_PROPRIETARIOField = Item["AUT_PROPRIETARIO"].GetFormattedValue(); } catch{ this.AUT_PROPRIETARIOField = ""; }

		try{ this.AUT_RESPONSAVELField = Item["AUT_RESPONSAVEL"].GetFormattedValue(); } catch{ this.AUT_RESPONSAVELField = ""; }

		try{ this.AUT_CPFField = Item["AUT_CPF"].GetFormattedValue(); } catch{ this.AUT_CPFField = ""; }

		try{ this.AUT_AGENTE_FISCALIZADORField = long.Parse(Item["AUT_AGENTE_FISCALIZADOR"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch{ this.AUT_AGENTE_FISCALIZADORField = 0; }

		try{ this.AUT_CNPJField = Item["AUT_CNPJ"].GetFormattedValue(); } catch{ this.AUT_CNPJField = ""; }

		
		// Keys are the field names themselves. The last entry, BasePage, exposes the page object
		// to whatever reads AliasVariables.
		this.PageProvider.AliasVariables.Add("dp1Field", this.dp1Field);
		this.PageProvider.AliasVariables.Add("dp2Field", this.dp2Field);
		this.PageProvider.AliasVariables.Add("buscaField", this.buscaField);
		this.PageProvider.AliasVariables.Add("ID_AUTUACAOField", this.ID_AUTUACAOField);
		this.PageProvider.AliasVariables.Add("AUT_NUM_AUTUACAOField", this.AUT_NUM_AUTUACAOField);
		this.PageProvider.AliasVariables.Add("AUT_DATAField", this.AUT_DATAField);
		this.PageProvider.AliasVariables.Add("AUT_TIPO_LOGRADOUROField", this.AUT_TIPO_LOGRADOUROField);
		this.PageProvider.AliasVariables.Add("AUT_LOGRADOUROField", this.AUT_LOGRADOUROField);
		this.PageProvider.AliasVariables.Add("AUT_N_LOGRADOUROField", this.AUT_N_LOGRADOUROField);
		this.PageProvider.AliasVariables.Add("AUT_BAIRROField", this.AUT_BAIRROField);
		this.PageProvider.AliasVariables.Add("AUT_CIDADEField", this.AUT_CIDADEField);
		this.PageProvider.AliasVariables.Add("AUT_UFField", this.AUT_UFField);
		this.PageProvider.AliasVariables.Add("AUT_CEPField", this.AUT_CEPField);
		this.PageProvider.AliasVariables.Add("AUT_TIPO_ESTABELECIMENTOField", this.AUT_TIPO_ESTABELECIMENTOField);
		this.PageProvider.AliasVariables.Add("AUT_NOME_ESTABELECIMENTOField", this.AUT_NOME_ESTABELECIMENTOField);
		this.PageProvider.AliasVariables.Add("AUT_PROPRIETARIOField", this.AUT_PROPRIETARIOField);
		this.PageProvider.AliasVariables.Add("AUT_RESPONSAVELField", this.AUT_RESPONSAVELField);
		this.PageProvider.AliasVariables.Add("AUT_CPFField", this.AUT_CPFField);
		this.PageProvider.AliasVariables.Add("AUT_AGENTE_FISCALIZADORField", this.AUT_AGENTE_FISCALIZADORField);
		this.PageProvider.AliasVariables.Add("AUT_CNPJField", this.AUT_CNPJField);
		this.PageProvider.AliasVariables.Add("BasePage", this);
		
	}

	#region "Events Area"
	
	#region "Form Events"
	
	/// <summary>
	/// Rebinds Grid1. Any exception is added to PageErrors and shown, and the handler returns with
	/// no rethrow.
	/// </summary>
	protected void ___Button1_OnClick(object sender, EventArgs e) {
		bool IsValid = true;
        try {
           
            this.FillOrRefreshControls(this.Grid1, true);
        } catch (Exception err) {
            IsValid = false;
            PageErrors.Add("Error",err.Message);
            ShowErrors();
            return;
        }
	}
	protected void ___Button2_OnClick(object sender, EventArgs e) {
		bool IsValid = true;
        try {
        try {
           
        // A null Nullable<DateTime> prints as an empty string, so a missing bound gives an empty
        // DATAINI or DATAFIM. A set date prints in the current culture's full date-time format.
        string[] TargetsRef = new string[]{"../RELATORIOS/autuacoes_relatorios.aspx?DATAINI=" + this.dp1Field.ToString() + "&DATAFIM=" + this.dp2Field.ToString()};

        foreach (string TargetRef in TargetsRef){
        	// On the first request the call is registered as a startup script block. On postbacks
        	// it goes through the AJAX panel's ResponseScripts instead, so the partial response
        	// runs it.
        	if (!IsPostBack)
          		Page.ClientScript.RegisterStartupScript(this.GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + TargetRef + "','WindowHome', { Modal: false, Center: true });</script>");
        	else
				this.AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + TargetRef + "','WindowHome', { Modal: false, Center: true });");
		}

        } catch (Exception) {
            // The rethrow passes the error to the outer catch, which reports it in PageErrors and
            // shows it.
            throw;
        }

		
        
        } catch (Exception err) {
            IsValid = false;
            PageErrors.Add("Error",err.Message);
            ShowErrors();
            return;
        }
	}
	#endregion
	
	#region "Execute More Commands"
	
	public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters) {
		
		// Every server command is forwarded to the local handler without change.
		this.ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
	}
	
	#endregion
	#region "Grid Events"
	
    #region "Grid Item Controls"
    
	/// <summary>
	/// For Grid1, it reuses the provider's current item or creates a new one, sets relation fields,
	/// copies the row's GridData into the item, then refreshes aliases and validates when asked.
	/// For any other GridId it returns null.
	/// </summary>
	public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId) {
		
		GeneralDataProviderItem Item = null;
		switch (GridId) {
			case "Grid1":
				if(this.PageProvider.tb_autuacao_Grid_Grid1Provider.DataProvider.Item == null)
					Item = PageProvider.tb_autuacao_Grid_Grid1Provider.GetDataProviderItem();
				else
					Item = this.PageProvider.tb_autuacao_Grid_Grid1Provider.DataProvider.Item;
				this.PageProvider.tb_autuacao_Grid_Grid1Provider.RaiseSetRelationFields(this.PageProvider.tb_autuacao_Grid_Grid1Provider, Item);
				Item.SetFieldValue(Item["NUM_AUTO"], this.PageProvider.tb_autuacao_Grid_Grid1Provider.GridData["NUM_AUTO"]);
				Item.SetFieldValue(Item["DATA"], this.PageProvider.tb_autuacao_Grid_Grid1Provider.GridData["DATA"]);
				Item.SetFieldValue(Item["HORARIO"], this.PageProvider.tb_autuacao_Grid_Grid1Provider.GridData["HORARIO"]);
				Item.SetFieldValue(Item["TIPO_ESTABELECIMENTO"], this.PageProvider.tb_autuacao_Grid_Grid1Provider.GridData["TIPO_ESTABELECIMENTO"]);
				Item.SetFieldValue(Item["ESTABELECIMENTO"], this.PageProvider.tb_autuacao_Grid_Grid1Provider.GridData["ESTABELECIMENTO"]);
				Item.SetFieldValue(Item["PROPRIETARIO"], this.PageProvider.tb_autuacao_Grid_Grid1Provider.GridData["PROPRIETARIO"]);
				Item.SetFieldValue(Item["CNPJ"], this.PageProvider.tb_autuacao_Grid_Grid1Provider.GridData["CNPJ"]);
				Item.SetFieldValue(Item["CPF"], this.PageProvider.tb_autuacao_Grid_Grid1Provider.GridData["CPF"]);
				Item.SetFieldValue(Item["TIPO_LOGRADOURO"], this.PageProvider.tb_autuacao_Grid_Grid1Provider.GridData["TIPO_LOGRADOURO"]);
				Item.SetFieldValue(Item["LOGRADOURO"], this.PageProvider.tb_autuacao_Grid_Grid1Provider.GridData["LOGRADOURO"]);
				// Here the item field name N_ differs from the GridData key Nº, so the pair must
				// be kept matched by hand.
				Item.SetFieldValue(Item["N_"], this.PageProvider.tb_autuacao_Grid_Grid1Provider.GridData["Nº"]);
				Item.SetFieldValue(Item["BAIRRO"], this.PageProvider.tb_autuacao_Grid_Grid1Provider.GridData["BAIRRO"]);
				Item.SetFieldValue(Item["CIDADE"], this.PageProvider.tb_autuacao_Grid_Grid1Provider.GridData["CIDADE"]);
				Item.SetFieldValue(Item["CEP"], this.PageProvider.tb_autuacao_Grid_Grid1Provider.GridData["CEP"]);
				Item.SetFieldValue(Item["UF"], this.PageProvider.tb_autuacao_Grid_Grid1Provider.GridData["UF"]);
				
				this.PageProvider.tb_autuacao_Grid_Grid1Provider.InitializeAlias(Item);
				if (EnableValidation)
					this.PageProvider.tb_autuacao_Grid_Grid1Provider.Validate(Item);
				
				break;
		}
		return Item;
	}
	
	#endregion
	
    #region "Grid Control Events"
    
	/// <summary>
	/// Applies permissions to Grid1: hides the command bar without insert rights, hides the first
	/// column when it is an edit column and updates are not allowed, and hides a last Delete button
	/// column when deletes are not allowed.
	/// </summary>
	public override void setGridPerm () {
		if (!this.PageOperations.AllowInsert) {
			this.Grid1.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
		}
		if (this.Grid1.Columns[0] is GridEditCommandColumn && !this.PageOperations.AllowUpdate) {
			this.Grid1.Columns[0].Visible = false;
		}
		if (this.Grid1.Columns.Count != 0 && this.Grid1.Columns[this.Grid1.Columns.Count - 1] is GridButtonColumn && (this.Grid1.Columns[this.Grid1.Columns.Count - 1] as GridButtonColumn).CommandName == "Delete" && !this.PageOperations.AllowDelete) {
			this.Grid1.Columns[this.Grid1.Columns.Count - 1].Visible = false;
		}
	}
	
	
	/// <summary>
	/// Runs only for a row entering edit mode. It adjusts the edit column width, then sets up each
	/// column editor by name; every named column must exist with an editor of the cast type, or the
	/// property access after the cast fails.
	/// </summary>
	protected void Grid1_ItemCreated(object sender, GridItemEventArgs e){
		if (e.Item is GridEditableItem && e.Item.IsInEditMode) {
			
			if (Grid1.Columns[0].ColumnType == "GridEditCommandColumn" && this.PageOperations.AllowUpdate) {
				// Toggles the width: 20 on a visible column becomes 70, and anything else becomes
				// 20. So successive edit-mode rows alternate between the two widths.
				if (Grid1.Columns[0].HeaderStyle.Width == 20 && Grid1.Columns[0].Visible) {
					Grid1.Columns[0].HeaderStyle.Width = 70;
				} else {
					Grid1.Columns[0].HeaderStyle.Width = 20;
				}
			}
			
			TextBox Editor;
			
			// Each text editor gets width 78, a mask with its maximum length (here 7), a blur
			// handler calling OnMaskBlur, and an isGrid marker, and then ApplyMasks runs on it.
			Editor = ((e.Item as GridEditableItem).EditManager.GetColumnEditor("GridColumn3") as GridTextBoxColumnEditor).TextBoxControl;
			Editor.Width = 78;
			zentatro.Mask.SetMask(Editor, "@!", 7, false);
			Editor.Attributes.Add("onblur", "OnMaskBlur();");
			Editor.Attributes.Add("isGrid", "true");
				ApplyMasks(Editor);
			// The date column's editor is a date picker, so the mask, the blur handler and the
			// marker go on its DateInput rather than on a TextBox.
			var dateEditor = ((e.Item as GridEditableItem).EditManager.GetColumnEditor("GridColumn4") as GridDateTimeColumnEditor);
			dateEditor.PickerControl.Width = 78;
			Mask.SetMask(dateEditor.PickerControl.DateInput, "dd/MM/yy", 8, false);
			dateEditor.PickerControl.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
			dateEditor.PickerControl.DateInput.Attributes.Add("isGrid", "true");
			ApplyMasks(dateEditor.PickerControl.DateInput);
			
			Editor = ((e.Item as GridEditableItem).EditManager.GetColumnEditor("GridColumn2") as GridTextBoxColumnEditor).TextBoxControl;
			Editor.Width = 78;
			zentatro.Mask.SetMask(Editor, "@!", 13, false);
			Editor.Attributes.Add("onblur", "OnMaskBlur();");
			Editor.Attributes.Add("isGrid", "true");
					ApplyMasks(Editor);
			Editor = ((e.Item as GridEditableItem).EditManager.GetColumnEditor("GridColumn5") as GridTextBoxColumnEditor).TextBoxControl;
			Editor.Width = 78;
			zentatro.Mask.SetMask(Editor, "@!", 20, false);
			Editor.Attributes.Add("onblur", "OnMaskBlur();");
			Editor.Attributes.Add("isGrid", "true");
					ApplyMasks(Editor);
			Editor = ((e.Item as GridEditableItem).EditManager.GetColumnEditor("GridColumn6") as GridTextBoxColumnEditor).TextBoxControl;
			Editor.Width = 78;
			zentatro.Mask.SetMask(Editor, "@!", 30, false);
			Editor.Attributes.Add("onblur", "OnMaskBlur();");
			Editor.Attributes.Add("isGrid", "true");
					ApplyMasks(Editor);
			Editor = ((e.Item as GridEditableItem).EditManager.GetColumnEditor("GridColumn7") as GridTextBoxColumnEditor).TextBoxControl;
			Editor.Width = 78;
			zentatro.Mask.SetMask(Editor, "@!", 30, false);
			Editor.Attributes.Add("onblur", "OnMaskBlur();");
			Editor.Attributes.Add("isGrid", "true");
					ApplyMasks(Editor);
			Editor = ((e.Item as GridEditableItem).EditManager.GetColumnEditor("GridColumn9") as GridTextBoxColumnEditor).TextBoxControl;
			Editor.Width = 78;
			zentatro.Mask.SetMask(Editor, "@!", 19, false);
			Editor.Attributes.Add("onblur", "OnMaskBlur();");
			Editor.Attributes.Add("isGrid", "true");
					ApplyMasks(Editor);
			Editor = ((e.Item as GridEditableItem).EditManager.GetColumnEditor("GridColumn10") as GridTextBoxColumnEditor).TextBoxControl;
			Editor.Width = 78;
			zentatro.Mask.SetMask(Editor, "@!", 14, false);
			Editor.Attributes.Add("onblur", "OnMaskBlur();");
			Editor.Attributes.Add("isGrid", "true");
					ApplyMasks(Editor);
			Editor = ((e.Item as GridEditableItem).EditManager.GetColumnEditor("GridColumn11") as GridTextBoxColumnEditor).TextBoxControl;
			Editor.Width = 78;
			zentatro.Mask.SetMask(Editor, "@!", 10, false);
			Editor.Attributes.Add("onblur", "OnMaskBlur();");
			Editor.Attributes.Add("isGrid", "true");
					ApplyMasks(Editor);
			Editor = ((e.Item as GridEditableItem).EditManager.GetColumnEditor("GridColumn12") as GridTextBoxColumnEditor).TextBoxControl;
			Editor.Width = 78;
			zentatro.Mask.SetMask(Editor, "@!", 50, false);
			Editor.Attributes.Add("onblur", "OnMaskBlur();");
			Editor.Attributes.Add("isGrid", "true");
					ApplyMasks(Editor);
			Editor = ((e.Item as GridEditableItem).EditManager.GetColumnEditor("GridColumn13") as GridTextBoxColumnEditor).TextBoxControl;
			Editor.Width = 78;
			// The only text editor with a numeric mask and a true last flag; all the others use @!
			// with their own lengths.
			zentatro.Mask.SetMask(Editor, "9.999.999.999.999.999.999", 25, true);
			Editor.Attributes.Add("onblur", "OnMaskBlur();");
			Editor.Attributes.Add("isGrid", "true");
					ApplyMasks(Editor);
			Editor = ((e.Item as GridEditableItem).EditManager.GetColumnEditor("GridColumn14") as GridTextBoxColumnEditor).TextBoxControl;
			Editor.Width = 78;
			zentatro.Mask.SetMask(Editor, "@!", 72, false);
			Editor.Attributes.Add("onblur", "OnMaskBlur();");
			Editor.Attributes.Add("isGrid", "true");
					ApplyMasks(Editor);
			Editor = ((e.Item as GridEditableItem).EditManager.GetColumnEditor("GridColumn15") as GridTextBoxColumnEditor).TextBoxControl;
			Editor.Width = 78;
			zentatro.Mask.SetMask(Editor, "@!", 60, false);
			Editor.Attributes.Add("onblur", "OnMaskBlur();");
			Editor.Attributes.Add("isGrid", "true");
					ApplyMasks(Editor);
			Editor = ((e.Item as GridEditableItem).EditManager.GetColumnEditor("GridColumn16") as GridTextBoxColumnEditor).TextBoxControl;
			Editor.Width = 78;
			zentatro.Mask.SetMask(Editor, "@!", 9, false);
			Editor.Attributes.Add("onblur", "OnMaskBlur();");
			Editor.Attributes.Add("isGrid", "true");
					ApplyMasks(Editor);
			Editor = ((e.Item as GridEditableItem).EditManager.GetColumnEditor("GridColumn17") as GridTextBoxColumnEditor).TextBoxControl;
			Editor.Width = 78;
			zentatro.Mask.SetMask(Editor, "@!", 10, false);
			Editor.Attributes.Add("onblur", "OnMaskBlur();");
			Editor.Attributes.Add("isGrid", "true");
					ApplyMasks(Editor);
			// Called only after every editor is configured, and only for rows in edit mode.
			GridItemCreatedFinished(sender, e);
		}
		

	}
	
	/// <summary>
	/// In pager rows, the page-size combo and its label are hidden, so the page size stays fixed.
	/// </summary>
	protected void Grid1_ItemDataBound(object sender, GridItemEventArgs e){
		if (e.Item is GridPagerItem) {
			GridPagerItem item = (GridPagerItem)e.Item;
			RadComboBox combo = (RadComboBox)item.FindControl("PageSizeComboBox");
			combo.Visible = false;
			Label label = (Label)item.FindControl("ChangePageSizeLabel"); 
			label.Visible = false;
		}
	}
	
	protected void Grid1_ItemCommand(object source, GridCommandEventArgs e){
		RadGrid GridSource = (RadGrid)source;
			
		// Starting an insert closes open edit rows, and starting an edit (below) cancels a pending
		// insert, so the two forms never show at once.
		if (e.CommandName == "InitInsert") {
			GridSource.MasterTableView.ClearEditItems();
		}
		
		if (e.CommandName == "Edit") {
	
			e.Item.OwnerTableView.IsItemInserted = false;
		}

		if (e.CommandName == "ExpandCollapse") {
			// Collapses every other expanded row, so only the row just toggled can stay expanded.
			foreach (GridItem item in e.Item.OwnerTableView.Items) {
				if (item.Expanded && item != e.Item) {
					item.Expanded = false;
				}
			}
		}

		// Exports turn paging off and ignore it, so every row is exported, not only the current
		// page.
		if (e.CommandName == "ExportToWord" || e.CommandName == "ExportToPdf" || e.CommandName == "ExportToExcel" || e.CommandName == "ExportToCsv") {
		 	GridSource.AllowPaging = false;
			GridSource.ExportSettings.IgnorePaging = true; 
			GridSource.ExportSettings.OpenInNewWindow = true;
		}
		
		if(e.CommandName == "Filter")
		{   
			// The command argument pairs the filter function name (First) with the column unique
			// name (Second). Enum.Parse throws when the name is not a GridKnownFunction member.
			Pair FilterPair = (Pair)(e.CommandArgument);
		    GridSource.MasterTableView.Columns.FindByUniqueName(FilterPair.Second.ToString()).CurrentFilterFunction = (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), FilterPair.First.ToString());
	    }
	}
	
	/// <summary>
	/// Maps a .NET type name to the FieldType that Dao.ToSql expects. Double maps to Decimal, and
	/// Int64 and Long map to LongInt. Any other name, such as String, becomes Char.
	/// </summary>
	protected FieldType ReplaceDataType(string dataType)
    {
		switch (dataType) {
			case "Binary" : return FieldType.Binary;
			case "Boolean": return FieldType.Bool;
			case "DateTime": return FieldType.DateTime;
			case "Decimal": return FieldType.Decimal;
			case "Double": return FieldType.Decimal;
			case "Int32": return FieldType.Int;
			case "Int64": return FieldType.LongInt;
			case "Long": return FieldType.LongInt;
			case "Memo": return FieldType.Memo; 
			default: return FieldType.Char;
		}
    }
    
    #region "Grid Rebind"
	/// <summary>
	/// Closes edit and insert forms on navigation, so they don't carry over to another record.
	/// </summary>
	public override void RefreshOnNavigation() {
		this.Grid1.MasterTableView.ClearEditItems();
		this.Grid1.MasterTableView.IsItemInserted = false;
	}


	/// <summary>
	/// Removes Between and NotBetween from the filter menu, since Grid_NeedDataSource has no case
	/// for them. The index advances only when nothing is removed, so adjacent matches are both
	/// caught: with [EqualTo, Between, NotBetween], i=1 removes Between, NotBetween moves to index
	/// 1 and is removed next.
	/// </summary>
	protected void Grid_Init(object sender, EventArgs e){
			RadGrid GridSource = (RadGrid)sender;
			GridFilterMenu menu = GridSource.FilterMenu;
			int i = 0;
			while (i < menu.Items.Count)
			{
				if (menu.Items[i].Value == "Between" || menu.Items[i].Value == "NotBetween")
				{
					menu.Items.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}
	}
	
	/// <summary>
	/// Builds the query for one grid page: it merges the page filter into FiltroAtual, ANDs a
	/// condition for each active column filter, applies the sort, then fetches only the current
	/// page. Columns whose filter function has no case, such as NoFilter, add nothing.
	/// </summary>
	protected void Grid_NeedDataSource(object source, GridNeedDataSourceEventArgs e){
		int RecordCount = 0;
		//Filtro colunado
		string filtro = "";
        RadGrid GridSource = (RadGrid)source;
        InitializeGridData(GridSource);
		foreach (GridColumn column in GridSource.MasterTableView.Columns)
		{
			switch (column.CurrentFilterFunction.ToString())
            {
                case "Contains" :
					if (!string.IsNullOrEmpty(filtro)) filtro += " AND ";
					string column_datafield = ((GridEditableColumn) column).GetActiveDataField();
					// Contains wraps the value in % on both sides. Filtering ESTABELECIMENTO for
					// BAR yields the quoted column, LIKE, and ToSql of "%BAR%" typed from the
					// column's DataType.
					filtro += this.Dao.PoeColAspas(column_datafield) + " LIKE " + this.Dao.ToSql("%" + column.CurrentFilterValue+ "%", this.ReplaceDataType(((GridEditableColumn)column).DataType.Name));
    				break;
                case "DoesNotContain" :
					if (!string.IsNullOrEmpty(filtro)) filtro += " AND ";
					column_datafield = ((GridEditableColumn) column).GetActiveDataField();
					filtro += this.Dao.PoeColAspas(column_datafield) + " NOT LIKE " + this.Dao.ToSql("%" + column.CurrentFilterValue+ "%", this.ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                    break;
                case "StartsWith" :
					if (!string.IsNullOrEmpty(filtro)) filtro += " AND ";
					column_datafield = ((GridEditableColumn) column).GetActiveDataField();
					filtro += this.Dao.PoeColAspas(column_datafield) + " LIKE " + this.Dao.ToSql(column.CurrentFilterValue+ "%", this.ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                    break;
                case "EndsWith" :
					if (!string.IsNullOrEmpty(filtro)) filtro += " AND ";
					column_datafield = ((GridEditableColumn) column).GetActiveDataField();
					filtro += this.Dao.PoeColAspas(column_datafield) + " LIKE " + this.Dao.ToSql("%" + column.CurrentFilterValue, this.ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                    break;
                case "EqualTo" :
					if (!string.IsNullOrEmpty(filtro)) filtro += " AND ";
					column_datafield = ((GridEditableColumn) column).GetActiveDataField();
					filtro += this.Dao.PoeColAspas(column_datafield) + " = " + this.Dao.ToSql(column.CurrentFilterValue, this.ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                    break;
                case "NotEqualTo" :
					if (!string.IsNullOrEmpty(filtro)) filtro += " AND ";
					column_datafield = ((GridEditableColumn) column).GetActiveDataField();										
					// NotEqualTo is written as "Not col = value" rather than with <>.
					filtro += "Not " + this.Dao.PoeColAspas(column_datafield) + " = " + this.Dao.ToSql(column.CurrentFilterValue, this.ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                    break;
                case "GreaterThan" :
					if (!string.IsNullOrEmpty(filtro)) filtro += " AND ";
					column_datafield = ((GridEditableColumn) column).GetActiveDataField();
					filtro += this.Dao.PoeColAspas(column_datafield) + " > " + this.Dao.ToSql(column.CurrentFilterValue, this.ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                    break;
                case "LessThan" :
					if (!string.IsNullOrEmpty(filtro)) filtro += " AND ";
					column_datafield = ((GridEditableColumn) column).GetActiveDataField();
					filtro += this.Dao.PoeColAspas(column_datafield) + " < " + this.Dao.ToSql(column.CurrentFilterValue, this.ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                    break;
                case "GreaterThanOrEqualTo" :
					if (!string.IsNullOrEmpty(filtro)) filtro += " AND ";
					column_datafield = ((GridEditableColumn) column).GetActiveDataField();					
					filtro += this.Dao.PoeColAspas(column_datafield) + " >= " + this.Dao.ToSql(column.CurrentFilterValue, this.ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                    break;
                case "LessThanOrEqualTo" :
					if (!string.IsNullOrEmpty(filtro)) filtro += " AND ";
					column_datafield = ((GridEditableColumn) column).GetActiveDataField();
					filtro += this.Dao.PoeColAspas(column_datafield) + " <= " + this.Dao.ToSql(column.CurrentFilterValue, this.ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                    break;
                case "IsEmpty" :
					if (!string.IsNullOrEmpty(filtro)) filtro += " AND ";
					column_datafield = ((GridEditableColumn) column).GetActiveDataField();
					// IsEmpty compares with an empty string literal and so differs from IsNull
					// below; a NULL value matches IsNull but not IsEmpty.
					filtro += this.Dao.PoeColAspas(column_datafield) + " = ''";
                    break;
                case "NotIsEmpty" :
					if (!string.IsNullOrEmpty(filtro)) filtro += " AND ";
					column_datafield = ((GridEditableColumn) column).GetActiveDataField();
					filtro += this.Dao.PoeColAspas(column_datafield) + " <> ''";
                    break;
                case "IsNull" :
					if (!string.IsNullOrEmpty(filtro)) filtro += " AND ";
					column_datafield = ((GridEditableColumn) column).GetActiveDataField();
					filtro += this.Dao.PoeColAspas(column_datafield)+ " IS NULL ";
                    break;
                case "NotIsNull" :
					if (!string.IsNullOrEmpty(filtro)) filtro += " AND ";
					column_datafield = ((GridEditableColumn) column).GetActiveDataField();
					filtro += this.Dao.PoeColAspas(column_datafield) + " IS NOT NULL ";
                    break; }
			}


			if (filtro != ""){
				// The grid's own FilterExpression is cleared so it does not filter again, and the
				// built condition goes to the provider's InitialFilter.
				GridSource.MasterTableView.FilterExpression = "";
				GetGridProvider(GridSource).DataProvider.InitialFilter= filtro;
			}

			if (GridSource.MasterTableView.SortExpressions.Count>0){
				string ordem="";
				foreach(GridSortExpression se in GridSource.MasterTableView.SortExpressions){
					// Each sort adds "col ASC, " or "col DESC, "; Remove then cuts the final two
					// characters. For example, "A ASC, B DESC, " becomes "A ASC, B DESC".
					ordem+= GetGridProvider(GridSource).DataProvider.Dao.PoeColAspas(se.FieldName) + " " + se.SortOrderAsString() + ", ";
				}
				GetGridProvider(GridSource).DataProvider.OrderBy = ordem.Remove(ordem.Length-2);
			}

        // Only one page is fetched, for example 10 rows of page 2. The out count is the full
        // total, and VirtualItemCount lets the pager show every page: 95 records at size 10 gives
        // 10 pages.
        GridSource.DataSource = GetGridProvider(GridSource).DataProvider.SelectItems(GridSource.CurrentPageIndex , GridSource.PageSize, out RecordCount);
        GridSource.VirtualItemCount = RecordCount;
	}
	
    #endregion

	
	/// <summary>
	/// FillGridValues returns the row values keyed by grid field and a copy keyed by provider
	/// field. The first passes through DefineGridInsertValues as the new values, and the second is
	/// also handed to UpdateItem. On provider errors the update is cancelled so the editor stays
	/// open; otherwise the grid reloads and the record is redisplayed.
	/// </summary>
	protected void Grid_UpdateCommand(object source, GridCommandEventArgs e) {
		GridEditableItem editedItem = ((GridEditableItem)e.Item);
		RadGrid Grid = (RadGrid)source;
		Tuple<Hashtable, Hashtable> Values = FillGridValues(editedItem, Grid);
		this.GetGridProvider(Grid).UpdateItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, Values.Item1), Values.Item2);

		if (this.GetGridProvider(Grid).PageErrors != null) {
			e.Canceled = true;
			PageErrors.Add(this.GetGridProvider(Grid).PageErrors);
		}
		else{
			Grid.DataSource = null;
			Grid.Rebind();
			PageShow(FormPositioningEnum.CurrentRecord, true, false, false);
		}
	}
	
	/// <summary>
	/// New rows carry no data keys, so only the extracted values are sent. On errors the insert is
	/// cancelled and the insert form stays open.
	/// </summary>
	protected void Grid_InsertCommand(object source, GridCommandEventArgs e) {
		GridEditableItem editedItem = ((GridEditableItem)e.Item);
		RadGrid Grid = (RadGrid)source;
		Hashtable NewValues = new Hashtable();
		e.Item.OwnerTableView.ExtractValuesFromItem(NewValues, editedItem);
		this.GetGridProvider(Grid).InsertItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, NewValues));
		if (this.GetGridProvider(Grid).PageErrors != null) {
			e.Canceled = true;
			PageErrors.Add(this.GetGridProvider(Grid).PageErrors);
		}
		else{
			PageShow(FormPositioningEnum.CurrentRecord, true, false, false);
		}
	}
	
	/// <summary>
	/// Deletes only the clicked row (DeleteAllItems false). On provider errors the command is
	/// cancelled and the errors join PageErrors.
	/// </summary>
	protected void Grid_DeleteCommand(object source, GridCommandEventArgs e){
		RadGrid Grid = (RadGrid)source;
		
		//Deleting Code for current Detail
		DeleteGrid(Grid, false, (GridEditableItem)e.Item);
		
		//Error Check of Current Detail
		if (this.GetGridProvider(Grid).PageErrors != null) {
			e.Canceled = true;
			PageErrors.Add(this.GetGridProvider(Grid).PageErrors);
		} else{
			
			PageShow(FormPositioningEnum.CurrentRecord, true, false, false);
		}
	}
	public override void DeleteChildItens(){
		base.DeleteChildItens();
	}
	
	/// <summary>
	/// In single mode, deletes the row at its index once, steps back a page when it was the only
	/// row on a later page (page 3 becomes page 2), rebinds and returns. In all mode, it goes to
	/// page 0 and repeatedly deletes every shown row and rebinds, until the grid is empty or
	/// PageErrors has entries.
	/// </summary>
	public void DeleteGrid(RadGrid Grid, bool DeleteAllItems, GridEditableItem SingleItem) {
		int ItemIndex = 0;    
		
		if (!DeleteAllItems)
			ItemIndex = SingleItem.ItemIndex;
		else {
			Grid.DataSource = null;
			Grid.CurrentPageIndex = 0;
			Grid.Rebind();
		}
		
		while ((Grid.Items.Count != 0) && PageErrors.Count == 0) {
			for(int j = ItemIndex; Grid.MasterTableView.Items.Count > j; j++) {
				
				Tuple<Hashtable, Hashtable> Values = FillGridValues(Grid.MasterTableView.Items[j], Grid);
				this.GetGridProvider(Grid).DeleteItem(this, Grid.ID, Values.Item1, Values.Item2);
				if (this.GetGridProvider(Grid).PageErrors != null) PageErrors.Add(this.GetGridProvider(Grid).PageErrors);
				if (!DeleteAllItems)
					break;
			}
			Grid.DataSource = null;
			if (DeleteAllItems) Grid.CurrentPageIndex = 0;
			if (!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0)
				Grid.CurrentPageIndex -= 1;
			Grid.Rebind();
			if (!DeleteAllItems) return;
		}
	}
		
	/// <summary>
	/// Item1 holds the row values by grid field name plus any missing data keys. Item2 is a copy in
	/// which each data key is stored under the provider field key whose Name matches it. Each
	/// DataKeyName must match some field, because a null columnName makes the Hashtable calls
	/// throw.
	/// </summary>
	private Tuple<Hashtable, Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid) {
		Hashtable Values = new Hashtable();
		editableItem.OwnerTableView.ExtractValuesFromItem(Values, editableItem);
		Hashtable GridValues = Values.Clone() as Hashtable;
		foreach (string key in Grid.MasterTableView.DataKeyNames) {
			var dict = GetGridProvider(Grid).DataProvider.Item.Fields;
			string columnName = dict.Where(f => f.Value.Name == key).Select(f => f.Key).FirstOrDefault();
			if (!Values.ContainsKey(key)) Values.Add(key, editableItem.GetDataKeyValue(key));
			if (!GridValues.ContainsKey(columnName))
				GridValues.Add(columnName, editableItem.GetDataKeyValue(key));
			else
				GridValues[columnName] = editableItem.GetDataKeyValue(key);
		}
		return new Tuple<Hashtable, Hashtable>(Values, GridValues);
	}
	
	/// <summary>
	/// Combines FiltroAtual with FiltroCondicional: an existing "A" with "(B)" gives "(A) AND
	/// ((B))", and an empty FiltroAtual simply takes FiltroCondicional. On any exception the filter
	/// becomes 1 = 2, which matches no rows, so the grid shows empty.
	/// </summary>
	private void InitializeGridData(RadGrid Grid) {
		string GridId = Grid.ID; 
		switch (GridId) {
            case "Grid1":
              try{
                    if (GetGridProvider(Grid).DataProvider.FiltroAtual != null && GetGridProvider(Grid).DataProvider.FiltroAtual.Trim().Length > 0)
                            GetGridProvider(Grid).DataProvider.FiltroAtual = "(" + GetGridProvider (Grid).DataProvider.FiltroAtual + ")" + (FiltroCondicional() == "" ? "" : " AND (" + FiltroCondicional() + ")");
                    else
                            GetGridProvider (Grid).DataProvider.FiltroAtual =  FiltroCondicional();
                 } catch {
                   GetGridProvider(Grid).DataProvider.FiltroAtual = "1 = 2";
                 }

                 break;
		}
    }
	
	/// <summary>
	/// Only Grid1 has a provider; any other grid gets null, and callers dereference the result
	/// directly.
	/// </summary>
	public override GeneralGridProvider GetGridProvider(RadGrid Grid){
		string GridId = Grid.ID; 
		switch (GridId) {
			case "Grid1":
				return this.PageProvider.tb_autuacao_Grid_Grid1Provider;
		}
		return null;
	}
	

	#endregion
	
	
	#endregion
	
	#endregion

	/// <summary>
	/// Builds "(ESTABELECIMENTO LIKE %text% and DATA &gt;= start and DATA &lt;= end)" from
	/// whichever parts are set. The first part present opens the parenthesis and the end closes it.
	/// With only dp2Field set, the result is "(DATA &lt;= end)"; with nothing set, it is empty.
	/// </summary>
	public string FiltroCondicional() {
		string filtro = "";
		if(!string.IsNullOrEmpty(this.buscaField)){
			filtro = "(" + this.Dao.PoeColAspas("ESTABELECIMENTO") + " LIKE " + this.Dao.ToSql("%" + this.buscaField + "%", FieldType.Char);
		}
		if (this.dp1Field!=null) {
			if (filtro!="") {
				filtro+=" and ";
			}else{ 
				filtro+="(";
			}
				// The date is first formatted through DateField with Dao.DateFormat, and that text
				// is then passed to ToSql as a DateTime value.
				filtro += this.Dao.PoeColAspas("DATA")+ " >= " + this.Dao.ToSql(new DateField("", this.Dao.DateFormat, this.dp1Field).GetFormattedValue(), FieldType.DateTime)+"";
			}
		
		if (this.dp2Field!=null) {
			if (filtro!="") {
				filtro+=" and ";
			}else{ 
				filtro+="(";
			}
				filtro += this.Dao.PoeColAspas("DATA")+ " <= " + this.Dao.ToSql(new DateField("", this.Dao.DateFormat, this.dp2Field).GetFormattedValue(), FieldType.DateTime)+"";
			}
		
		if (filtro!="") {
			filtro+=")";
		}
		return filtro;
		
	}
	
	/// <summary>
	/// Typed view of the request's profile; the cast requires the application's profile to be a
	/// DefaultProfile.
	/// </summary>
	protected System.Web.Profile.DefaultProfile Profile {
		get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
	}
	
	/// <summary>
	/// Typed view of the running application instance, cast to the ASP.global_asax class.
	/// </summary>
	protected ASP.global_asax ApplicationInstance {
		get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
	}
}
}

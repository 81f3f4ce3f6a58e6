/*
 * Lists records of the boletim_ocorrencias table in a paged, sortable, filterable RadGrid,
 * narrowed by a text search and two date pickers, and lets the grid insert, update and delete rows
 * through a grid provider. A click on Button1 rebinds Grid1, which raises Grid_NeedDataSource.
 * That handler first calls InitializeGridData, which joins the provider's FiltroAtual with
 * FiltroCondicional. It then turns each column's filter function into a SQL condition, turns the
 * sort expressions into an ORDER BY, and asks the provider for one page of rows plus the total
 * count. FiltroCondicional reads dp1Field, dp2Field and buscaField, which only InitializeAlias
 * copies from the controls, so InitializeAlias must run in the request before the grid binds. Grid
 * edits go through FillGridValues and the grid provider, and on success the page is shown again
 * from the first record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using Telerik.Web.UI;
using zentatro;
using zentatro.DataProviders;
using COMPONENTS.Data;

namespace zentatro.DataPages
{
/// <summary>
/// Page class on GeneralDataPage: the constant overrides tell the base class which form, table and
/// database it serves, and the other overrides are hooks the base lifecycle calls.
/// </summary>
public class Boletim_Ocorrencias_Filtros : zentatro.DataPages.GeneralDataPage
{
	/// <summary>
	/// Set by CreateProvider; it holds the Grid1 provider and the AliasVariables dictionary that
	/// InitializeAlias rebuilds.
	/// </summary>
	protected Boletim_Ocorrencias_FiltrosPageProvider PageProvider;
	/// <summary>
	/// Lower date bound taken from DatePicker1 in InitializeAlias; null when no date is chosen, and
	/// FiltroCondicional then adds no lower bound.
	/// </summary>
	public DateTime? dp1Field;
	/// <summary>
	/// Upper date bound taken from DatePicker2; null means FiltroCondicional adds no upper bound.
	/// </summary>
	public DateTime? dp2Field;
	protected HtmlHead Head1;
	protected ScriptManager MainScriptManager;
	protected Label labModuleTitle;
	protected HtmlGenericControl Div1;
	protected RadGrid Grid1;
	protected Label labError;
	protected Button Button1;
	protected Button Button2;
	protected Button Button3;
	protected RadDateTimePicker DatePicker1;
	protected RadDateTimePicker DatePicker2;
	protected RadLabel Label1;
	protected RadLabel Label2;
	protected RadLabel Label3;
	protected RadTextBox RadTextBox1;
	protected RadAjaxLoadingPanel ___Form1_AjaxLoading;
	protected RadAjaxPanel MainAjaxPanel;
	protected HtmlForm Form1;

	/// <summary>
	/// Search text from RadTextBox1; when non-empty, FiltroCondicional matches it as a substring of
	/// BAIRRO.
	/// </summary>
	public string buscaField = "";
	/// <summary>
	/// This field and the ones below hold the current item's values as set by InitializeAlias,
	/// which falls back to "", 0 or null whenever a read or parse fails.
	/// </summary>
	public string BOL_NUMEROField = "";
	public string VIATURAField = "";
	public string BAIRROField = "";
	public string CIDADEField = "";
	public string NATUREZA_INICIOField = "";
	public string NATUREZA_FINALField = "";
	public long IDField = 0;
	public long TALAOField = 0;
	public string ATENDENTEField = "";
	public long PRIORIDADEField = 0;
	public string SOLICITANTEField = "";
	public string TELEFONEField = "";
	public string TIPO_LOGRADOUROField = "";
	public string LOGRADOUROField = "";
	public string UFField = "";
	public string CEPField = "";
	public string REFERENCIAField = "";
	 /// <summary>
	 /// Parsed with the current culture in InitializeAlias; stays null when the formatted value
	 /// can't be parsed.
	 /// </summary>
	 public DateTime? DATAField = null;
	 public DateTime? DATA_FIMField = null;
	public string RESUMOField = "";
	public string HISTORICOField = "";
	public string HISTORICO_FINALField = "";
	public long STATUSField = 0;

public override string FormID
{
    get{ return "29306"; }
}


public override string TableName
{
    get{ return "boletim_ocorrencias"; }
}


public override string DatabaseName
{
    get{ return "gcm"; }
}


public override string PageName
{
    get{ return "Boletim_Ocorrencias_Filtros.aspx"; }
}


public override string ProjectID
{
    get{ return "1E7059CF"; }
}


/// <summary>
/// Returned as the string "false", not as a bool.
/// </summary>
public override string TableParameters
{
    get{ return "false"; }
}

/// <summary>
/// False here, so OnInit calls DisableEnableContros(false), and ClearFields takes its browse branch
/// while the page state is Normal.
/// </summary>
public override bool PageInsert
{
    get{ return false; }
}

/// <summary>
/// Evaluated on every read, so the answer follows whatever UpdateValidation returns at that moment.
/// </summary>
public override bool CanEdit
{
    get
    {
        return UpdateValidation();
    }
}

public override bool CanInsert
{
    get
    {
        return InsertValidation();
    }
}

public override bool CanDelete
{
    get
    {
        return DeleteValidation();
    }
}

/// <summary>
/// Viewing is allowed with no check.
/// </summary>
public override bool CanView
{
    get
    {
        return true;
    }
}

public override bool OpenInEditMode
{
    get
    {
        return false;
    }
}



/// <summary>
/// Must run before any member that touches PageProvider, since every provider access goes through
/// this field.
/// </summary>
public override void CreateProvider()
{
    PageProvider = new Boletim_Ocorrencias_FiltrosPageProvider(this);
}

/// <summary>
/// Left empty; DefinePageContent calls it after the masks are applied.
/// </summary>
private void InitializePageContent()
{
    
}

#region GeneralRoutines
/// <summary>
/// Going back to page 0 and clearing DataSource makes Rebind raise Grid_NeedDataSource, so the grid
/// reloads with the current filters from the first page.
/// </summary>
public override void GridRebind()
{
    Grid1.CurrentPageIndex = 0;
    Grid1.DataSource = null;
    Grid1.Rebind();
}
#endregion


#region EventRoutines
/// <summary>
/// AjaxPanel and ErrorLabel are set before base.OnInit so the base class finds them during its own
/// init.
/// </summary>
protected override void OnInit(EventArgs e)
{
    this.AjaxPanel = MainAjaxPanel;
    // Only on postbacks: the script goes out with the AJAX response and calls InitializeClient on
    // the client after a 100 ms delay.
    if (IsPostBack)
        this.AjaxPanel.ResponseScripts.Add("setTimeout(\"" + @"InitializeClient();" + "\",100);");
    this.ErrorLabel = labError;
    if(!PageInsert) DisableEnableContros(false);
    base.OnInit(e);
}
/// <summary>
/// Does nothing; ShowFormulas calls this overload.
/// </summary>
public void FillOrRefreshControls()
{
}

/// <summary>
/// Only Grid1 is matched, and ForceRefresh is not read; any other control passed in is ignored.
/// </summary>
public void FillOrRefreshControls(object Control, bool ForceRefresh)
{
    if(Control==Grid1)
    {
        Grid1.Rebind();
    }
}


/// <summary>
/// The PostBack branch is empty, so the only effect is refreshing the alias variables from the item
/// and the filter controls.
/// </summary>
public override void UpdateItemFromControl(GeneralDataProviderItem Item)
{
    // Control PostBack?
    if (PageState != FormStateEnum.Normal && IsPostBack)
    {
    }
    
    InitializeAlias(Item);
}

/// <summary>
/// In Normal state the provider's item is replaced by the first record of page PageNumber.
/// Validation and error collection then run on that record.
/// </summary>
public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
{
    GeneralDataProviderItem item = PageProvider.GetDataProviderItem(DataProvider);
    if (PageState == FormStateEnum.Normal)
    {
        item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.First);
    }
    if (EnableValidation)
    {
        InitializeAlias(item);

        if (PageState == FormStateEnum.Insert)
        {
            FillAuxiliarTables(); // Valores default de tabelas auxiliares
        }

        // InitializeAlias has already run, so AliasVariables holds this item's values and the
        // current filter inputs when Validate is called.
        PageProvider.Validate(item);
    }
    
    // A null item adds nothing to PageErrors and is returned as null.
    if (item != null)
        PageErrors.Add(item.Errors);

    return item;
}


public override void DefineMask()
{
}

/// <summary>
/// Only the three filter inputs are registered here; the grid's edit controls are set up in
/// Grid1_ItemCreated.
/// </summary>
public override void DefineStartScripts()
{
		Utility.SetControlTabOnEnter(DatePicker1);
		Utility.SetControlTabOnEnter(DatePicker2);
		Utility.SetControlTabOnEnter(RadTextBox1);
}
#endregion

#region ControlRoutines
/// <summary>
/// Empty, so the calls from OnInit, ClearFields and PageEdit change no control.
/// </summary>
public override void DisableEnableContros(bool Action)
{
}

/// <summary>
/// The ShouldClearFields branch is empty. The method only picks disable in browse mode (no insert,
/// Normal state) and enable otherwise, which the empty DisableEnableContros turns into no change.
/// </summary>
public override void ClearFields(bool ShouldClearFields)
{
    if (ShouldClearFields)
    {
    }
    // Desabilita campos BASE

    if(!PageInsert && PageState == FormStateEnum.Normal) // Modo browser
        DisableEnableContros(false);
    else
        DisableEnableContros(true);
}


/// <summary>
/// Clearing both pickers means the next InitializeAlias reads null dates, so FiltroCondicional
/// drops both date bounds.
/// </summary>
public override void ShowInitialValues()
{
		DatePicker1.SelectedDate=null;
		DatePicker2.SelectedDate=null;
}


public override void PageEdit()
{
    DisableEnableContros(true);
    base.PageEdit();
}
#endregion

#region Other

#region ApplicationRoutines


/// <summary>
/// Escapes angle brackets in the three labels so they show as text. For example "a&lt;b" becomes
/// "a&amp;lt;b"; a second call leaves it unchanged because "&amp;lt;" has no "&lt;".
/// </summary>
public override void ShowFormulas()
{
    FillOrRefreshControls();
// Strings de Componentes
		Label1.Text = Label1.Text.Replace("<", "&lt;");
		Label1.Text = Label1.Text.Replace(">", "&gt;");
		Label2.Text = Label2.Text.Replace("<", "&lt;");
		Label2.Text = Label2.Text.Replace(">", "&gt;");
		Label3.Text = Label3.Text.Replace("<", "&lt;");
		Label3.Text = Label3.Text.Replace(">", "&gt;");
}


/// <summary>
/// Masks go on the filter inputs before base.DefinePageContent runs with the item.
/// </summary>
public override void DefinePageContent(GeneralDataProviderItem Item)
{
    ApplyMasks(DatePicker1);
    ApplyMasks(DatePicker2);
    ApplyMasks(RadTextBox1);

    InitializePageContent();

    base.DefinePageContent(Item);
}


/// <summary>
/// A new dictionary on each call lets the Add calls below run without ArgumentException for keys
/// left over from an earlier call.
/// </summary>
public override void InitializeAlias(GeneralDataProviderItem Item)
{
    PageProvider.AliasVariables = new Dictionary<string, object>();
    PageProvider.AliasVariables.Clear();
    
    // DataField Extended Property Values
    try {dp1Field = DatePicker1.SelectedDate.Value;} catch {dp1Field = null;}
    try {dp2Field = DatePicker2.SelectedDate.Value;} catch {dp2Field = null;}
    try {buscaField = RadTextBox1.Text;} catch {buscaField = "";}

    // Item GeneralDataProviderItem Field Variables
    try{BOL_NUMEROField = Item["BOL_NUMERO"].GetFormattedValue();} catch{BOL_NUMEROField = "";}
    try{VIATURAField = Item["VIATURA"].GetFormattedValue();} catch{VIATURAField = "";}
    try{BAIRROField = Item["BAIRRO"].GetFormattedValue();} catch{BAIRROField = "";}
    try{CIDADEField = Item["CIDADE"].GetFormattedValue();} catch{CIDADEField = "";}
    try{NATUREZA_INICIOField = Item["NATUREZA_INICIO"].GetFormattedValue();} catch{NATUREZA_INICIOField = "";}
    try{NATUREZA_FINALField = Item["NATUREZA_FINAL"].GetFormattedValue();} catch{NATUREZA_FINALField = "";}
    // Numeric fields parse the formatted text with the current culture; an empty value throws
    // FormatException and becomes 0.
    try{IDField = long.Parse(Item["ID"].GetFormattedValue(),System.Globalization.CultureInfo.CurrentCulture);} catch{IDField = 0;}
    try{TALAOField = long.Parse(Item["TALAO"].GetFormattedValue(),System.Globalization.CultureInfo.CurrentCulture);} catch{TALAOField = 0;}
    try{ATENDENTEField = Item["ATENDENTE"].GetFormattedValue();} catch{ATENDENTEField = "";}
    try{PRIORIDADEField = long.Parse(Item["PRIORIDADE"].GetFormattedValue(),System.Globalization.CultureInfo.CurrentCulture);} catch{PRIORIDADEField = 0;}
    try{SOLICITANTEField = Item["SOLICITANTE"].GetFormattedValue();} catch{SOLICITANTEField = "";}
    try{TELEFONEField = Item["TELEFONE"].GetFormattedValue();} catch{TELEFONEField = "";}
    try{TIPO_LOGRADOUROField = Item["TIPO_LOGRADOURO"].GetFormattedValue();} catch{TIPO_LOGRADOUROField = "";}
    try{LOGRADOUROField = Item["LOGRADOURO"].GetFormattedValue();} catch{LOGRADOUROField = "";}
    try{UFField = Item["UF"].GetFormattedValue();} catch{UFField = "";}
    try{CEPField = Item["CEP"].GetFormattedValue();} catch{CEPField = "";}
    try{REFERENCIAField = Item["REFERENCIA"].GetFormattedValue();} catch{REFERENCIAField = "";}
    // Dates parse with the current culture; text that fails to parse leaves the field null.
    try{DATAField = DateTime.Parse(Item["DATA"].GetFormattedValue(),System.Globalization.CultureInfo.CurrentCulture);} catch{DATAField = null;}
    try{DATA_FIMField = DateTime.Parse(Item["DATA_FIM"].GetFormattedValue(),System.Globalization.CultureInfo.CurrentCulture);} catch{DATA_FIMField = null;}
    try{RESUMOField = Item["RESUMO"].GetFormattedValue();} catch{RESUMOField = "";}
    try{HISTORICOField = Item["HISTORICO"].GetFormattedValue();} catch{HISTORICOField = "";}
    try{HISTORICO_FINALField = Item["HISTORICO_FINAL"].GetFormattedValue();} catch{HISTORICO_FINALField = "";}
    try{STATUSField = long.Parse(Item["STATUS"].GetFormattedValue(),System.Globalization.CultureInfo.CurrentCulture);} catch{STATUSField = 0;}
    
    // Each key is the field's own name; the values are copied now, so later changes to the fields
    // don't reach the dictionary until the next call.
    PageProvider.AliasVariables.Add("dp1Field", dp1Field);
    PageProvider.AliasVariables.Add("dp2Field", dp2Field);
    PageProvider.AliasVariables.Add("buscaField", buscaField);
    PageProvider.AliasVariables.Add("BOL_NUMEROField", BOL_NUMEROField);
    PageProvider.AliasVariables.Add("VIATURAField", VIATURAField);
    PageProvider.AliasVariables.Add("BAIRROField", BAIRROField);
    PageProvider.AliasVariables.Add("CIDADEField", CIDADEField);
    PageProvider.AliasVariables.Add("NATUREZA_INICIOField", NATUREZA_INICIOField);
    PageProvider.AliasVariables.Add("NATUREZA_FINALField", NATUREZA_FINALField);
    PageProvider.AliasVariables.Add("IDField", IDField);
    PageProvider.AliasVariables.Add("TALAOField", TALAOField);
    PageProvider.AliasVariables.Add("ATENDENTEField", ATENDENTEField);
    PageProvider.AliasVariables.Add("PRIORIDADEField", PRIORIDADEField);
    PageProvider.AliasVariables.Add("SOLICITANTEField", SOLICITANTEField);
    PageProvider.AliasVariables.Add("TELEFONEField", TELEFONEField);
    PageProvider.AliasVariables.Add("TIPO_LOGRADOUROField", TIPO_LOGRADOUROField);
    PageProvider.AliasVariables.Add("LOGRADOUROField", LOGRADOUROField);
    PageProvider.AliasVariables.Add("UFField", UFField);
    PageProvider.AliasVariables.Add("CEPField", CEPField);
    PageProvider.AliasVariables.Add("REFERENCIAField", REFERENCIAField);
    PageProvider.AliasVariables.Add("DATAField", DATAField);
    PageProvider.AliasVariables.Add("DATA_FIMField", DATA_FIMField);
    PageProvider.AliasVariables.Add("RESUMOField", RESUMOField);
    PageProvider.AliasVariables.Add("HISTORICOField", HISTORICOField);
    PageProvider.AliasVariables.Add("HISTORICO_FINALField", HISTORICO_FINALField);
    PageProvider.AliasVariables.Add("STATUSField", STATUSField);
    // Gives the dictionary's readers a reference to this page as well as its values.
    PageProvider.AliasVariables.Add("BasePage", this);
}


#region Buttons Routines

//Controles das opções do painel de pesquisa
protected void ___Button1_OnClick(object sender, EventArgs e)
{
    // Rebinding Grid1 runs Grid_NeedDataSource with the current alias values. Any exception is
    // added to PageErrors, shown with ShowErrors, and ends the handler.
    bool Success = true;
    try { FillOrRefreshControls(Grid1, true); }
    catch (Exception Err) { Success = false; PageErrors.Add("Error", Err.Message); this.ShowErrors(); return; }
}







/// <summary>
/// Every server command is passed to ExecuteLocalCommandRequest with its arguments unchanged.
/// </summary>
public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
{
    ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
}
#endregion
//Função que irá preparar o registro para atualização
public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId)        
{
    // Only Grid1 is handled; any other GridId returns null.
    GeneralDataProviderItem item = null;


    switch (GridId) //o item foi retirado do provider (PageProvider)
    {
        case "Grid1":
                // The provider's current item is reused when it exists, otherwise a new one is
                // created from the provider.
                item = PageProvider.boletim_ocorrencias_Grid_Grid1Provider.DataProvider.Item == null ? PageProvider.boletim_ocorrencias_Grid_Grid1Provider.GetDataProviderItem() : PageProvider.boletim_ocorrencias_Grid_Grid1Provider.DataProvider.Item;
            // Relation fields are set first, so the grid values copied below win for any field
            // both touch.
            PageProvider.boletim_ocorrencias_Grid_Grid1Provider.RaiseSetRelationFields(PageProvider.boletim_ocorrencias_Grid_Grid1Provider, item);
            // Only these fifteen columns come from GridData. NATUREZA_FINAL, PRIORIDADE,
            // SOLICITANTE, REFERENCIA, RESUMO, HISTORICO, HISTORICO_FINAL and STATUS keep whatever
            // the item already held.
            item.SetFieldValue(item["ID"], PageProvider.boletim_ocorrencias_Grid_Grid1Provider.GridData["ID"]);
            item.SetFieldValue(item["BOL_NUMERO"], PageProvider.boletim_ocorrencias_Grid_Grid1Provider.GridData["BOL_NUMERO"]);
            item.SetFieldValue(item["TALAO"], PageProvider.boletim_ocorrencias_Grid_Grid1Provider.GridData["TALAO"]);
            item.SetFieldValue(item["VIATURA"], PageProvider.boletim_ocorrencias_Grid_Grid1Provider.GridData["VIATURA"]);
            item.SetFieldValue(item["BAIRRO"], PageProvider.boletim_ocorrencias_Grid_Grid1Provider.GridData["BAIRRO"]);
            item.SetFieldValue(item["CIDADE"], PageProvider.boletim_ocorrencias_Grid_Grid1Provider.GridData["CIDADE"]);
            item.SetFieldValue(item["NATUREZA_INICIO"], PageProvider.boletim_ocorrencias_Grid_Grid1Provider.GridData["NATUREZA_INICIO"]);
            item.SetFieldValue(item["ATENDENTE"], PageProvider.boletim_ocorrencias_Grid_Grid1Provider.GridData["ATENDENTE"]);
            item.SetFieldValue(item["TELEFONE"], PageProvider.boletim_ocorrencias_Grid_Grid1Provider.GridData["TELEFONE"]);
            item.SetFieldValue(item["TIPO_LOGRADOURO"], PageProvider.boletim_ocorrencias_Grid_Grid1Provider.GridData["TIPO_LOGRADOURO"]);
            item.SetFieldValue(item["LOGRADOURO"], PageProvider.boletim_ocorrencias_Grid_Grid1Provider.GridData["LOGRADOURO"]);
            item.SetFieldValue(item["UF"], PageProvider.boletim_ocorrencias_Grid_Grid1Provider.GridData["UF"]);
            item.SetFieldValue(item["CEP"], PageProvider.boletim_ocorrencias_Grid_Grid1Provider.GridData["CEP"]);
            item.SetFieldValue(item["DATA"], PageProvider.boletim_ocorrencias_Grid_Grid1Provider.GridData["DATA"]);
            item.SetFieldValue(item["DATA_FIM"], PageProvider.boletim_ocorrencias_Grid_Grid1Provider.GridData["DATA_FIM"]);
            
            // The grid provider's aliases are refreshed from the filled item, so Validate sees its
            // final values.
            PageProvider.boletim_ocorrencias_Grid_Grid1Provider.InitializeAlias(item);
            if (EnableValidation) 
            {
                PageProvider.boletim_ocorrencias_Grid_Grid1Provider.Validate(item);

            }
            break;

    }
    return item;
}


#region Events Methods

//Função que define os atributos (bloqueios para o grid)
public override void setGridPerm()
{

    // Without insert rights the command bar is removed, taking the grid's add-record entry with
    // it.
    if (!PageOperations.AllowInsert)
    {
        this.Grid1.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
    }

    // Column 0 is hidden only when it is an edit column and updates are not allowed.
    if (this.Grid1.Columns[0] is GridEditCommandColumn && !PageOperations.AllowUpdate)
    {
        this.Grid1.Columns[0].Visible = false;
    }

    // The last column is hidden only when it is a button column whose command is Delete and
    // deletes are not allowed; the Count check keeps an empty column list from being indexed.
    if(this.Grid1.Columns.Count != 0 && this.Grid1.Columns[this.Grid1.Columns.Count - 1] is GridButtonColumn
        && (this.Grid1.Columns[this.Grid1.Columns.Count - 1] as GridButtonColumn).CommandName == "Delete"
        && !PageOperations.AllowDelete)
    {
        this.Grid1.Columns[this.Grid1.Columns.Count - 1].Visible = false;
    }
}


/// <summary>
/// Runs for every created item, but only edit-mode editable rows are configured; headers, footers
/// and read-only rows pass through.
/// </summary>
protected void Grid1_ItemCreated(object sender, GridItemEventArgs e)
{

    //Verifica se o item em questão é possível de ser editado (inclui outros itens além de Grid.. como Footer...)
    if (e.Item is GridEditableItem && e.Item.IsInEditMode)
    {
        // The edit column's width toggles: at 20 and visible it becomes 70; any other width, or a
        // hidden column, becomes 20.
        if (this.Grid1.Columns[0].ColumnType == "GridEditCommandColumn" && PageOperations.AllowUpdate)
        {
            if (this.Grid1.Columns[0].HeaderStyle.Width == 20 && this.Grid1.Columns[0].Visible)
            {
                this.Grid1.Columns[0].HeaderStyle.Width = 70; // 70
            }
            else
                this.Grid1.Columns[0].HeaderStyle.Width = 20;
        }


        // Each editor is looked up by column unique name and cast with as, so the grid markup must
        // define these columns with text or date editors or the property access throws.
        GridEditableItem editItem = (GridEditableItem)e.Item;
        TextBox textbox;		

        // Eventos Javascript para campos deste container.
        textbox = (editItem.EditManager.GetColumnEditor("GridColumn7") as GridTextBoxColumnEditor).TextBoxControl;
        textbox.Width = new Unit(91);
        // Each text editor gets width 91, a mask pattern with a length (25 here) and a flag, a
        // blur handler calling the client's OnMaskBlur, and isGrid="true", then ApplyMasks.
        Mask.SetMask(textbox, "9.999.999.999.999.999.999", 25, true);
        textbox.Attributes.Add("onblur", "OnMaskBlur();");
		textbox.Attributes.Add("isGrid", "true");
		ApplyMasks(textbox);

        // The "@!" editors below differ only in length: 14, 10, 72, 60, 10, 30, 15, 10, 100, 10
        // and 9.
        textbox = (editItem.EditManager.GetColumnEditor("GridColumn1") as GridTextBoxColumnEditor).TextBoxControl;
        textbox.Width = new Unit(91);
        Mask.SetMask(textbox, "@!", 14, false);
        textbox.Attributes.Add("onblur", "OnMaskBlur();");
		textbox.Attributes.Add("isGrid", "true");
		ApplyMasks(textbox);

        textbox = (editItem.EditManager.GetColumnEditor("GridColumn8") as GridTextBoxColumnEditor).TextBoxControl;
        textbox.Width = new Unit(91);
        Mask.SetMask(textbox, "9.999.999.999.999.999.999", 25, true);
        textbox.Attributes.Add("onblur", "OnMaskBlur();");
		textbox.Attributes.Add("isGrid", "true");
		ApplyMasks(textbox);

        textbox = (editItem.EditManager.GetColumnEditor("GridColumn2") as GridTextBoxColumnEditor).TextBoxControl;
        textbox.Width = new Unit(91);
        Mask.SetMask(textbox, "@!", 10, false);
        textbox.Attributes.Add("onblur", "OnMaskBlur();");
		textbox.Attributes.Add("isGrid", "true");
		ApplyMasks(textbox);

        textbox = (editItem.EditManager.GetColumnEditor("GridColumn3") as GridTextBoxColumnEditor).TextBoxControl;
        textbox.Width = new Unit(91);
        Mask.SetMask(textbox, "@!", 72, false);
        textbox.Attributes.Add("onblur", "OnMaskBlur();");
		textbox.Attributes.Add("isGrid", "true");
		ApplyMasks(textbox);

        textbox = (editItem.EditManager.GetColumnEditor("GridColumn4") as GridTextBoxColumnEditor).TextBoxControl;
        textbox.Width = new Unit(91);
        Mask.SetMask(textbox, "@!", 60, false);
        textbox.Attributes.Add("onblur", "OnMaskBlur();");
		textbox.Attributes.Add("isGrid", "true");
		ApplyMasks(textbox);

        textbox = (editItem.EditManager.GetColumnEditor("GridColumn5") as GridTextBoxColumnEditor).TextBoxControl;
        textbox.Width = new Unit(91);
        Mask.SetMask(textbox, "@!", 10, false);
        textbox.Attributes.Add("onblur", "OnMaskBlur();");
		textbox.Attributes.Add("isGrid", "true");
		ApplyMasks(textbox);

        textbox = (editItem.EditManager.GetColumnEditor("GridColumn9") as GridTextBoxColumnEditor).TextBoxControl;
        textbox.Width = new Unit(91);
        Mask.SetMask(textbox, "@!", 30, false);
        textbox.Attributes.Add("onblur", "OnMaskBlur();");
		textbox.Attributes.Add("isGrid", "true");
		ApplyMasks(textbox);

        textbox = (editItem.EditManager.GetColumnEditor("GridColumn12") as GridTextBoxColumnEditor).TextBoxControl;
        textbox.Width = new Unit(91);
        Mask.SetMask(textbox, "@!", 15, false);
        textbox.Attributes.Add("onblur", "OnMaskBlur();");
		textbox.Attributes.Add("isGrid", "true");
		ApplyMasks(textbox);

        textbox = (editItem.EditManager.GetColumnEditor("GridColumn13") as GridTextBoxColumnEditor).TextBoxControl;
        textbox.Width = new Unit(91);
        Mask.SetMask(textbox, "@!", 10, false);
        textbox.Attributes.Add("onblur", "OnMaskBlur();");
		textbox.Attributes.Add("isGrid", "true");
		ApplyMasks(textbox);

        textbox = (editItem.EditManager.GetColumnEditor("GridColumn14") as GridTextBoxColumnEditor).TextBoxControl;
        textbox.Width = new Unit(91);
        Mask.SetMask(textbox, "@!", 100, false);
        textbox.Attributes.Add("onblur", "OnMaskBlur();");
		textbox.Attributes.Add("isGrid", "true");
		ApplyMasks(textbox);

        textbox = (editItem.EditManager.GetColumnEditor("GridColumn15") as GridTextBoxColumnEditor).TextBoxControl;
        textbox.Width = new Unit(91);
        Mask.SetMask(textbox, "@!", 10, false);
        textbox.Attributes.Add("onblur", "OnMaskBlur();");
		textbox.Attributes.Add("isGrid", "true");
		ApplyMasks(textbox);

        textbox = (editItem.EditManager.GetColumnEditor("GridColumn16") as GridTextBoxColumnEditor).TextBoxControl;
        textbox.Width = new Unit(91);
        Mask.SetMask(textbox, "@!", 9, false);
        textbox.Attributes.Add("onblur", "OnMaskBlur();");
		textbox.Attributes.Add("isGrid", "true");
		ApplyMasks(textbox);
        RadDatePicker picker;
        
        // Date editors take the same setup on their DateInput; length 8 is the size of "dd/MM/yy",
        // e.g. "05/03/24".
        picker = (editItem.EditManager.GetColumnEditor("GridColumn18") as GridDateTimeColumnEditor).PickerControl; picker.Width = new Unit(91);
        Mask.SetMask(picker.DateInput, "dd/MM/yy", 8, false);
        picker.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
		picker.DateInput.Attributes.Add("isGrid", "true");
		ApplyMasks(picker.DateInput);
        
        picker = (editItem.EditManager.GetColumnEditor("GridColumn19") as GridDateTimeColumnEditor).PickerControl; picker.Width = new Unit(91);
        Mask.SetMask(picker.DateInput, "dd/MM/yy", 8, false);
        picker.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
		picker.DateInput.Attributes.Add("isGrid", "true");
		ApplyMasks(picker.DateInput);
		// Called only after every editor of the edit-mode row is configured.
		GridItemCreatedFinished(sender, e);
		
    }
    
   
}

/// <summary>
/// In the pager row the page-size combo and its label are hidden, so users keep the grid's page
/// size; both controls must exist or the casts throw.
/// </summary>
protected void Grid1_ItemDataBound(object sender, GridItemEventArgs e)
{
    if (e.Item is GridPagerItem)
    {
        GridPagerItem pager = (GridPagerItem)e.Item;
        RadComboBox combo = (RadComboBox)pager.FindControl("PageSizeComboBox");
        combo.Visible = false;

        Label label = (Label)pager.FindControl("ChangePageSizeLabel");
        label.Visible = false;
    }

}

protected void Grid1_ItemCommand(object source, GridCommandEventArgs e)
{
    RadGrid grid = (RadGrid)(source);

    // Starting an insert closes any rows being edited, so only the insert form is open.
    if (e.CommandName == RadGrid.InitInsertCommandName)
    {
        grid.MasterTableView.ClearEditItems();
    }


    if (e.CommandName == RadGrid.EditCommandName)
    {
        // Starting an edit closes the insert form.
        e.Item.OwnerTableView.IsItemInserted = false;
    }
    
    // Click do detail table header
    if (e.CommandName == RadGrid.ExpandCollapseCommandName)
    {
        // Expanding one row collapses every other expanded row in the same table, so at most one
        // detail view is open.
        foreach (GridItem item in e.Item.OwnerTableView.Items)
        {
            if (item.Expanded == true && item != e.Item)
            {
                item.Expanded = false;
            }
        }
    }
    // Esconde paginação na impressão da página
    if (e.CommandName == RadGrid.ExportToWordCommandName || e.CommandName == RadGrid.ExportToPdfCommandName || e.CommandName == RadGrid.ExportToExcelCommandName || e.CommandName == RadGrid.ExportToCsvCommandName)
    {
        // Exports drop paging, so all matching rows are exported instead of the visible page; the
        // file opens in a new window.
        grid.AllowPaging = false;
        grid.ExportSettings.IgnorePaging = true;
        grid.ExportSettings.OpenInNewWindow = true;
    }

    //Redefine o filtro a ser utilizado na tentativa de busca!!!
    if (e.CommandName == RadGrid.FilterCommandName)
    {
        // The argument is a Pair of (filter function name, column unique name). Setting
        // CurrentFilterFunction here lets Grid_NeedDataSource build the SQL condition; an unknown
        // function name makes Enum.Parse throw.
        Pair filterPair = (Pair)e.CommandArgument;
        grid.MasterTableView.Columns.FindByUniqueName(filterPair.Second.ToString()).CurrentFilterFunction = (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), filterPair.First.ToString());
    }

}

/// <summary>
/// Maps a column's .NET type name to the FieldType that Dao.ToSql uses for quoting. For example
/// "Int64" gives Long, "Decimal" gives Number, and "String" or any unlisted name falls to VarChar.
/// </summary>
protected FieldType ReplaceDataType(string dataType)
{
    switch (dataType)
    {
        case "Binary": return FieldType.Binary;
        case "Boolean": return FieldType.Boolean;
        case "DateTime": return FieldType.Date;
        case "Double":
        case "Decimal": return FieldType.Number;
        case "Int32": return FieldType.Integer;
        case "Int64":
        case "Long": return FieldType.Long;
        case "Memo": return FieldType.Memo;
        default:
            return FieldType.VarChar;
    }   
}
//Update para limpar campos selecionados na grid
public override void RefreshOnNavigation()
{
    // Navigating away closes edit and insert forms, so no open row is carried onto another record.
    this.Grid1.MasterTableView.ClearEditItems();
    this.Grid1.MasterTableView.IsItemInserted = false;
}

/// <summary>
/// Removes Between and NotBetween from the filter menu, since Grid_NeedDataSource has no case for
/// them.
/// </summary>
protected void Grid_Init(object sender, EventArgs e)
{
    RadGrid grid = (RadGrid)sender;
    GridFilterMenu menu = grid.FilterMenu;

    for (int i = 0; i < menu.Items.Count; i++)
    {
        if (menu.Items[i].Value == "Between" || menu.Items[i].Value == "NotBetween")
        {
            menu.Items.RemoveAt(i);
            // Stepping back rechecks the item that shifted into index i. For example, with [A,
            // Between, NotBetween], removing index 1 puts NotBetween there, and i returns to 1 on
            // the next pass.
            i = i - 1;
        }
    }
}
/// <summary>
/// Builds the WHERE and ORDER BY for the provider from the grid's state, then loads one page.
/// </summary>
protected void Grid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
{
    int VirtualItemCount = 0;
    string filter = "";



    RadGrid Grid = (RadGrid)source;

    // Must come first: it sets the provider's FiltroAtual from the page inputs before the column
    // filters go into InitialFilter.
    InitializeGridData(Grid);

    //filtros por colunas dos parametros passados pelo GRID do WEBFORM
    foreach (GridColumn column in Grid.MasterTableView.Columns)
    {
        // Each column with a known function adds one condition, joined by AND. For example, BAIRRO
        // with Contains "centro" adds the quoted column, LIKE, and ToSql("%centro%") typed by
        // ReplaceDataType; NoFilter columns match no case and add nothing.
        switch (column.CurrentFilterFunction.ToString())
        {
            case "Contains":
                if (!String.IsNullOrEmpty(filter)) filter = filter + " AND ";
                string FieldContainsName = (column as GridEditableColumn).GetActiveDataField();
                filter = filter + Dao.PoeColAspas(FieldContainsName) + " LIKE " + Dao.ToSql("%" + column.CurrentFilterValue + "%", ReplaceDataType((column as GridEditableColumn).DataType.Name));
                break;
            case "DoesNotContain":
                if (!String.IsNullOrEmpty(filter)) filter = filter + " AND ";
                string FieldDoesNotContainName = (column as GridEditableColumn).GetActiveDataField();
                filter = filter + Dao.PoeColAspas(FieldDoesNotContainName) + " NOT LIKE " + Dao.ToSql("%" + column.CurrentFilterValue + "%", ReplaceDataType((column as GridEditableColumn).DataType.Name));
                break;
            case "StartsWith":
                if (!String.IsNullOrEmpty(filter)) filter = filter + " AND ";
                string FieldStartsWithName = (column as GridEditableColumn).GetActiveDataField();
                filter = filter + Dao.PoeColAspas(FieldStartsWithName) + " LIKE " + Dao.ToSql(column.CurrentFilterValue + "%", ReplaceDataType((column as GridEditableColumn).DataType.Name));
                break;
            case "EndsWith":
                if (!String.IsNullOrEmpty(filter)) filter = filter + " AND ";
                string FieldEndsWithName = (column as GridEditableColumn).GetActiveDataField();
                filter = filter + Dao.PoeColAspas(FieldEndsWithName) + " LIKE " + Dao.ToSql("%" + column.CurrentFilterValue, ReplaceDataType((column as GridEditableColumn).DataType.Name));
                break;
            case "EqualTo":
                if (!String.IsNullOrEmpty(filter)) filter = filter + " AND ";
                string FieldEqualToName = (column as GridEditableColumn).GetActiveDataField();
                filter = filter + Dao.PoeColAspas(FieldEqualToName) + " = " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((column as GridEditableColumn).DataType.Name));
                break;
            case "NotEqualTo":
                if (!String.IsNullOrEmpty(filter)) filter = filter + " AND ";
                string FieldNotEqualToName = (column as GridEditableColumn).GetActiveDataField();
                filter = filter + "Not " + FieldNotEqualToName + " = " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((column as GridEditableColumn).DataType.Name));
                break;
            case "GreaterThan":
                if (!String.IsNullOrEmpty(filter)) filter = filter + " AND ";
                string FieldGreaterThanName = (column as GridEditableColumn).GetActiveDataField();
                filter = filter + FieldGreaterThanName + " > " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((column as GridEditableColumn).DataType.Name));
                break;
            case "LessThan":
                if (!String.IsNullOrEmpty(filter)) filter = filter + " AND ";
                string FieldLessThanName = (column as GridEditableColumn).GetActiveDataField();
                filter = filter + FieldLessThanName + " < " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((column as GridEditableColumn).DataType.Name));
                break;
            case "GreaterThanOrEqualTo":
                if (!String.IsNullOrEmpty(filter)) filter = filter + " AND ";
                string FieldGreaterThanOrEqualToName = (column as GridEditableColumn).GetActiveDataField();
                filter = filter + FieldGreaterThanOrEqualToName + " >= " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((column as GridEditableColumn).DataType.Name));
                break;
            case "LessThanOrEqualTo":
                if (!String.IsNullOrEmpty(filter)) filter = filter + " AND ";
                string FieldLessThanOrEqualToName = (column as GridEditableColumn).GetActiveDataField();
                filter = filter + FieldLessThanOrEqualToName + " <= " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType((column as GridEditableColumn).DataType.Name));
                break;
            // Compares to an empty string only, so under SQL rules rows whose value is NULL don't
            // match; IsNull covers those.
            case "IsEmpty":
                if (!String.IsNullOrEmpty(filter)) filter = filter + " AND ";
                string FieldIsEmptyName = (column as GridEditableColumn).GetActiveDataField();
                filter = filter + FieldIsEmptyName + " = ''";
                break;
            case "NotIsEmpty":
                if (!String.IsNullOrEmpty(filter)) filter = filter + " AND ";
                string FieldNotIsEmptyName = (column as GridEditableColumn).GetActiveDataField();
                filter = filter + FieldNotIsEmptyName + " <> ''";
                break;
            case "IsNull":
                if (!String.IsNullOrEmpty(filter)) filter = filter + " AND ";
                string FieldIsNullName = (column as GridEditableColumn).GetActiveDataField();
                filter = filter + FieldIsNullName + " IS NULL ";
                break;
            case "NotIsNull":
                if (!String.IsNullOrEmpty(filter)) filter = filter + " AND ";
                string FieldNotIsNullName = (column as GridEditableColumn).GetActiveDataField();
                filter = filter + FieldNotIsNullName + " IS NOT NULL ";
                break;
        }
    }

    // With conditions present, the grid's own FilterExpression is cleared and filtering is left to
    // the provider's InitialFilter.
    if (filter != "")
    {
        Grid.MasterTableView.FilterExpression = "";
        GetGridProvider(Grid).DataProvider.InitialFilter = filter;
    }

    //Segunda verificação pra ordenação das colunas
    if (Grid.MasterTableView.SortExpressions.Count > 0)
    {
        // Sort expressions are joined with ", " and the trailing two characters are cut. For
        // example "DATA DESC, BAIRRO ASC, " becomes "DATA DESC, BAIRRO ASC".
        string OrderBy = "";
        foreach (GridSortExpression se in Grid.MasterTableView.SortExpressions)
        {
            OrderBy = OrderBy + GetGridProvider(Grid).DataProvider.Dao.PoeColAspas(se.FieldName) + " " + se.SortOrderAsString() + ", ";
        } 
        GetGridProvider(Grid).DataProvider.OrderBy = OrderBy.Remove(OrderBy.Length - 2);
    }

    //seleção dos itens da página atual (caso seja paging) e informação de quantidade total de itens da página, define a propriedade SELECT do provider
    Grid.DataSource = GetGridProvider(Grid).DataProvider.SelectItems( Grid.CurrentPageIndex, Grid.PageSize, out VirtualItemCount);

    // The provider returns only the requested page, so the total count is what lets the pager work
    // out pages: 53 rows at page size 10 gives 6 pages.
    Grid.VirtualItemCount = VirtualItemCount;
}
//Função usada no UpdateCommand (implementada no drag and drop)
protected void Grid_UpdateCommand(object source, GridCommandEventArgs e)
{
    // The row's values and key values are sent to the provider, with DefineGridInsertValues
    // applied to the full set first.
    GridEditableItem editableItem = ((GridEditableItem)e.Item);
    RadGrid Grid = ((RadGrid)source);

    Tuple<Hashtable, Hashtable> Values = FillGridValues(editableItem, Grid);

    GetGridProvider(Grid).UpdateItem(this, Grid.ID, this.DefineGridInsertValues(Grid.ID, Values.Item1), Values.Item2);

    // On provider errors the command is cancelled, so the row stays in edit mode and the errors
    // reach PageErrors. Otherwise the grid reloads and the page is shown again.
    if (GetGridProvider(Grid).PageErrors != null)
    {
        e.Canceled = true;
        PageErrors.Add(GetGridProvider(Grid).PageErrors);
    }
    else
    {
        Grid.DataSource = null;
        Grid.Rebind();
        this.PageShow(FormPositioningEnum.First, true, false, false);
    }
}
//função usada no InsertCommand para o grid
protected void Grid_InsertCommand(object source, GridCommandEventArgs e)
{
    // Only the extracted editor values are sent, so no key values are added here, unlike the
    // update and delete paths.
    GridEditableItem editableItem = ((GridEditableItem)e.Item);
    RadGrid Grid = ((RadGrid)source);


    Hashtable newValues = new System.Collections.Hashtable();
    e.Item.OwnerTableView.ExtractValuesFromItem(newValues, editableItem);

    GetGridProvider(Grid).InsertItem(this, Grid.ID, this.DefineGridInsertValues(Grid.ID,newValues));

    if (GetGridProvider(Grid).PageErrors != null)
    {
        e.Canceled = true;
        PageErrors.Add(GetGridProvider(Grid).PageErrors);
    }
    else
        this.PageShow(FormPositioningEnum.First, true, false, false);

    
}
//função usada no DeleteCommand do GRID
protected void Grid_DeleteCommand(object source, GridCommandEventArgs e)
{
    // Deletes just this row through DeleteGrid; errors cancel the command so the row stays shown.
    GridEditableItem editableItem = ((GridEditableItem)e.Item);
    RadGrid Grid = ((RadGrid)source);

    DeleteGrid(Grid, false, editableItem);

    if (GetGridProvider(Grid).PageErrors != null)
    {
        e.Canceled = true;
        PageErrors.Add(GetGridProvider(Grid).PageErrors);
    }
    else
        this.PageShow(FormPositioningEnum.First, true, false, false);
}

/// <summary>
/// No page-specific child cleanup; the base class does all of it.
/// </summary>
public override void DeleteChildItens()
{
     base.DeleteChildItens();
}

/// <summary>
/// In single mode the row at SingleItem's index is deleted once and the method returns. In
/// all-items mode the grid restarts at page 0 and deletes row by row, rebinding between rounds.
/// </summary>
public void DeleteGrid(RadGrid Grid, bool DeleteAllItems, GridEditableItem SingleItem)
{
    int ItemIndex = 0;
    //Define o index que será o indicador do item de grid a apagar
    if (!DeleteAllItems)
        ItemIndex = SingleItem.ItemIndex;
    else
    {
        Grid.DataSource = null;
        Grid.CurrentPageIndex = 0;
        Grid.Rebind();   
    }

    // Stopping on any PageErrors keeps the loop from repeating forever when a delete fails and the
    // rows it left behind keep Items.Count above zero.
    while (Grid.Items.Count != 0 && PageErrors.Count == 0)
    {
        for (int i = ItemIndex; Grid.MasterTableView.Items.Count > i; i++)
        {
            Tuple<Hashtable, Hashtable> Values = this.FillGridValues(Grid.MasterTableView.Items[i], Grid);

            GetGridProvider(Grid).DeleteItem(this, Grid.ID, Values.Item1, Values.Item2);

            if (GetGridProvider(Grid).PageErrors != null)
                PageErrors.Add(GetGridProvider(Grid).PageErrors);

            if (!DeleteAllItems)
                break;
        }
        // Clearing DataSource makes the next Rebind reload. In single mode, deleting the last row
        // of page 3 moves to page 2, so an empty page isn't shown; the count of 1 is read before
        // the rebind, while the deleted row is still in Items.
        Grid.DataSource = null;

        if (DeleteAllItems)
            Grid.CurrentPageIndex = 0;

        //verificação de estouro de página
        if (!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0)
            Grid.CurrentPageIndex = Grid.CurrentPageIndex - 1;

        Grid.Rebind();

        //Não faz loop caso seja delete de um item unico do grid
        if (!DeleteAllItems)
            return;
    }
}

/*Retorna uma relação de valores para a alteração (front office). O Item 1 contém a relação das TODOS os campos (incluindo PK's) e o item 2,
 * contém as PK's (independentemente se o campo é PK ou não). Essas relações de valores (Hashtable) em pares (chave, e valor).*/
private Tuple<Hashtable, Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid)
{
    // Values holds the row's values under the grid's data field names. GridValues is a shallow
    // copy whose key columns are re-keyed under the provider's field key, found by matching the
    // field's Name.
    Hashtable Values = new Hashtable();
    editableItem.OwnerTableView.ExtractValuesFromItem(Values, editableItem);
    // A separate table, so adding or overwriting keys in GridValues leaves Values unchanged.
    Hashtable GridValues = (Values.Clone() as Hashtable);

    foreach (string key in Grid.MasterTableView.DataKeyNames)
    {
        
        // Every DataKeyName must match a field's Name; otherwise columnName is null, and
        // ContainsKey or Add below throws ArgumentNullException.
        string columnName = GetGridProvider(Grid).DataProvider.Item.Fields
            .Where(f => f.Value.Name == key)
            .Select(f => f.Key)
            .FirstOrDefault();

        /*Sendo uma coluna do tipo DataKeyNames (Chave Primária), caso não esteja na Tabela de valores Hashtable -> Values/GridValues, adiciona o valor
         * atual do repetidor de itens (editableItem/GridEditableItem)*/
        if (!Values.ContainsKey(key))
            Values.Add(key, editableItem.GetDataKeyValue(key));

        // A key column the editors didn't return is added; one they did return is overwritten with
        // the row's data key value.
        if (!GridValues.ContainsKey(columnName))
        {
            GridValues.Add(columnName, editableItem.GetDataKeyValue(key));
        }
        else
        {
            GridValues[columnName] = editableItem.GetDataKeyValue(key);
        }
    }

    return new Tuple<Hashtable, Hashtable>(Values, GridValues);
}

/// <summary>
/// For Grid1 an existing FiltroAtual is parenthesised and ANDed with FiltroCondicional. For example
/// "A" with "(B)" gives "(A) AND ((B))"; an empty FiltroAtual takes FiltroCondicional alone.
/// </summary>
private void InitializeGridData(RadGrid Grid)
{
    string GridId = Grid.ID;
    switch (GridId)
    {

        case "Grid1":
            // Any exception sets the filter to "1 = 2", which no row satisfies, so the grid shows
            // nothing.
            try {if (GetGridProvider(Grid).DataProvider.FiltroAtual != null && GetGridProvider(Grid).DataProvider.FiltroAtual.Trim().Length > 0)
                                        GetGridProvider(Grid).DataProvider.FiltroAtual = "(" + GetGridProvider(Grid).DataProvider.FiltroAtual + ")" + (FiltroCondicional() == "" ? "" : " AND (" + FiltroCondicional() + ")");
                                    else
                                        GetGridProvider(Grid).DataProvider.FiltroAtual = FiltroCondicional();
                                    }
            catch {GetGridProvider(Grid).DataProvider.FiltroAtual = "1 = 2";}
          
        break;
}
}

/// <summary>
/// Only Grid1 has a provider; any other grid ID returns null, and callers that dereference the
/// result would throw.
/// </summary>
public override GeneralGridProvider GetGridProvider(RadGrid Grid)
{

            string GridId = Grid.ID;
            switch (GridId)
            {


                case "Grid1":
                    return PageProvider.boletim_ocorrencias_Grid_Grid1Provider;

}
    return null;
}
#endregion

/// <summary>
/// Builds one parenthesised group from the page inputs. The first present condition opens it, later
/// ones join with "and", and it closes at the end. For example, search "Centro" with only dp1Field
/// set gives "(BAIRRO LIKE '%Centro%' and BOL_DATA &gt;= date)", with column names quoted by Dao;
/// no inputs give "".
/// </summary>
public string FiltroCondicional()
{
    string strFilter = "";

    if (!string.IsNullOrEmpty(buscaField))
    {
        strFilter = "(" + Dao.PoeColAspas("BAIRRO") + " LIKE " + Dao.ToSql("%" + buscaField + "%", FieldType.VarChar);
    }

    if (dp1Field.HasValue )
    {
        if (strFilter != "")
        {
            strFilter += " and ";
        }
        else
        {
            strFilter += "(";
        }

        // The date is formatted by a DateField in Dao.DateFormat, then written as a Date literal
        // by ToSql; the bound is inclusive.
        strFilter += Dao.PoeColAspas("BOL_DATA") + " >= " + Dao.ToSql((new DateField("", Dao.DateFormat, dp1Field)).GetFormattedValue(),FieldType.Date);
    }

    if (dp2Field.HasValue )
    {
        if (strFilter != "")
        {
            strFilter += " and ";
        }
        else
        {
            strFilter += "(";
        }

        // Inclusive upper bound; with both dates set, rows between them match.
        strFilter += Dao.PoeColAspas("BOL_DATA") + " <= " + Dao.ToSql((new DateField("", Dao.DateFormat, dp2Field)).GetFormattedValue(),FieldType.Date);
    }

    // Closes the parenthesis that the first condition opened; an empty filter stays "" so
    // InitializeGridData adds nothing.
    if (strFilter != "")
    {
        strFilter += ")";
    }


    return strFilter;


}
#endregion
#endregion
}
}

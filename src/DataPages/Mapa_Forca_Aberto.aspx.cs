#define INJECTMASK
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using COMPONENTS;
using Telerik.Reporting;
using zentatro.DataProviders;
using COMPONENTS.Data;
using Telerik.Web.UI;
using zentatro;

namespace zentatro.DataPages
{
    public class Mapa_Forca_Aberto : zentatro.DataPages.GeneralDataPage, System.Web.SessionState.IRequiresSessionState
    {
		
#region HtmlControls
        
        protected zentatro.DataProviders.Mapa_Forca_AbertoPageProvider PageProvider;            
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        
        protected System.Web.UI.ScriptManager MainScriptManager;
        
        protected System.Web.UI.WebControls.Label labModuleTitle;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        
        protected Telerik.Web.UI.RadGrid Grid1;
        
        protected System.Web.UI.WebControls.Label labError;
        
        protected System.Web.UI.WebControls.Button Button1;
        
        protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
        
        protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

	
#region Session Info
        
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

#endregion

#region Properties
        
    public override string FormID {
        get {
            return "28625";
        }
    }
        
    public override string TableName {
        get {
            return "mapa_forca_aberto";
        }
    }
        
    public override string DatabaseName {
        get {
            return "gcm";
        }
    }
        
    public override string PageName {
        get {
            return "Mapa_Forca_Aberto.aspx";
        }
    }
        
    public override string ProjectID {
        get {
            return "1E7059CF";
        }
    }
        
    public override string TableParameters {
        get {
            return "false";
        }
    }
              
    public override bool PageInsert {
        get {
            return false;
        }
    }
        
    public override bool CanEdit {
        get {
            return this.UpdateValidation();
        }
    }
        
    public override bool CanInsert {
        get {
            return this.InsertValidation();
        }
    }
        
    public override bool CanDelete {
        get {
            return this.DeleteValidation();
        }
    }
        
    public override bool CanView {
        get {
            return true;
        }
    }
        
    public override bool OpenInEditMode {
        get {
            return false;
        }
    }

#endregion
            
#region "Constructor Function"

    
#region "public long ID_MAPAField"

    public long ID_MAPAField = 0;

#endregion
        

    
#region "public long STATUSField"

    public long STATUSField = 0;

#endregion
        

    
#region "public Nullable<System.DateTime> DATAField"

    public DateTime? DATAField = null;

#endregion
        

    
#region "public long HORARIO_PLANTAOField"

    public long HORARIO_PLANTAOField = 0;

#endregion
        

    
#region "public string RADIO_OPERADORField"

    public string RADIO_OPERADORField = "";

#endregion
        

    
#region "public string EQUIPEField"

    public string EQUIPEField = "";

#endregion
        

    
#region "public long INTERESSADOField"

    public long INTERESSADOField = 0;

#endregion
        

    
#region "public string RELATORIO_INICIOField"

    public string RELATORIO_INICIOField = "";

#endregion
        

    
#region "public string RELATORIO_FIMField"

    public string RELATORIO_FIMField = "";

#endregion
        

    
#region "public string PLANTAOField"

    public string PLANTAOField = "";

#endregion
        
    public Mapa_Forca_Aberto() : 
            base() {
    }

#endregion

#region "DataPage Main Functions"
    
    public override void CreateProvider() {
        this.PageProvider = new zentatro.DataProviders.Mapa_Forca_AbertoPageProvider(this);


    }
        

    private void InitializePageContent() {
        
    }

    public override void GridRebind() {
        this.Grid1.CurrentPageIndex = 0;
        this.Grid1.DataSource = null;
        this.Grid1.Rebind();
    }


    protected override void OnInit(EventArgs e) {
        this.AjaxPanel = this.MainAjaxPanel;
        if (this.IsPostBack) {
            this.AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
        }

        this.ErrorLabel = this.labError;
        if (!this.PageInsert) this.DisableEnableContros(false);

        base.OnInit(e);
    }
    
    public override void UpdateItemFromControl(GeneralDataProviderItem Item) {
        if (this.PageState != FormStateEnum.Normal && this.IsPostBack) {
        }
        
        this.InitializeAlias(Item);
    }

    public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation) {
        GeneralDataProviderItem item = this.PageProvider.GetDataProviderItem(this.DataProvider);
        if( this.PageState != FormStateEnum.Normal ) {
        } else {
            item = this.PageProvider.MainProvider.DataProvider.SelectItem(this.PageNumber, FormPositioningEnum.CurrentRecord);
        }
        
        if( EnableValidation ) {
            this.InitializeAlias(item);
            if (this.PageState == FormStateEnum.Insert) {
                this.FillAuxiliarTables();
            }
            PageProvider.Validate(item);
        }

		if (item != null) PageErrors.Add(item.Errors);

        return item;
    }

    public override void DefineMask() {
        

    }

    public override void DefineStartScripts() {
        
    }

    public override void DisableEnableContros(bool Action) {
        

    }

    public override void ClearFields(bool ShouldClearFields) {
        if( ShouldClearFields ) {
        }

        if (!this.PageInsert && this.PageState == FormStateEnum.Normal) this.DisableEnableContros(false);
        else this.DisableEnableContros(true);
    }

    public override void ShowInitialValues() {
        

    }
    
    public override void PageEdit() {
        this.DisableEnableContros(true);

        base.PageEdit();
    }

    public override void ShowFormulas() {
        
    }
    
    public override void DefinePageContent(GeneralDataProviderItem Item) {
        this.InitializePageContent();

        base.DefinePageContent(Item);
    }

    public override void InitializeAlias(GeneralDataProviderItem Item) {
        this.PageProvider.AliasVariables = new Dictionary<string, object>();
        this.PageProvider.AliasVariables.Clear();
        try {
            this.ID_MAPAField = Int64.Parse(Item["ID_MAPA"].GetFormattedValue(), CultureInfo.CurrentCulture);
        } catch(System.Exception) {
            this.ID_MAPAField = 0;
        }
        try {
            this.STATUSField = Int64.Parse(Item["STATUS"].GetFormattedValue(), CultureInfo.CurrentCulture);
        } catch(System.Exception) {
            this.STATUSField = 0;
        }
        try {
            this.DATAField = System.DateTime.Parse(Item["DATA"].GetFormattedValue(), CultureInfo.CurrentCulture);
        } catch(System.Exception) {
            this.DATAField = null;
        }
        try {
            this.HORARIO_PLANTAOField = Int64.Parse(Item["HORARIO_PLANTAO"].GetFormattedValue(), CultureInfo.CurrentCulture);
        } catch(System.Exception) {
            this.HORARIO_PLANTAOField = 0;
        }
        try {
            this.RADIO_OPERADORField = Item["RADIO_OPERADOR"].GetFormattedValue();
        } catch(System.Exception) {
            this.RADIO_OPERADORField = "";
        }
        try {
            this.EQUIPEField = Item["EQUIPE"].GetFormattedValue();
        } catch(System.Exception) {
            this.EQUIPEField = "";
        }
        try {
            this.INTERESSADOField = Int64.Parse(Item["INTERESSADO"].GetFormattedValue(), CultureInfo.CurrentCulture);
        } catch(System.Exception) {
            this.INTERESSADOField = 0;
        }
        try {
            this.RELATORIO_INICIOField = Item["RELATORIO_INICIO"].GetFormattedValue();
        } catch(System.Exception) {
            this.RELATORIO_INICIOField = "";
        }
        try {
            this.RELATORIO_FIMField = Item["RELATORIO_FIM"].GetFormattedValue();
        } catch(System.Exception) {
            this.RELATORIO_FIMField = "";
        }
        try {
            this.PLANTAOField = Item["PLANTAO"].GetFormattedValue();
        } catch(System.Exception) {
            this.PLANTAOField = "";
        }

        this.PageProvider.AliasVariables.Add("ID_MAPAField", this.ID_MAPAField);
        this.PageProvider.AliasVariables.Add("STATUSField", this.STATUSField);
        this.PageProvider.AliasVariables.Add("DATAField", this.DATAField);
        this.PageProvider.AliasVariables.Add("HORARIO_PLANTAOField", this.HORARIO_PLANTAOField);
        this.PageProvider.AliasVariables.Add("RADIO_OPERADORField", this.RADIO_OPERADORField);
        this.PageProvider.AliasVariables.Add("EQUIPEField", this.EQUIPEField);
        this.PageProvider.AliasVariables.Add("INTERESSADOField", this.INTERESSADOField);
        this.PageProvider.AliasVariables.Add("RELATORIO_INICIOField", this.RELATORIO_INICIOField);
        this.PageProvider.AliasVariables.Add("RELATORIO_FIMField", this.RELATORIO_FIMField);
        this.PageProvider.AliasVariables.Add("PLANTAOField", this.PLANTAOField);
        this.PageProvider.AliasVariables.Add("BasePage", this); }

    protected void ___Button1_OnClick(object sender, System.EventArgs e) {
        bool returnValue = true;

        try {
            try {
                this.PageNavigate(new string[] {
                        "Mapa_Forca.aspx?ParamMAPA="});
            } catch (System.Exception) {
                throw;
            }
        } catch (System.Exception exc) {
            returnValue = false;
            PageErrors.Add("Error", exc.Message);
            this.ShowErrors();
        }
    }

#endregion

#region "Commands"
    
    public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters) {
        this.ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
    }
    



#endregion

#region "Grids"
    
    public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId) {
        GeneralDataProviderItem item = null;
        switch(GridId) {
            case "Grid1":
                // Caso o item nao esteja configurado, é criado um novo item.
                item = ((this.PageProvider.Mapa_Forca_Aberto_GridProvider.DataProvider.Item == null) ? this.PageProvider.Mapa_Forca_Aberto_GridProvider.GetDataProviderItem() : this.PageProvider.Mapa_Forca_Aberto_GridProvider.DataProvider.Item);
                this.PageProvider.Mapa_Forca_Aberto_GridProvider.RaiseSetRelationFields(this.PageProvider.Mapa_Forca_Aberto_GridProvider, item);
                item.SetFieldValue(item["ID_MAPA"], this.PageProvider.Mapa_Forca_Aberto_GridProvider.GridData["ID_MAPA"]);
                item.SetFieldValue(item["STATUS"], this.PageProvider.Mapa_Forca_Aberto_GridProvider.GridData["STATUS"]);
                item.SetFieldValue(item["DATA"], this.PageProvider.Mapa_Forca_Aberto_GridProvider.GridData["DATA"]);
                item.SetFieldValue(item["HORARIO_PLANTAO"], this.PageProvider.Mapa_Forca_Aberto_GridProvider.GridData["HORARIO_PLANTAO"]);
                item.SetFieldValue(item["RADIO_OPERADOR"], this.PageProvider.Mapa_Forca_Aberto_GridProvider.GridData["RADIO_OPERADOR"]);
                item.SetFieldValue(item["EQUIPE"], this.PageProvider.Mapa_Forca_Aberto_GridProvider.GridData["EQUIPE"]);
                item.SetFieldValue(item["INTERESSADO"], this.PageProvider.Mapa_Forca_Aberto_GridProvider.GridData["INTERESSADO"]);
                item.SetFieldValue(item["RELATORIO_INICIO"], this.PageProvider.Mapa_Forca_Aberto_GridProvider.GridData["RELATORIO_INICIO"]);
                item.SetFieldValue(item["RELATORIO_FIM"], this.PageProvider.Mapa_Forca_Aberto_GridProvider.GridData["RELATORIO_FIM"]);
                item.SetFieldValue(item["PLANTAO"], this.PageProvider.Mapa_Forca_Aberto_GridProvider.GridData["PLANTAO"]);
                this.PageProvider.Mapa_Forca_Aberto_GridProvider.InitializeAlias(item);
                if (EnableValidation) {
                    this.PageProvider.Mapa_Forca_Aberto_GridProvider.Validate(item);
                }
                break;
        }

        return item;
    }

    public override void setGridPerm() {

        if (!this.PageOperations.AllowInsert) {
            this.Grid1.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;
        }

        if (this.Grid1.Columns[0] is GridEditCommandColumn && !this.PageOperations.AllowUpdate) {
            this.Grid1.Columns[0].Visible = false;
        }

        // Delete Column should not accounted as last column.
        if (this.Grid1.Columns.Count > 0 && this.Grid1.Columns[this.Grid1.Columns.Count - 1] is GridButtonColumn && (this.Grid1.Columns[this.Grid1.Columns.Count - 1] as GridButtonColumn).CommandName == "Delete" && !this.PageOperations.AllowDelete) {
            this.Grid1.Columns[this.Grid1.Columns.Count - 1].Visible = false;
        }
    }

    protected void Grid1_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e) {
        if (e.Item is GridEditableItem && e.Item.IsInEditMode) {
            if (this.Grid1.Columns[0].ColumnType == "GridEditCommandColumn" && PageOperations.AllowUpdate) {
                if (this.Grid1.Columns[0].HeaderStyle.Width == Unit.Pixel(20) && this.Grid1.Columns[0].Visible) {
                    this.Grid1.Columns[0].HeaderStyle.Width = Unit.Pixel(70);
                } else {
                     this.Grid1.Columns[0].HeaderStyle.Width = Unit.Pixel(20); 
                }
            }
            GridEditableItem item = (GridEditableItem)e.Item;
            WebControl control;
            control = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn1")).TextBoxControl;
            control.Width = Unit.Pixel(78);
#if INJECTMASK
            Mask.SetMask(control, "9999999999", 10, true);
            control.Attributes.Add("onblur", "OnMaskBlur();");
            control.Attributes.Add("isGrid", "true");

            this.ApplyMasks(control);
#endif
            control = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn2")).TextBoxControl;
            control.Width = Unit.Pixel(78);
#if INJECTMASK
            Mask.SetMask(control, "9999999999", 10, true);
            control.Attributes.Add("onblur", "OnMaskBlur();");
            control.Attributes.Add("isGrid", "true");

            this.ApplyMasks(control);
#endif
            RadDatePicker datepicker = ((GridDateTimeColumnEditor)item.EditManager.GetColumnEditor("GridColumn3")).PickerControl;
            datepicker.Width = Unit.Pixel(78);
#if INJECTMASK
            Mask.SetMask(datepicker.DateInput, "dd/MM/yyyy", 10, false);
            datepicker.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
            datepicker.DateInput.Attributes.Add("isGrid", "true");
            this.ApplyMasks(datepicker.DateInput);
#endif
            control = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn4")).TextBoxControl;
            control.Width = Unit.Pixel(78);
#if INJECTMASK
            Mask.SetMask(control, "9.999.999.999.999.999.999", 25, true);
            control.Attributes.Add("onblur", "OnMaskBlur();");
            control.Attributes.Add("isGrid", "true");

            this.ApplyMasks(control);
#endif
            control = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn5")).TextBoxControl;
            control.Width = Unit.Pixel(78);
#if INJECTMASK
            Mask.SetMask(control, "@!", 30, false);
            control.Attributes.Add("onblur", "OnMaskBlur();");
            control.Attributes.Add("isGrid", "true");

            this.ApplyMasks(control);
#endif
            control = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn6")).TextBoxControl;
            control.Width = Unit.Pixel(78);
#if INJECTMASK
            Mask.SetMask(control, "@!", 20, false);
            control.Attributes.Add("onblur", "OnMaskBlur();");
            control.Attributes.Add("isGrid", "true");

            this.ApplyMasks(control);
#endif
            control = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn7")).TextBoxControl;
            control.Width = Unit.Pixel(78);
#if INJECTMASK
            Mask.SetMask(control, "99999999999999999999", 20, true);
            control.Attributes.Add("onblur", "OnMaskBlur();");
            control.Attributes.Add("isGrid", "true");

            this.ApplyMasks(control);
#endif
            control = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn8")).TextBoxControl;
            control.Width = Unit.Pixel(78);
            control = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn9")).TextBoxControl;
            control.Width = Unit.Pixel(78);
            control = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn10")).TextBoxControl;
            control.Width = Unit.Pixel(78);
#if INJECTMASK
            Mask.SetMask(control, "@!", 20, false);
            control.Attributes.Add("onblur", "OnMaskBlur();");
            control.Attributes.Add("isGrid", "true");

            this.ApplyMasks(control);
#endif
            GridItemCreatedFinished(sender, e);
        }
    }

    protected void Grid1_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e) {

        if (e.Item is GridPagerItem) {
            GridPagerItem item = (GridPagerItem)e.Item;
            // Hide RadComboBox and Label controls.
            RadComboBox comboBox = ((RadComboBox)(item.FindControl("PageSizeComboBox")));
            comboBox.Visible = false;
            Label label = ((Label)(item.FindControl("ChangePageSizeLabel")));
            label.Visible = false;
        }
    }

    protected void Grid1_ItemCommand(object source, Telerik.Web.UI.GridCommandEventArgs e) {
        Telerik.Web.UI.RadGrid Grid = (Telerik.Web.UI.RadGrid)source;
        if (e.CommandName == "InitInsert") {
            Grid.MasterTableView.ClearEditItems();
        }

        if (e.CommandName == "Edit") {
            e.Item.OwnerTableView.IsItemInserted = false;
        }
        // Collapse expanded items on expand button click
        if (e.CommandName == Telerik.Web.UI.RadGrid.ExpandCollapseCommandName) {
            foreach (GridItem item in e.Item.OwnerTableView.Items) {
                if (item.Expanded && item != e.Item) {
                    item.Expanded = false;
                }

            }

        }
        if (e.CommandName == Telerik.Web.UI.RadGrid.ExportToWordCommandName || e.CommandName == Telerik.Web.UI.RadGrid.ExportToPdfCommandName || e.CommandName == Telerik.Web.UI.RadGrid.ExportToExcelCommandName || e.CommandName == Telerik.Web.UI.RadGrid.ExportToCsvCommandName) {
            Grid.AllowPaging = false;
            Grid.ExportSettings.IgnorePaging = true;
            Grid.ExportSettings.OpenInNewWindow = true;
        }

        if (e.Item is GridDataItem && !(e.Item is GridDataInsertItem) && (e.CommandName != "Cancel" && e.CommandName != "Update" && e.CommandName != "Insert")) {
            GeneralGridProvider gridProvider = this.GetGridProvider(Grid);
            Hashtable data = new Hashtable();
            GridDataItem item = (GridDataItem)e.Item;
            if (e.CommandArgument != null && e.CommandArgument.ToString() != "" ) {
                int rowIndex = 0;
                if (int.TryParse(e.CommandArgument.ToString(), out rowIndex)) item = e.Item.OwnerTableView.Items[rowIndex];
            }
            item.ExtractValues(data);
            string filtroAux = ""; 
            Dictionary<string, FieldBase> fieldsCollection = gridProvider.DataProvider.CreateItemFields();
           
            foreach (string key in item.OwnerTableView.DataKeyNames) {
                if (gridProvider.DataProvider.Item.GetFieldAliasByFieldName(key) != "") data[gridProvider.DataProvider.Item.GetFieldAliasByFieldName(key)] = item.GetDataKeyValue(key);
                else data[key] = item.GetDataKeyValue(key);

                FieldBase fld = gridProvider.DataProvider.GetFieldByName(fieldsCollection, key);
                FieldType fldType = (fld != null) ? fld.FieldType : FieldType.Char;

                if (gridProvider.DataProvider.Item.GetFieldAliasByFieldName(key) != "") filtroAux += String.Format("[{0}] = {1} AND ", key, this.Dao.ToSql(data[gridProvider.DataProvider.Item.GetFieldAliasByFieldName(key)].ToString(), fldType));
                else filtroAux += String.Format("[{0}] = {1} AND ", key, this.Dao.ToSql(data[key].ToString(), fldType));
            }

            if (filtroAux.Length > 0) {
                if (String.IsNullOrEmpty(gridProvider.DataProvider.FiltroAtual)) gridProvider.DataProvider.FiltroAtual = filtroAux.Substring(0, filtroAux.Length - 5);
                else gridProvider.DataProvider.FiltroAtual = String.Format("({0}) AND {1}", gridProvider.DataProvider.FiltroAtual, filtroAux.Substring(0, filtroAux.Length - 5));
            }

            gridProvider.SelectItem(this, Grid.ID, data);
            switch (e.CommandName) {
                case ("GridColumn11"): // Gerar Mapa de Força
                    bool returnValue = true;
                    try {
                        try {
                            string[] parameters = { ("Mapa_Forca.aspx?ParamMAPA=" + Convert.ToInt32(gridProvider.DataProvider.Item["ID_MAPA"].GetValue()).ToString()) };
                            this.PageNavigate(parameters);
                        } catch(System.Exception) {
                            throw;
                        }
                    } catch(System.Exception exc) {
                        returnValue = false;
                        PageErrors.Add("Error", exc.Message);
                        this.ShowErrors();
                    }
                    break;
            }
        }
    }
    
    public override void RefreshOnNavigation() {
        this.Grid1.MasterTableView.ClearEditItems();
        this.Grid1.MasterTableView.IsItemInserted = false;
    }

    protected void Grid_Init(object sender, EventArgs e) {
        Telerik.Web.UI.RadGrid Grid = (Telerik.Web.UI.RadGrid)sender;
        Telerik.Web.UI.GridFilterMenu menu = Grid.FilterMenu;
        int i = 0;
        while (i < menu.Items.Count) {
            if (menu.Items[i].Value == "Between" || menu.Items[i].Value == "NotBetween") {
                menu.Items.RemoveAt(i);
            } else {
                i++;
            }
        }
    }

    protected void Grid_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e) {
        int virtualItemCount = 0;
        Telerik.Web.UI.RadGrid Grid = (Telerik.Web.UI.RadGrid)source;
        if (Grid.MasterTableView.SortExpressions.Count > 0) {
            string orderBy = "";
            foreach (Telerik.Web.UI.GridSortExpression sortExpression in Grid.MasterTableView.SortExpressions) {
                orderBy += GetGridProvider(Grid).DataProvider.Dao.PoeColAspas(sortExpression.FieldName) + " " + sortExpression.SortOrderAsString() + ", ";
            }
            GetGridProvider(Grid).DataProvider.OrderBy = orderBy.Remove(orderBy.Length - 2);
        }

        Grid.DataSource = GetGridProvider(Grid).DataProvider.SelectItems(Grid.CurrentPageIndex, Grid.PageSize, out virtualItemCount);
        Grid.VirtualItemCount = virtualItemCount;
    }

    protected void Grid_UpdateCommand(object source, Telerik.Web.UI.GridCommandEventArgs e) {
        Telerik.Web.UI.GridEditableItem editableItem = ((Telerik.Web.UI.GridEditableItem)(e.Item));
        Telerik.Web.UI.RadGrid Grid = ((Telerik.Web.UI.RadGrid)(source));
        var valoresChavePrimaria = FillGridValues(editableItem, Grid);

        GetGridProvider(Grid).UpdateItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, valoresChavePrimaria.Item1), valoresChavePrimaria.Item2);

        if (GetGridProvider(Grid).PageErrors != null) {
            e.Canceled = true;
            this.PageErrors.Add(GetGridProvider(Grid).PageErrors);
        } else {
            Grid.DataSource = null;
            Grid.Rebind();
            this.PageShow(FormPositioningEnum.CurrentRecord, true, false, false);
        }
    }

    protected void Grid_InsertCommand(object source, Telerik.Web.UI.GridCommandEventArgs e) {
        Telerik.Web.UI.GridEditableItem editableItem = ((Telerik.Web.UI.GridEditableItem)(e.Item));
        Telerik.Web.UI.RadGrid Grid = ((Telerik.Web.UI.RadGrid)(source));
        Hashtable values = new Hashtable();

        e.Item.OwnerTableView.ExtractValuesFromItem(values, editableItem);
        GetGridProvider(Grid).InsertItem(this, Grid.ID, this.DefineGridInsertValues(Grid.ID, values));

        if (GetGridProvider(Grid).PageErrors != null) {
            e.Canceled = true;
            this.PageErrors.Add(GetGridProvider(Grid).PageErrors);
        } else this.PageShow(FormPositioningEnum.CurrentRecord, true, false, false);
    }

    protected void Grid_DeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e) {
        Telerik.Web.UI.RadGrid Grid = ((Telerik.Web.UI.RadGrid)(source));
        DeleteGrid(Grid, false, ((Telerik.Web.UI.GridEditableItem)(e.Item)));

        if (GetGridProvider(Grid).PageErrors != null) {
            e.Canceled = true;
            this.PageErrors.Add(GetGridProvider(Grid).PageErrors);
        } else this.PageShow(FormPositioningEnum.CurrentRecord, true, false, false);
    }

    public override void DeleteChildItens() {
        base.DeleteChildItens();


    }

    public void DeleteGrid(Telerik.Web.UI.RadGrid Grid, bool DeleteAllItems, Telerik.Web.UI.GridEditableItem SingleItem) {
        int currentIndex = 0;
        if (!DeleteAllItems) currentIndex = SingleItem.ItemIndex;
        else {
            Grid.DataSource = null;
            Grid.CurrentPageIndex = 0;
            Grid.Rebind();
        }
        while (Grid.Items.Count != 0 && (base.PageErrors.Count == 0)) {
            for (int i = currentIndex; (Grid.MasterTableView.Items.Count > i); i++) {
                Telerik.Web.UI.GridEditableItem editableItem = Grid.MasterTableView.Items[i];
                var valoresChavePrimaria = FillGridValues(editableItem, Grid);
                GetGridProvider(Grid).DeleteItem(this, Grid.ID, valoresChavePrimaria.Item1, valoresChavePrimaria.Item2);
                if (GetGridProvider(Grid).PageErrors != null ) this.PageErrors.Add(GetGridProvider(Grid).PageErrors);

                if (!DeleteAllItems) {
                    break;
                }
            }
            Grid.DataSource = null;
            if (DeleteAllItems) Grid.CurrentPageIndex = 0;
            if (!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0) Grid.CurrentPageIndex -= 1;
            Grid.Rebind();
            if (!DeleteAllItems) return;
        }
    }

    private Tuple<Hashtable, Hashtable> FillGridValues(Telerik.Web.UI.GridEditableItem editableItem, Telerik.Web.UI.RadGrid Grid) {
        Hashtable newValues = new Hashtable();
        // Informa localmente o valor de cada coluna de chave primária
        editableItem.OwnerTableView.ExtractValuesFromItem(newValues, editableItem);
        var keysSource = newValues.Clone() as Hashtable;

        /*
         * Este codigo atende quando a chave especificada na grid é diferente da chave da tabela.
         * CASO 1: gridProvider.DataProvider.Item.PrimaryKeys[0] retorna "ID_O" enquanto Grid.MasterTableView.DataKeyNames pega "ID_OCORRENCIA". 
                  Antes da correção, colocava a chave do criado na tabela e retornava erro.
         * CASO 2: No caso de tabelas sem chave primária em que existe indice único com duas colunas (ID_CLIENTE e ID_SERVICO), ocorria 
         *         retorno de erro por tentar colocar a chave anomima de retorno dos valores já na propria chave. Tirando esta chave do hashtable se resolve.
         */
        foreach (string key in Grid.MasterTableView.DataKeyNames) {
            string fieldKey = GetGridProvider(Grid).DataProvider.Item.Fields.Where(field => field.Value.Name == key).Select(field => field.Key).FirstOrDefault();
            if (!newValues.ContainsKey(key)) newValues.Add(key, editableItem.GetDataKeyValue(key));
            if (!keysSource.ContainsKey(fieldKey)) {
                keysSource.Add(fieldKey, editableItem.GetDataKeyValue(key));
            }
            else {
                keysSource[fieldKey] = editableItem.GetDataKeyValue(key);
            }
        }
        return new Tuple<Hashtable,Hashtable>(newValues, keysSource);
    }

    public override GeneralGridProvider GetGridProvider(Telerik.Web.UI.RadGrid Grid) {
        /*
         * Coloquei o "Grid" no parametro apenas como uma opção a mais caso se queira realizar alguma diferenciação entre
         * grids na mesma página que tenham o mesmo nome de Id
         */
        switch (Grid.ID) {
           case ("Grid1"):
               return this.PageProvider.Mapa_Forca_Aberto_GridProvider;
           
        }
        return null;
    }

#endregion


#endregion

    }
}

/*
 * Code-behind for a listing page that shows the rows of table tb_cod_ocorrencia in a Telerik
 * RadGrid named Grid1 and lets the user insert, edit and delete them inline. The page returns
 * fixed metadata to its GeneralDataPage base, and CreateProvider builds the PageProvider that
 * every other member reads. When the grid needs data, Grid_NeedDataSource turns the column filters
 * and sort expressions into SQL text on the grid provider's DataProvider and fetches one page of
 * rows. The update, insert and delete handlers gather row values, pass them to that provider, and
 * copy any provider errors into PageErrors, cancelling the grid command when errors occur.
 * InitializeAlias copies five record fields into public fields and into
 * PageProvider.AliasVariables, together with the page itself.
 */
using System;
using System.Data;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using zentatro;
using zentatro.DataProviders;
using COMPONENTS.Data;
using Telerik.Web.UI;

namespace zentatro.DataPages
{
    public partial class Listagem_Geral_de_Ocorrencias : GeneralDataPage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Assigned only in CreateProvider; every member below that reads PageProvider depends on
        /// that call having happened first.
        /// </summary>
        protected Listagem_Geral_de_OcorrenciasPageProvider PageProvider;

        /// <summary>
        /// These five fields hold the values of the record most recently passed to InitializeAlias;
        /// each keeps 0 or an empty string when its field is missing or cannot be read.
        /// </summary>
        public Int64 OCO_IDField = 0;
        public String OCO_CODIGOField = "";
        public String OCO_OCORRENCIAField = "";
        public String OCO_CLASSIFICACAOField = "";
        public String OCO_LEIField = "";

        /// <summary>
        /// Hides the inherited Profile with a typed view of Context.Profile; the cast throws
        /// InvalidCastException if the profile is of another type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        /// <summary>
        /// Hides the inherited ApplicationInstance with the application class generated from
        /// Global.asax; the cast fails if the running instance is of another type.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
     
        /// <summary>
        /// Fixed identifier handed to the base page.
        /// </summary>
        public override string FormID
        {
            get
            {
                return "23139";
            }
        }

        /// <summary>
        /// The table and database names below are returned as literals to the base page.
        /// </summary>
        public override string TableName
        {
            get
            {
                return "tb_cod_ocorrencia";
            }
        }

        public override string DatabaseName
        {
            get
            {
                return "gcm";
            }
        }

        public override string PageName
        {
            get
            {
                return "Listagem_Geral_de_Ocorrencias.aspx";
            }
        }

        public override string ProjectID
        {
            get
            {
                return "1E7059CF";
            }
        }

        /// <summary>
        /// Returns the text "false", a string rather than a bool.
        /// </summary>
        public override string TableParameters
        {
            get
            {
                return "false";
            }
        }

        /// <summary>
        /// Because this is false, OnInit always calls DisableEnableContros(false), and ClearFields
        /// enables controls only when the page leaves the Normal state.
        /// </summary>
        public override bool PageInsert
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// CanEdit, CanInsert and CanDelete re-run the base validation methods on every read, so
        /// their results can change during a request; CanView is always true.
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
        
        #region Web Form Designer generated code
        /// <summary>
        /// Must run before any member that reads PageProvider; the provider receives this page as
        /// its owner.
        /// </summary>
        public override void CreateProvider()
        {
            PageProvider = new Listagem_Geral_de_OcorrenciasPageProvider(this);
        }

        /// <summary>
        /// Has no content; DefinePageContent calls it before the base implementation.
        /// </summary>
        private void InitializePageContent()
        {
            
        }

        /// <summary>
        /// Returns to the first page and drops the bound data so that Rebind raises NeedDataSource
        /// and Grid_NeedDataSource fetches fresh rows.
        /// </summary>
        public override void  GridRebind()
        {
            Grid1.CurrentPageIndex = 0;
            Grid1.DataSource = null;
            Grid1.Rebind();
        }

        /// <summary>
        /// AjaxPanel and ErrorLabel are set before base.OnInit runs. Both client scripts are
        /// delayed 100 ms by setTimeout; InitializeClient is queued only on postbacks, while
        /// RegisterClientValidateScript is queued on every request.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            AjaxPanel = MainAjaxPanel;
            if (IsPostBack)
            {
                AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }
            AjaxPanel.ResponseScripts.Add("setTimeout(\"RegisterClientValidateScript();\",100);");
            
            ErrorLabel = labError;

            if (!PageInsert)
                DisableEnableContros(false);
            base.OnInit(e);
        }
        #endregion

        #region Manual Code

            /// <summary>
            /// The postback branch has no statements, so in practice this only refreshes the alias
            /// values from Item.
            /// </summary>
            public override void UpdateItemFromControl(GeneralDataProviderItem Item)
            {
                if ((PageState != FormStateEnum.Normal) && IsPostBack)
                {
            
                }

                InitializeAlias(Item);
            }

            /// <summary>
            /// Starts from the provider's item, but in the Normal state swaps it for the current
            /// record at PageNumber. With validation on, it refreshes the aliases, fills auxiliary
            /// tables only in the Edit state, and then validates. Errors are gathered only for a
            /// non-null item. If Item is null, each try block in InitializeAlias catches the failed
            /// lookup, so the alias fields fall back to 0 and empty strings.
            /// </summary>
            public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
            {
                GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);

                if (PageState == FormStateEnum.Normal)
                    Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.CurrentRecord);

                if (EnableValidation)
                {
                    InitializeAlias(Item);
                    if (PageState == FormStateEnum.Edit)
                        FillAuxiliarTables();
                    PageProvider.Validate(Item);
                }
                if (Item != null)
                    PageErrors.Add(Item.Errors);
                return Item;
            }

            /// <summary>
            /// No page-level masks; the grid editors get their masks per item in Grid1_ItemCreated.
            /// </summary>
            public override void DefineMask()
            {

            }

            public override void DefineStartScripts()
            {
                
            }

            //Funções que habilitam ou desabilitam os controles
            public override void DisableEnableContros(bool Action)
            {
                
            }

            /// <summary>
            /// The clearing branch is empty. Since PageInsert is false, the outcome depends only on
            /// PageState: Normal disables the controls, and every other state enables them.
            /// </summary>
            public override void ClearFields(bool ShouldClearFields)
            {
                if (ShouldClearFields)
                {

                }

                if (!PageInsert && (PageState == FormStateEnum.Normal))
                    DisableEnableContros(false);
                else
                    DisableEnableContros(true);
            }

            public override void ShowInitialValues()
            {
            
            }

            /// <summary>
            /// Controls are enabled before the base edit logic runs, so that logic sees editable
            /// controls.
            /// </summary>
            public override void PageEdit()
            {
                DisableEnableContros(true);
                base.PageEdit();
            }

            public override void ShowFormulas()
            {
            
            }
            
            /// <summary>
            /// Page-specific content runs first, then the base fills the page from Item.
            /// </summary>
            public override void DefinePageContent(GeneralDataProviderItem Item)
            {
                InitializePageContent();
                base.DefinePageContent(Item);
            }
        #region Alias
            
             // Atribui os Alias utilizados no CEP e Calculados
                public override void InitializeAlias(GeneralDataProviderItem Item)
                {
                    // A new dictionary is made on each call, so aliases from an earlier item never
                    // carry over; reusing a dictionary would make the Add calls below throw on
                    // duplicate keys.
                    PageProvider.AliasVariables = new Dictionary<string, object>(); 
                    PageProvider.AliasVariables.Clear();

                    try
                    {
                      // Parses with the current culture and the default integer style. For
                      // example, "12" gives 12, while "", a missing field, a null Item, an
                      // overflowing value or a value with group separators such as "1,234" all
                      // throw and leave 0.
                      OCO_IDField = Int64.Parse(Item["OCO_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                    }
                    catch
                    {
                        OCO_IDField = 0;
                    }

                    try
                    {
                      // Any exception while reading the field, including a missing key, leaves an
                      // empty string; the same rule applies to the next three fields.
                      OCO_CODIGOField = Item["OCO_CODIGO"].GetFormattedValue();
                    }
                    catch
                    {
                        OCO_CODIGOField = "";
                    }

                    try
                    {
                      OCO_OCORRENCIAField = Item["OCO_OCORRENCIA"].GetFormattedValue();
                    }
                    catch
                    {
                        OCO_OCORRENCIAField = "";
                    }

                    try
                    {
                      OCO_CLASSIFICACAOField = Item["OCO_CLASSIFICACAO"].GetFormattedValue();
                    }
                    catch
                    {
                        OCO_CLASSIFICACAOField = "";
                    }

                    try
                    {
                      OCO_LEIField = Item["OCO_LEI"].GetFormattedValue();
                    }
                    catch
                    {
                        OCO_LEIField = "";
                    }
                
                    // Each alias key matches the name of the public field it copies, so formulas
                    // see the same values as the fields.
                    PageProvider.AliasVariables.Add("OCO_IDField", OCO_IDField);
                    PageProvider.AliasVariables.Add("OCO_CODIGOField", OCO_CODIGOField);
                    PageProvider.AliasVariables.Add("OCO_OCORRENCIAField", OCO_OCORRENCIAField);
                    PageProvider.AliasVariables.Add("OCO_CLASSIFICACAOField", OCO_CLASSIFICACAOField);
                    PageProvider.AliasVariables.Add("OCO_LEIField", OCO_LEIField);

                    // Also exposes the page itself under BasePage, so whatever reads
                    // AliasVariables can reach page members.
                    PageProvider.AliasVariables.Add("BasePage", this);

                }
        #endregion
        #endregion
        
        #region PageMethods

        /// <summary>
        /// Every server command is passed unchanged to the local handler of the base page.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }

        /// <summary>
        /// Only "Grid1" is recognised; any other id returns null.
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId)
        {
            GeneralDataProviderItem Item = null;
            switch (GridId)
            {
                case "Grid1":
                    // Reuses the provider's current item when one exists, otherwise asks for a new
                    // one. Relation fields are set before the row values are copied, so the five
                    // GridData values below win over any that the relation set.
                    Item = PageProvider.TB_COD_OCORRENCIA_Grid_Grid1Provider.DataProvider.Item == null ? PageProvider.TB_COD_OCORRENCIA_Grid_Grid1Provider.GetDataProviderItem() : PageProvider.TB_COD_OCORRENCIA_Grid_Grid1Provider.DataProvider.Item;
                    PageProvider.TB_COD_OCORRENCIA_Grid_Grid1Provider.RaiseSetRelationFields(PageProvider.TB_COD_OCORRENCIA_Grid_Grid1Provider, Item);
                    // Copies the five columns by name from the provider's GridData into the item.
                    Item.SetFieldValue(Item["OCO_ID"], PageProvider.TB_COD_OCORRENCIA_Grid_Grid1Provider.GridData["OCO_ID"]);
                    Item.SetFieldValue(Item["OCO_CODIGO"],  PageProvider.TB_COD_OCORRENCIA_Grid_Grid1Provider.GridData["OCO_CODIGO"]);
                    Item.SetFieldValue(Item["OCO_OCORRENCIA"],  PageProvider.TB_COD_OCORRENCIA_Grid_Grid1Provider.GridData["OCO_OCORRENCIA"]);
                    Item.SetFieldValue(Item["OCO_CLASSIFICACAO"],  PageProvider.TB_COD_OCORRENCIA_Grid_Grid1Provider.GridData["OCO_CLASSIFICACAO"]);
                    Item.SetFieldValue(Item["OCO_LEI"],  PageProvider.TB_COD_OCORRENCIA_Grid_Grid1Provider.GridData["OCO_LEI"]);
                    
                    // Refreshes the grid provider's own aliases, which are separate from the
                    // page's AliasVariables.
                    PageProvider.TB_COD_OCORRENCIA_Grid_Grid1Provider.InitializeAlias(Item);
                    if (EnableValidation)
                    {
                        //Aqui é onde faz as validações de formulario pai com grid
                        PageProvider.TB_COD_OCORRENCIA_Grid_Grid1Provider.Validate(Item);
                        
                    }
                    break;
            }

            return Item;
        }

        // Responsável por habilitar, esconder ou desabilitar as ações do Grid.
        public override void setGridPerm()
        {
            // Applies PageOperations to the grid: no insert hides the whole command item bar, no
            // update hides the first column when it is an edit command column, and no delete hides
            // the last column when it is a button column whose command is "Delete".
            if (PageOperations.AllowInsert == false)
            {
                Grid1.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;
            }
            if ((Grid1.Columns[0] as Telerik.Web.UI.GridEditCommandColumn) != null)
            {
                if (PageOperations.AllowUpdate == false)
                {
                Grid1.Columns[0].Visible = false;
                }
            }
            if (Grid1.Columns.Count > 0)
            {
                if ((Grid1.Columns[(Grid1.Columns.Count - 1)] as GridButtonColumn) != null)
                {
                    if (((Grid1.Columns[(Grid1.Columns.Count - 1)] as GridButtonColumn).CommandName == "Delete") && (PageOperations.AllowDelete == false))
                    {
                        Grid1.Columns[(Grid1.Columns.Count - 1)].Visible = false;
                    }
                }
            }
        }

        #endregion
        #region Grid
        #region Events
//TB_COD_OCORRENCIA_Grid-Grid
        protected void Grid1_ItemCreated(object sender, GridItemEventArgs e)
        {
            // Runs only for editable items that are in edit mode.
            if ((e.Item is GridEditableItem) && e.Item.IsInEditMode)
            {
                // When column 0 is an edit command column and updates are allowed, its width
                // toggles: a visible 20 px column grows to 70 px, and any other width or a hidden
                // column is set back to 20 px. Two edit-mode items created in a row therefore
                // alternate between 70 and 20.
                if ((Grid1.Columns[0].ColumnType == "GridEditCommandColumn") && PageOperations.AllowUpdate)
                {
                    if ((Grid1.Columns[0].HeaderStyle.Width == Unit.Pixel(20)) && Grid1.Columns[0].Visible)
                    {
                        Grid1.Columns[0].HeaderStyle.Width = Unit.Pixel(70);
                    }
                    else
                    {
                        Grid1.Columns[0].HeaderStyle.Width = Unit.Pixel(20);
                    }
                }

                GridEditableItem item = (GridEditableItem)e.Item;
                // Editor lookup is by column unique name, so renaming GridColumn1–GridColumn5 in
                // the markup breaks these casts.
                TextBox txtField = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn1")).TextBoxControl;

                txtField.Width = Unit.Pixel(78);
                // The first editor gets a 10-character mask with the true flag and, unlike the
                // other four, no validation attributes.
                Mask.SetMask(txtField, "9999999999", 10, true);
                // Every editor gets the same onblur handler and an isGrid marker before
                // ApplyMasks, so the client mask code can tell grid editors apart from form
                // fields.
                txtField.Attributes.Add("onblur", "OnMaskBlur();");
                txtField.Attributes.Add("isGrid", "true");
                ApplyMasks(txtField);

                txtField = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn2")).TextBoxControl;

                txtField.Width = Unit.Pixel(78);
                // The jQuery Validation Engine funcCall rule calls the client function
                // GridColumn2_Validation, and data-validation-message supplies the text shown when
                // it fails.
                txtField.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn2_Validation]]");
                txtField.Attributes.Add("data-validation-message", @"CODIGO não pode ser vazio!");

                // The masks below allow 10, 50, 35 and 50 characters for columns 2 to 5 in turn.
                Mask.SetMask(txtField, "@!", 10,false );
                txtField.Attributes.Add("onblur", "OnMaskBlur();");
                txtField.Attributes.Add("isGrid", "true");
                ApplyMasks(txtField);

                txtField = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn3")).TextBoxControl;

                txtField.Width = Unit.Pixel(308);
                txtField.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn3_Validation]]");
                txtField.Attributes.Add("data-validation-message", @"OCORRENCIA não pode ser vazio!");

                Mask.SetMask(txtField, "@!", 50,false );
                txtField.Attributes.Add("onblur", "OnMaskBlur();");
                txtField.Attributes.Add("isGrid", "true");
                ApplyMasks(txtField);

                txtField = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn4")).TextBoxControl;

                txtField.Width = Unit.Pixel(146);
                txtField.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn4_Validation]]");
                txtField.Attributes.Add("data-validation-message", @"CLASSIFICACAO não pode ser vazio!");

                Mask.SetMask(txtField, "@!", 35,false );
                txtField.Attributes.Add("onblur", "OnMaskBlur();");
                txtField.Attributes.Add("isGrid", "true");
                ApplyMasks(txtField);

                txtField = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn5")).TextBoxControl;

                txtField.Width = Unit.Pixel(127);
                txtField.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn5_Validation]]");
                txtField.Attributes.Add("data-validation-message", @"LEI não pode ser vazio!");

                Mask.SetMask(txtField, "@!", 50,false );
                txtField.Attributes.Add("onblur", "OnMaskBlur();");
                txtField.Attributes.Add("isGrid", "true");
                ApplyMasks(txtField);

            
               // Runs after every editor has its attributes, so the validationEngine call attached
               // to the grid element picks up all four rules.
               AjaxPanel.ResponseScripts.Add(@"jQuery(""#Grid1"").validationEngine();");

               // Lets the base page finish its own setup for the edit item after this page's
               // editors are configured.
               GridItemCreatedFinished(sender, e);
            }

        
        }
        protected void Grid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Hides the page-size combo and its label on pager items, so users cannot change the
            // grid's PageSize.
            if (e.Item is GridPagerItem)
            {
                GridPagerItem item = (GridPagerItem)e.Item;
                RadComboBox combo = (RadComboBox)item.FindControl("PageSizeComboBox");
                combo.Visible = false;
                Label label = (Label)item.FindControl("ChangePageSizeLabel");
                label.Visible = false;
            }

            // When the insert form is bound, focus moves to the first control in the second
            // column; column 0 holds the edit command.
            if ((e.Item is GridDataInsertItem) && (e.Item.OwnerTableView.IsItemInserted))
            {
                GridDataInsertItem insertedItem = (GridDataInsertItem)e.Item;
                if (Grid1.Columns.Count > 0)
                {
                    if (insertedItem[Grid1.Columns[1]].Controls.Count > 0)
                    {
                        insertedItem[Grid1.Columns[1]].Controls[0].Focus();
                    }
                }
            }
        }
        protected void Grid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            RadGrid grid = (RadGrid)source;

            // Opening the insert form closes any edit form, and starting an edit closes the insert
            // form, so at most one form is open.
            if (e.CommandName == "InitInsert") 
            { 
                grid.MasterTableView.ClearEditItems(); 
            }
            if (e.CommandName == "Edit")
            {
                e.Item.OwnerTableView.IsItemInserted = false;
            }
            // Collapses every other expanded row, leaving at most the clicked row expanded.
            if (e.CommandName == "ExpandCollapse")
            {
                foreach (GridItem gridItem in e.Item.OwnerTableView.Items)
                {
                    if ((gridItem.Expanded == true) && (gridItem != e.Item))
                    {
                        gridItem.Expanded = false;
                    }
                }
            }
            // For any of the four exports, paging is turned off so that all rows are exported, and
            // the file opens in a new window.
            if ((e.CommandName == "ExportToWord") || (e.CommandName == "ExportToPdf") || (e.CommandName == "ExportToExcel") || (e.CommandName == "ExportToCsv"))
            {
                grid.AllowPaging = false;
                grid.ExportSettings.IgnorePaging = true;
                grid.ExportSettings.OpenInNewWindow = true;
            }
            
            if (e.CommandName == "Filter")
            {
                // CommandArgument is a Pair holding the filter function name first and the
                // column's unique name second. The function is stored on the column so that
                // Grid_NeedDataSource turns it into SQL; Enum.Parse throws on a name that
                // GridKnownFunction lacks.
                Pair pair = (Pair)e.CommandArgument;

                grid.MasterTableView.Columns.FindByUniqueName(pair.Second.ToString()).CurrentFilterFunction =
                    (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), pair.First.ToString());
            }
        }

        /// <summary>
        /// Maps a .NET type name to the FieldType passed with each filter value to Dao.ToSql.
        /// Double shares Decimal, Int64 and Long share Long, and Memo becomes Text; any other name,
        /// such as "String" or "Int16", falls to String.
        /// </summary>
        protected FieldType ReplaceDataType(string dataType)
        {
            switch (dataType)
            {
                case "Binary":
                    return FieldType.Binary;
                case "Boolean":
                    return FieldType.Boolean;
                case "DateTime":
                    return FieldType.DateTime;
                case "Decimal":
                case "Double":
                    return FieldType.Decimal;
                case "Int32":
                    return FieldType.Integer;
                case "Int64":
                case "Long":
                    return FieldType.Long;
                case "Memo":
                    return FieldType.Text;
                default:
                    return FieldType.String;
            }
        }

        /// <summary>
        /// Closes any open edit or insert form when the record changes.
        /// </summary>
        public override void RefreshOnNavigation()
        {
            Grid1.MasterTableView.ClearEditItems();
            Grid1.MasterTableView.IsItemInserted = false;
        }
        #endregion

        #region Grid Methods

        /// <summary>
        /// Removes the Between and NotBetween choices from the filter menu; Grid_NeedDataSource has
        /// no case for either. The index advances only when nothing is removed, because RemoveAt
        /// shifts later items down. For [EqualTo, Between, NotBetween], i stays at 1 twice and both
        /// entries go.
        /// </summary>
        protected void Grid_Init(object sender, EventArgs e)
        {
            RadGrid grid = (RadGrid)sender;
            GridFilterMenu menu = grid.FilterMenu;
            int i = 0;
            while (i < menu.Items.Count)
            {
                if ((menu.Items[i].Value == "Between") || (menu.Items[i].Value == "NotBetween"))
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
        /// Busca dados para carregar os Grids.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void Grid_NeedDataSource(Object source, GridNeedDataSourceEventArgs e)
        {
            // Each filtered column adds one clause, joined with AND, and functions without a case
            // add nothing. For example, Contains "AB" on the code column plus IsNull on the law
            // column gives "<PoeColAspas(field)> LIKE <ToSql('%AB%')> AND <field> IS NULL".
            int virtualItemCount = 0;
            string filter = "";
            string dataField;
            RadGrid radGrid = (RadGrid)source;

            foreach (GridColumn column in radGrid.MasterTableView.Columns)
            {
                switch (column.CurrentFilterFunction.ToString())
                {
                    case "Contains":
                        if (!String.IsNullOrEmpty(filter)) filter += " AND ";
                        dataField = ((GridEditableColumn) column).GetActiveDataField();
                        // Contains wraps the value as %value%, DoesNotContain uses NOT LIKE with
                        // the same wrapping, StartsWith appends % and EndsWith prepends it.
                        filter += Dao.PoeColAspas(dataField) + " LIKE " + Dao.ToSql("%" + column.CurrentFilterValue + "%", ReplaceDataType(((GridEditableColumn) column).DataType.Name));
                        break;

                    case "DoesNotContain":
                        if (!String.IsNullOrEmpty(filter)) filter += " AND ";
                        dataField = ((GridEditableColumn)column).GetActiveDataField();
                        filter += Dao.PoeColAspas(dataField) + " NOT LIKE " + Dao.ToSql("%" + column.CurrentFilterValue + "%", ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;

                    case "StartsWith":
                        if (!String.IsNullOrEmpty(filter)) filter += " AND ";
                        dataField = ((GridEditableColumn)column).GetActiveDataField();
                        filter += Dao.PoeColAspas(dataField) + " LIKE " + Dao.ToSql(column.CurrentFilterValue + "%", ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;

                    case "EndsWith":
                        if (!String.IsNullOrEmpty(filter)) filter += " AND ";
                        dataField = ((GridEditableColumn)column).GetActiveDataField();
                        filter += Dao.PoeColAspas(dataField) + " LIKE " + Dao.ToSql("%" + column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;

                    case "EqualTo":
                        if (!String.IsNullOrEmpty(filter)) filter += " AND ";
                        dataField = ((GridEditableColumn)column).GetActiveDataField();
                        filter += Dao.PoeColAspas(dataField) + " = " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;

                    case "NotEqualTo":
                        if (!String.IsNullOrEmpty(filter)) filter += " AND ";
                        dataField = ((GridEditableColumn)column).GetActiveDataField();
                        // From NotEqualTo on, the clauses use the field name as returned by
                        // GetActiveDataField, and the value still goes through ToSql with the
                        // column's mapped type.
                        filter += "Not " + dataField + " = " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;

                    case "GreaterThan":
                        if (!String.IsNullOrEmpty(filter)) filter += " AND ";
                        dataField = ((GridEditableColumn)column).GetActiveDataField();
                        filter += dataField + " > " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;

                    case "LessThan":
                        if (!String.IsNullOrEmpty(filter)) filter += " AND ";
                        dataField = ((GridEditableColumn)column).GetActiveDataField();
                        filter += dataField + " < " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;

                    case "GreaterThanOrEqualTo":
                        if (!String.IsNullOrEmpty(filter)) filter += " AND ";
                        dataField = ((GridEditableColumn)column).GetActiveDataField();
                        filter += dataField + " >= " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;

                    case "LessThanOrEqualTo":
                        if (!String.IsNullOrEmpty(filter)) filter += " AND ";
                        dataField = ((GridEditableColumn)column).GetActiveDataField();
                        filter += dataField + " <= " + Dao.ToSql(column.CurrentFilterValue, ReplaceDataType(((GridEditableColumn)column).DataType.Name));
                        break;

                    // The two emptiness tests compare against the empty string literal, while
                    // IsNull and NotIsNull test for SQL NULL; neither pair uses the filter value.
                    case "IsEmpty":
                        if (!String.IsNullOrEmpty(filter)) filter += " AND ";
                        dataField = ((GridEditableColumn)column).GetActiveDataField();
                        filter += dataField + " = ''";
                        break;

                    case "NotIsEmpty":
                        if (!String.IsNullOrEmpty(filter)) filter += " AND ";
                        dataField = ((GridEditableColumn)column).GetActiveDataField();
                        filter += dataField + " <> ''";
                        break;

                    case "IsNull":
                        if (!String.IsNullOrEmpty(filter)) filter += " AND ";
                        dataField = ((GridEditableColumn)column).GetActiveDataField();
                        filter += dataField + " IS NULL ";
                        break;

                    case "NotIsNull":
                        if (!String.IsNullOrEmpty(filter)) filter += " AND ";
                        dataField = ((GridEditableColumn)column).GetActiveDataField();
                        filter += dataField + " IS NOT NULL ";
                        break;                    
                }
            }

            // The grid's own FilterExpression is cleared so that the rows, already filtered by the
            // provider, are not filtered again. When no clause was built, InitialFilter is left
            // untouched here.
            if (filter != "")
            {
                radGrid.MasterTableView.FilterExpression = "";
                GetGridProvider(radGrid).DataProvider.InitialFilter = filter;
            }

            // Builds "col DIR, " for each sort expression and cuts the last two characters. For
            // example, code ascending then id descending gives "<code> ASC, <id> DESC".
            if (radGrid.MasterTableView.SortExpressions.Count > 0)
            {
                string orderExpression = "";

                foreach (GridSortExpression sortExpression in radGrid.MasterTableView.SortExpressions)
                {
                    orderExpression += GetGridProvider(radGrid).DataProvider.Dao.PoeColAspas(sortExpression.FieldName) + " " + sortExpression.SortOrderAsString() + ", ";
                }
                GetGridProvider(radGrid).DataProvider.OrderBy = orderExpression.Remove(orderExpression.Length - 2);
            }
            // Fetches only the current page, using the zero-based page index and PageSize, and
            // receives the total row count. Setting VirtualItemCount to that total lets the pager
            // count every page; 45 rows with PageSize 10 gives five pages.
            radGrid.DataSource = GetGridProvider(radGrid).DataProvider.SelectItems(radGrid.CurrentPageIndex, radGrid.PageSize, out virtualItemCount);
            radGrid.VirtualItemCount = virtualItemCount;
        }

        /// <summary>
        /// The edited values and the values keyed by provider field name come from FillGridValues;
        /// the first set is adjusted by DefineGridInsertValues for this grid id.
        /// </summary>
        protected void Grid_UpdateCommand(Object source, GridCommandEventArgs e)
        {
            GridEditableItem editableItem = (GridEditableItem)e.Item;
                    RadGrid Grid = (RadGrid)source;
                    Tuple<Hashtable, Hashtable> result = FillGridValues(editableItem, Grid);
                    GetGridProvider(Grid).UpdateItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, result.Item1), result.Item2);

                    // Any provider errors cancel the command, which keeps the edit form open, and
                    // are added to the page errors. On success the grid is refetched and the
                    // current record is shown again.
                    if (GetGridProvider(Grid).PageErrors != null)
                    {
                        e.Canceled = true;
                        PageErrors.Add( GetGridProvider(Grid).PageErrors);
                    }
                    else
                    {
                        Grid.DataSource = null;
                        Grid.Rebind();
                        PageShow(FormPositioningEnum.CurrentRecord, true, false, false);
                    }
                    
        }

        /// <summary>
        /// Only the values entered in the insert form are sent; no data-key values are added,
        /// unlike in update and delete.
        /// </summary>
        protected void Grid_InsertCommand(Object source, GridCommandEventArgs e)
        {
            GridEditableItem editableItem = (GridEditableItem)e.Item;
            RadGrid Grid = (RadGrid)source;
                    Hashtable values = new Hashtable();
                        e.Item.OwnerTableView.ExtractValuesFromItem(values, editableItem);
                        
                        GetGridProvider(Grid).InsertItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, values));
                 
                        // Errors cancel the command and keep the insert form open; on success the
                        // current record is shown again.
                        if (GetGridProvider(Grid).PageErrors != null)
                        {
                            e.Canceled = true;
                            PageErrors.Add(GetGridProvider(Grid).PageErrors);
                        }
                        else
                            PageShow(FormPositioningEnum.CurrentRecord, true, false, false);
        }

        protected void Grid_DeleteCommand(Object source, GridCommandEventArgs e)
        {
                    RadGrid Grid = (RadGrid)source;
                    // Deletes only the row whose button was clicked, then applies the same error
                    // handling as update and insert.
                    DeleteGrid(Grid, false, (GridEditableItem)e.Item);
            
                    if (GetGridProvider(Grid).PageErrors != null)
                    {
                        e.Canceled = true;
                        
                        PageErrors.Add(GetGridProvider(Grid).PageErrors);
                    }
                    else
                        PageShow(FormPositioningEnum.CurrentRecord, true, false, false);
        }

        /// <summary>
        /// No child grids are handled here; all work goes to the base.
        /// </summary>
        public override void DeleteChildItens()
        {
            
            base.DeleteChildItens();
        }

        /// <summary>
        /// Deletes one row or every row. In single mode the loop starts at SingleItem's index,
        /// deletes that one row and leaves both loops. In all mode the grid goes back to page 0,
        /// and each pass deletes every row on that page and refetches, until the grid is empty or
        /// PageErrors holds an error. If PageErrors already holds errors on entry, nothing is
        /// deleted.
        /// </summary>
        public void DeleteGrid(RadGrid Grid, Boolean DeleteAllItems,GridEditableItem SingleItem)
        {
            int startingIndex = 0;

            if (!DeleteAllItems)
                startingIndex = SingleItem.ItemIndex;
            else
            {
                Grid.DataSource = null;
                Grid.CurrentPageIndex = 0;
                Grid.Rebind();
            }

            while ((Grid.Items.Count != 0) && PageErrors.Count == 0)
            {
                for (int i = startingIndex; Grid.MasterTableView.Items.Count > i; i++)
                {
                    Tuple<Hashtable, Hashtable> values = FillGridValues(Grid.MasterTableView.Items[i], Grid);
                    GetGridProvider(Grid).DeleteItem(this, Grid.ID, values.Item1, values.Item2);

                    if (GetGridProvider(Grid).PageErrors != null)
                        PageErrors.Add(GetGridProvider(Grid).PageErrors);

                    if (!DeleteAllItems)
                        break;
                }

                Grid.DataSource = null;
                if (DeleteAllItems)
                    Grid.CurrentPageIndex = 0;
                // Count is read before the refetch, so it still includes the deleted row. When
                // that row was the only one on a later page, the grid steps back a page: a lone
                // row on page index 3 leaves the grid on index 2.
                if (!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0)
                    Grid.CurrentPageIndex--;
                Grid.Rebind();

                if (!DeleteAllItems)
                    break;
            }
        }

        /// <summary>
        /// Returns two tables. The first holds the editor values plus the data-key values under
        /// their column names; the second, a separate copy, holds the same values with each
        /// data-key value stored under the key of the provider field whose Name matches that
        /// column. Each data-key name must match such a field; otherwise fieldName is null and
        /// Hashtable.ContainsKey throws.
        /// </summary>
        private Tuple<Hashtable, Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid)
        {

            Hashtable values = new Hashtable();
            editableItem.OwnerTableView.ExtractValuesFromItem(values, editableItem);

            Hashtable nonEditableValues = values.Clone() as Hashtable;

           foreach (string key in Grid.MasterTableView.DataKeyNames)
            {
               var field = GetGridProvider(Grid).DataProvider.Item.Fields.Where(f => f.Value.Name == key);
               String fieldName = field.Select(f => f.Key).FirstOrDefault();

               // An edited value already in values for a key column is kept, while the key entry
               // in the second table is always overwritten with the row's data-key value.
               if(!values.ContainsKey(key))
                   values.Add(key, editableItem.GetDataKeyValue(key));

               if(!nonEditableValues.ContainsKey(fieldName))
                   nonEditableValues.Add(fieldName, editableItem.GetDataKeyValue(key));
               else
                   nonEditableValues[fieldName] =  editableItem.GetDataKeyValue(key);               
            }

            return new Tuple<Hashtable, Hashtable>(values, nonEditableValues);
        }

        #endregion

        #endregion

        /// <summary>
        /// Maps a grid to its provider by id; only Grid1 has one, and any other id gives null.
        /// </summary>
        public override GeneralGridProvider GetGridProvider(RadGrid Grid)
        {
            switch (Grid.ID)
            {
                case "Grid1":
                    return PageProvider.TB_COD_OCORRENCIA_Grid_Grid1Provider;
            }
            return null;
        }

    }

}

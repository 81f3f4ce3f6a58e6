/*
 * Lists records from the tb_info_crime table in a paged Repeater, narrowed by a search text
 * matched with LIKE against the NOME, CPF, RG, MAE and PAI columns, and opens a detail page in a
 * client-side window from buttons. OnInit wires the Ajax panel and hooks DataPage_Load, which on a
 * postback works out which Repeater row raised the event and moves the list provider onto that
 * record. Pager click handlers then change the page number, and OnLoadComplete runs
 * StartListControls, which builds the filter, fetches the current page and binds the rows. Binding
 * fills each row's labels and records a UniqueID-to-key entry so the next postback can find the
 * row again. The page number and that row index are kept in ViewState between requests, and the
 * search text reaches the filter through PesquisaValorField, which InitializeAlias copies from
 * txtPesquisa.
 */
namespace zentatro.DataPages
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Linq;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Globalization;
    using Telerik.Web.UI;
    using zentatro;
    using zentatro.DataProviders;
    using COMPONENTS.Data;

    /// <summary>
    /// Data page for table "tb_info_crime" in database "gcm". The property overrides below hand
    /// fixed identity values and permission answers to GeneralDataPage. IRequiresSessionState is
    /// the ASP.NET marker that gives the handler read/write session access.
    /// </summary>
    public class TB_INFO_CRIME_Repeater : zentatro.DataPages.GeneralDataPage, IRequiresSessionState
    {
        /// <summary>
        /// Set by CreateProvider. Every list and data method below dereferences it, through
        /// Repeater1RepeaterProvider for the list and MainProvider for the single current record,
        /// so it must exist before they run.
        /// </summary>
        protected TB_INFO_CRIME_RepeaterPageProvider PageProvider;
        protected HtmlHead Head1;
        protected ScriptManager MainScriptManager;
        protected System.Web.UI.WebControls.Label labModuleTitle;
        protected HtmlGenericControl Div1;
        protected RadLabel Label1;
        protected RadTextBox txtPesquisa;
        protected HtmlGenericControl ___DIVtxtPesquisa;
        protected System.Web.UI.WebControls.Button Button1;
        protected Repeater Repeater1;
        protected System.Web.UI.WebControls.Button __Pager1__Button1;
        protected System.Web.UI.WebControls.Button __Pager1__Button2;
        protected System.Web.UI.WebControls.Button __Pager1__Button3;
        protected System.Web.UI.WebControls.Button __Pager1__Button4;
        protected System.Web.UI.WebControls.Button __Pager1__Button5;
        protected System.Web.UI.WebControls.Button __Pager1__Button6;
        protected System.Web.UI.WebControls.Button __Pager1__Button7;
        protected System.Web.UI.WebControls.Button __Pager1__Button8;
        protected System.Web.UI.WebControls.Button __Pager1__Button9;
        protected Panel Pager1;
        protected System.Web.UI.WebControls.Button Button4;
        protected RadAjaxLoadingPanel ___Form1_AjaxLoading;
        protected RadAjaxPanel MainAjaxPanel;
        protected HtmlForm Form1;

        public override string FormID
        {
            get { return "28568";}
        }
        public override string TableName
        {
            get {return "tb_info_crime";}
        }
        public override string DatabaseName
        {
            get {return "gcm";}
        }
        public override string PageName
        {
            get { return "TB_INFO_CRIME_Repeater.aspx";}
        }
        public override string ProjectID
        {
            get { return "1E7059CF";}
        }
        public override string TableParameters
        {
            get {return "false";}
        }
        /// <summary>
        /// False here, so OnInit and ClearFields go down their disable branch in browse state.
        /// DisableEnableContros has an empty body in this class, so locally those calls change
        /// nothing.
        /// </summary>
        public override bool PageInsert
        {
            get { return false; }
        }
        /// <summary>
        /// The permission answers are recomputed by the base validation methods on every read, not
        /// cached.
        /// </summary>
        public override bool CanEdit
        {
            get { return UpdateValidation();} 
        }
        public override bool CanInsert
        {
            get { return InsertValidation();} 
        }
        public override bool CanDelete
        {
            get { return DeleteValidation(); }
        }
        /// <summary>
        /// Always true. The actual row-level gate is Utility.CheckAllowView in StartListControls,
        /// which empties the list instead of hiding the page.
        /// </summary>
        public override bool CanView
        {
            get { return true; } 
        }
        public override bool OpenInEditMode
        {
            get { return false; } 
        }

        /// <summary>
        /// Builds the page-specific provider that owns both the list provider for Repeater1 and the
        /// main record provider.
        /// </summary>
        public override void CreateProvider()
        { 
            PageProvider = new TB_INFO_CRIME_RepeaterPageProvider(this);
        }
        void InitializePageContent()
        {
        }

        /// <summary>
        /// AjaxPanel is assigned first because the postback script just below and all three button
        /// handlers write into AjaxPanel.ResponseScripts. DataPage_Load is attached before
        /// base.OnInit runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            AjaxPanel = MainAjaxPanel;
            if(IsPostBack) {
                // On an Ajax postback the client-side InitializeClient is re-run after a 100 ms
                // delay, so script setup happens again once the partial update has been applied.
                AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }
			if(!PageInsert)  DisableEnableContros(false);
            Load += DataPage_Load;
            base.OnInit(e);
        }
        #region List Repeaters
        /// <summary>
        /// Rebuilds the list for the current request. It resets the row index, sets the provider
        /// filter, lets the pager pick and fetch the page, then binds Repeater1. It runs from
        /// OnLoadComplete, after Load and after postback click handlers, so page changes and search
        /// text from this request are already in effect.
        /// </summary>
        void StartListControls()
        {


            // A fresh index is started on every bind, so only the rows rendered now are stored.
            // DataPage_Load has already done its lookup earlier in the request, using the keys
            // saved in ViewState by the previous render.
            Repeater1Index = new Hashtable();
            PageProvider.Repeater1RepeaterProvider.DataProvider.PrepareSelectCountCommands();
            // When viewing is not allowed, the filter "1 = 2" never matches. The list still goes
            // through paging and binding, but it comes out empty.
            if( !Utility.CheckAllowView(this))
            {
                PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
            }
            else
            {
                try
                {
                    // Builds five OR-ed LIKE tests, with each column name passed through
                    // Dao.PoeColAspas and each pattern rendered as a string literal by Dao.ToSql.
                    // For the search "ana" every column is tested against "%ana%". An empty search
                    // gives "%%", which matches any non-null value in those columns.
                    PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "((((" + Dao.PoeColAspas("NOME") + " LIKE " + Dao.ToSql("%" +PesquisaValorField + "%",FieldType.String) + " ) or " + " " + Dao.PoeColAspas("CPF") + " LIKE " + Dao.ToSql("%" +PesquisaValorField + "%",FieldType.String) + " ) or " + " " + Dao.PoeColAspas("RG") + " LIKE " + Dao.ToSql("%" +PesquisaValorField + "%",FieldType.String) + " ) or " + " " + Dao.PoeColAspas("MAE") + " LIKE " + Dao.ToSql("%" +PesquisaValorField + "%",FieldType.String) + " ) or " + " " + Dao.PoeColAspas("PAI") + " LIKE " + Dao.ToSql("%" +PesquisaValorField + "%",FieldType.String);
                }
                catch
                {
                    // Any failure while building the filter falls back to the empty-result filter
                    // instead of surfacing an error.
                    PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
                }
            }
            // The page number is passed by ref, so whatever page ControlPagesButtons settles on is
            // written back into ViewState on the next line. That includes the -1 stored by the "L"
            // pager command and a page past the end.
            int Repeater1CurrentPage = Repeater1_PageNumber;
            Repeater1.DataSource = RepeaterPagerControler.ControlPagesButtons(
			    Pager1, 5, 15,ref Repeater1CurrentPage, true, true, PageProvider.Repeater1RepeaterProvider.DataProvider);
            Repeater1_PageNumber = Repeater1CurrentPage;

            // The handler is attached on every call because controls are recreated each request,
            // and StartListControls runs once per request from OnLoadComplete.
            Repeater1.ItemDataBound += Repeater1_ItemDataBound;
            Repeater1.DataBind();
        }
        /// <summary>
        /// Zero-based current page, kept in ViewState across postbacks. It reads as 0 when nothing
        /// has been stored yet.
        /// </summary>
        public int Repeater1_PageNumber
        {
            get  {return ViewState["Repeater1_PageNumber"] != null ? (int) ViewState["Repeater1_PageNumber"] : 0;}
            set  { ViewState["Repeater1_PageNumber"] = value; }
        }
        /// <summary>
        /// Handles the pager buttons by their CommandArgument. The letters are compared
        /// case-insensitively, so "f" and "F" both go to the first page. Click events fire after
        /// Load and before LoadComplete, so the page chosen here is the one StartListControls binds
        /// in the same request.
        /// </summary>
        public void __Pager1__Click(Object sender, EventArgs e)
        {
            int pageNumber;
            switch (((System.Web.UI.WebControls.Button) sender).CommandArgument.ToUpper())
            {
                case "F" :
                    Repeater1_PageNumber = 0;
                    break;
                case "P":
                    // "P" never goes below page 0. "N" has no upper limit here, and an overshoot
                    // is left to ControlPagesButtons through its ref argument.
                    if(Repeater1_PageNumber > 0)
                        Repeater1_PageNumber -= 1;
                    break;
                case "N" :
                    Repeater1_PageNumber += 1;
                    break;
                case "L" :
                    // -1 is stored as-is and handed to ControlPagesButtons in StartListControls to
                    // stand for the last page.
                    Repeater1_PageNumber = -1;
                    break;
                default :
                    // Any other argument is read as a page number. For example, "3" selects page
                    // 3. A non-numeric argument leaves the page unchanged.
                    if(Int32.TryParse(((System.Web.UI.WebControls.Button) sender).CommandArgument,out pageNumber))
                    {
                        Repeater1_PageNumber = pageNumber;
                    }
                    break;
            }
        }
        /// <summary>
        /// Maps each bound Repeater item's UniqueID to a key string such as "ID=42". It is stored
        /// in ViewState so DataPage_Load can map an event source back to its record on the next
        /// postback. It returns null until StartListControls first assigns it.
        /// </summary>
        public Hashtable Repeater1Index
        {
            get
            {
                if(ViewState["Repeater1Index"] != null)
                {
                    return (Hashtable) ViewState["Repeater1Index"];
                }
                else
                    return null;
            }
            set{ ViewState["Repeater1Index"] = value; }
        }

        /// <summary>
        /// Fills one Repeater item. Header and footer items carry no DataItem, so Row is null and
        /// they are skipped. For data rows the list provider is moved onto the row and the row's
        /// key is recorded before the labels are set.
        /// </summary>
        void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            object boundItem = e.Item.DataItem;
            // Rows can arrive as DataRowView from a DataView source or directly as DataRow, so
            // both shapes are reduced to a DataRow.
            if (boundItem is DataRowView)
                boundItem = ((DataRowView) boundItem).Row;
            DataRow Row = boundItem as DataRow;
            if (Row != null) { 
                // The DataRow branch of DataListProviderSinc never touches the index argument, so
                // passing null here is fine.
                DataListProviderSinc(Row, null, PageProvider.Repeater1RepeaterProvider.DataProvider);
                // The key has the form "column=value", and pairs are joined by '§'.
                // DataListProviderSinc parses it that way, so the format must stay in step with
                // that method.
                Repeater1Index[e.Item.UniqueID] = "ID=" + Row["ID"].ToString() ;  }
            switch (e.Item.ItemType)
            {
                case ListItemType.Header:
                    break;
                // Item and AlternatingItem templates contain separate controls (Label3…Label21
                // versus Label4…Label22), so the same seven columns are filled twice with
                // identical logic. Any change to one branch must be mirrored in the other.
                case ListItemType.Item:
                    if ( Row != null)
                    {
                        RadLabel Label3 = e.Item.FindControl("Label3") as RadLabel;
                        Label3.Text = Row[ "ID"].ToString();
						// Each value has '<' and '>' turned into entities before it reaches the
						// label text. Masks are applied to the already-escaped text.
						Label3.Text = Label3.Text.Replace("<","&lt;").Replace(">","&gt;");
                        Label3.Text = Mask.ApplyMask(Label3.Text, "9999999999", "NUMBER");
                        RadLabel Label6 = e.Item.FindControl("Label6") as RadLabel;
                        Label6.Text = Row[ "NOME"].ToString();
						Label6.Text = Label6.Text.Replace("<","&lt;").Replace(">","&gt;");
                        RadLabel Label9 = e.Item.FindControl("Label9") as RadLabel;
                        Label9.Text = Row[ "CPF"].ToString();
						Label9.Text = Label9.Text.Replace("<","&lt;").Replace(">","&gt;");
                        // CPF is shown through the mask "999.999.999-99" as TEXT, while ID uses
                        // the all-digit NUMBER mask.
                        Label9.Text = Mask.ApplyMask(Label9.Text, "999.999.999-99", "TEXT");
                        RadLabel Label12 = e.Item.FindControl("Label12") as RadLabel;
                        Label12.Text = Row[ "RG"].ToString();
						Label12.Text = Label12.Text.Replace("<","&lt;").Replace(">","&gt;");
                        RadLabel Label15 = e.Item.FindControl("Label15") as RadLabel;
                        Label15.Text = Row[ "MAE"].ToString();
						Label15.Text = Label15.Text.Replace("<","&lt;").Replace(">","&gt;");
                        RadLabel Label18 = e.Item.FindControl("Label18") as RadLabel;
                        Label18.Text = Row[ "PAI"].ToString();
						Label18.Text = Label18.Text.Replace("<","&lt;").Replace(">","&gt;");
                        RadLabel Label21 = e.Item.FindControl("Label21") as RadLabel;
                        // DATA_NASC is converted from its string form by DateField and formatted
                        // day/month/year.
                        Label21.Text = new DateField("",Row[ "DATA_NASC"].ToString()).GetFormattedValue("dd/MM/yyyy");
						Label21.Text = Label21.Text.Replace("<","&lt;").Replace(">","&gt;");
                    }
                    break;
                case ListItemType.AlternatingItem:
                    if ( Row != null)
                    {
                        RadLabel Label4 = e.Item.FindControl("Label4") as RadLabel;
                        Label4.Text = Row[ "ID"].ToString();
						Label4.Text = Label4.Text.Replace("<","&lt;").Replace(">","&gt;");
                        Label4.Text = Mask.ApplyMask(Label4.Text, "9999999999", "NUMBER");
                        RadLabel Label7 = e.Item.FindControl("Label7") as RadLabel;
                        Label7.Text = Row[ "NOME"].ToString();
						Label7.Text = Label7.Text.Replace("<","&lt;").Replace(">","&gt;");
                        RadLabel Label10 = e.Item.FindControl("Label10") as RadLabel;
                        Label10.Text = Row[ "CPF"].ToString();
						Label10.Text = Label10.Text.Replace("<","&lt;").Replace(">","&gt;");
                        Label10.Text = Mask.ApplyMask(Label10.Text, "999.999.999-99", "TEXT");
                        RadLabel Label13 = e.Item.FindControl("Label13") as RadLabel;
                        Label13.Text = Row[ "RG"].ToString();
						Label13.Text = Label13.Text.Replace("<","&lt;").Replace(">","&gt;");
                        RadLabel Label16 = e.Item.FindControl("Label16") as RadLabel;
                        Label16.Text = Row[ "MAE"].ToString();
						Label16.Text = Label16.Text.Replace("<","&lt;").Replace(">","&gt;");
                        RadLabel Label19 = e.Item.FindControl("Label19") as RadLabel;
                        Label19.Text = Row[ "PAI"].ToString();
						Label19.Text = Label19.Text.Replace("<","&lt;").Replace(">","&gt;");
                        RadLabel Label22 = e.Item.FindControl("Label22") as RadLabel;
                        Label22.Text = new DateField("",Row[ "DATA_NASC"].ToString()).GetFormattedValue("dd/MM/yyyy");
						Label22.Text = Label22.Text.Replace("<","&lt;").Replace(">","&gt;");
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the list back to page 0, so the next StartListControls binds the first page.
        /// </summary>
        public override void ResetRepeaterList()
        {
            Repeater1_PageNumber = 0;
        }
        #endregion
        #region Data Methods
        /// <summary>
        /// The state check has an empty body, so the only effect is refreshing the alias variables
        /// from Item.
        /// </summary>
        public override void UpdateItemFromControl(GeneralDataProviderItem Item)
        {
            if( PageState!= FormStateEnum.Normal && IsPostBack) 
            {
            }
            InitializeAlias(Item);
        }

        /// <summary>
        /// Returns the item the page works on. In Normal state the provider item is replaced by
        /// MainProvider's current record at PageNumber. In other states the item from
        /// GetDataProviderItem is kept as is.
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
        {
            GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);
            if(!(PageState == FormStateEnum.Normal))
            {
            }
            else
            {
                
                Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.CurrentRecord);
            }
            // With validation on, aliases are refreshed first so validation sees current values.
            // Auxiliary tables are filled only in Insert state. Any item errors are then appended
            // to PageErrors.
            if(EnableValidation)
            {
                InitializeAlias(Item);
                if(PageState == FormStateEnum.Insert)
                {
                    FillAuxiliarTables();
                }
                PageProvider.Validate(Item);
            }
            if(Item != null)
                PageErrors.Add(Item.Errors);
            return Item;
        }
        #endregion
        #region Mask
        public override void DefineMask()
        {
        }
        #endregion
        #region StartScript
        public override void DefineStartScripts()
        {
            Utility.SetControlTabOnEnter(txtPesquisa);
        }
        #endregion
        #region Data Methods
        public override void DisableEnableContros(bool Action)
        {
        }

        /// <summary>
        /// There are no input fields to clear. The method only re-applies the enable state:
        /// disabled in Normal state, enabled otherwise.
        /// </summary>
        public override void ClearFields(bool ShouldClearFields)
        {
            if(ShouldClearFields)
            {
            }
            if (!PageInsert &&  PageState == FormStateEnum.Normal) DisableEnableContros(false); else DisableEnableContros(true);
        }
        public override void ShowInitialValues()
        {
        }

        /// <summary>
        /// Enables controls before the base edit logic runs.
        /// </summary>
        public override void PageEdit()
        {
            DisableEnableContros(true);
            base.PageEdit();
        }
        #endregion
        #region ShowFormulas
        /// <summary>
        /// Only '&lt;' and '&gt;' in Label1's text are replaced with entities.
        /// </summary>
        public override void ShowFormulas()
        {
            Label1.Text = Label1.Text.Replace("<","&lt;");
            Label1.Text = Label1.Text.Replace(">","&gt;");
        }
        #endregion
        #region PageContent
        /// <summary>
        /// Masks for the search box are applied before the base content setup runs.
        /// </summary>
        public override void DefinePageContent(GeneralDataProviderItem Item)
        {
            ApplyMasks(txtPesquisa);
            InitializePageContent();
            base.DefinePageContent(Item);
        }
        #endregion
        #region Initialize Alias
        /// <summary>
        /// Rebuilds the alias dictionary that PageProvider uses, from the search box and the given
        /// item. Every field is read inside its own try, so a missing column, a null Item or an
        /// unparsable value just gives that field its default ("" for text, 0 for ID, null for
        /// dates) without stopping the rest.
        /// </summary>
        public override void InitializeAlias(GeneralDataProviderItem Item)
        {
            PageProvider.AliasVariables = new Dictionary<string, object>();
            PageProvider.AliasVariables.Clear(); 
            // This is the value StartListControls puts into its LIKE patterns, so the search only
            // takes effect once this method has run in the request.
            try{PesquisaValorField = txtPesquisa.Text;}catch{PesquisaValorField = "";}
            // ID and the two dates are parsed with the current culture from the formatted text. A
            // blank or non-numeric ID becomes 0, and an unparsable date becomes null.
            try{IDField = long.Parse(Item[ "ID"].GetFormattedValue(), CultureInfo.CurrentCulture);}catch{IDField = 0;}
            try{DATAField = DateTime.Parse(Item[ "DATA"].GetFormattedValue(), CultureInfo.CurrentCulture);}catch{DATAField = null;}
            try{NOMEField = Item[ "NOME"].GetFormattedValue();}catch{NOMEField = "";}
            try{CPFField = Item[ "CPF"].GetFormattedValue();}catch{CPFField = "";}
            try{RGField = Item[ "RG"].GetFormattedValue();}catch{RGField = "";}
            try{MAEField = Item[ "MAE"].GetFormattedValue();}catch{MAEField = "";}
            try{PAIField = Item[ "PAI"].GetFormattedValue();}catch{PAIField = "";}
            try{DATA_NASCField = DateTime.Parse(Item[ "DATA_NASC"].GetFormattedValue(), CultureInfo.CurrentCulture);}catch{DATA_NASCField = null;}
            try{NATURALIDADEField = Item[ "NATURALIDADE"].GetFormattedValue();}catch{NATURALIDADEField = "";}
            try{NACIONALIDADEField = Item[ "NACIONALIDADE"].GetFormattedValue();}catch{NACIONALIDADEField = "";}
            try{TIPO_LOGRADOUROField = Item[ "TIPO_LOGRADOURO"].GetFormattedValue();}catch{TIPO_LOGRADOUROField = "";}
            try{LOGRADOUROField = Item[ "LOGRADOURO"].GetFormattedValue();}catch{LOGRADOUROField = "";}
            try{BAIRROField = Item[ "BAIRRO"].GetFormattedValue();}catch{BAIRROField = "";}
            try{CIDADEField = Item[ "CIDADE"].GetFormattedValue();}catch{CIDADEField = "";}
            try{UFField = Item[ "UF"].GetFormattedValue();}catch{UFField = "";}
            try{CEPField = Item[ "CEP"].GetFormattedValue();}catch{CEPField = "";}
            try{TELEFONEField = Item[ "TELEFONE"].GetFormattedValue();}catch{TELEFONEField = "";}
            try{TIPO_OCORRENCIAField = Item[ "TIPO_OCORRENCIA"].GetFormattedValue();}catch{TIPO_OCORRENCIAField = "";}
            try{TATUAGEMField = Item[ "TATUAGEM"].GetFormattedValue();}catch{TATUAGEMField = "";}
            try{VULGOField = Item[ "VULGO"].GetFormattedValue();}catch{VULGOField = "";}
            try{CICATRIZESField = Item[ "CICATRIZES"].GetFormattedValue();}catch{CICATRIZESField = "";}
            try{OLHOSField = Item[ "OLHOS"].GetFormattedValue();}catch{OLHOSField = "";}
            try{COMPLEICAO_FISICAField = Item[ "COMPLEICAO_FISICA"].GetFormattedValue();}catch{COMPLEICAO_FISICAField = "";}
            try{CUTISField = Item[ "CUTIS"].GetFormattedValue();}catch{CUTISField = "";}
            try{ALTURAField = Item[ "ALTURA"].GetFormattedValue();}catch{ALTURAField = "";}
            try{CABELOField = Item[ "CABELO"].GetFormattedValue();}catch{CABELOField = "";}
            try{BARBAField = Item[ "BARBA"].GetFormattedValue();}catch{BARBAField = "";}
            try{SEXOField = Item[ "SEXO"].GetFormattedValue();}catch{SEXOField = "";}
            try{VIATURAField = Item[ "VIATURA"].GetFormattedValue();}catch{VIATURAField = "";}
            try{GUARNICAOField = Item[ "GUARNICAO"].GetFormattedValue();}catch{GUARNICAOField = "";}
            try{EQUIPEField = Item[ "EQUIPE"].GetFormattedValue();}catch{EQUIPEField = "";}
            try{OBSERVACOESField = Item[ "OBSERVACOES"].GetFormattedValue();}catch{OBSERVACOESField = "";}
            try{FOTOField = Item[ "FOTO"].GetFormattedValue();}catch{FOTOField = "";}
            // Add throws on a duplicate key, but the dictionary was replaced just above, so each
            // key is added once per call. The last entry exposes the page itself under "BasePage".
            PageProvider.AliasVariables.Add("PesquisaValorField",PesquisaValorField);
            PageProvider.AliasVariables.Add("IDField",IDField);
            PageProvider.AliasVariables.Add("DATAField",DATAField);
            PageProvider.AliasVariables.Add("NOMEField",NOMEField);
            PageProvider.AliasVariables.Add("CPFField",CPFField);
            PageProvider.AliasVariables.Add("RGField",RGField);
            PageProvider.AliasVariables.Add("MAEField",MAEField);
            PageProvider.AliasVariables.Add("PAIField",PAIField);
            PageProvider.AliasVariables.Add("DATA_NASCField",DATA_NASCField);
            PageProvider.AliasVariables.Add("NATURALIDADEField",NATURALIDADEField);
            PageProvider.AliasVariables.Add("NACIONALIDADEField",NACIONALIDADEField);
            PageProvider.AliasVariables.Add("TIPO_LOGRADOUROField",TIPO_LOGRADOUROField);
            PageProvider.AliasVariables.Add("LOGRADOUROField",LOGRADOUROField);
            PageProvider.AliasVariables.Add("BAIRROField",BAIRROField);
            PageProvider.AliasVariables.Add("CIDADEField",CIDADEField);
            PageProvider.AliasVariables.Add("UFField",UFField);
            PageProvider.AliasVariables.Add("CEPField",CEPField);
            PageProvider.AliasVariables.Add("TELEFONEField",TELEFONEField);
            PageProvider.AliasVariables.Add("TIPO_OCORRENCIAField",TIPO_OCORRENCIAField);
            PageProvider.AliasVariables.Add("TATUAGEMField",TATUAGEMField);
            PageProvider.AliasVariables.Add("VULGOField",VULGOField);
            PageProvider.AliasVariables.Add("CICATRIZESField",CICATRIZESField);
            PageProvider.AliasVariables.Add("OLHOSField",OLHOSField);
            PageProvider.AliasVariables.Add("COMPLEICAO_FISICAField",COMPLEICAO_FISICAField);
            PageProvider.AliasVariables.Add("CUTISField",CUTISField);
            PageProvider.AliasVariables.Add("ALTURAField",ALTURAField);
            PageProvider.AliasVariables.Add("CABELOField",CABELOField);
            PageProvider.AliasVariables.Add("BARBAField",BARBAField);
            PageProvider.AliasVariables.Add("SEXOField",SEXOField);
            PageProvider.AliasVariables.Add("VIATURAField",VIATURAField);
            PageProvider.AliasVariables.Add("GUARNICAOField",GUARNICAOField);
            PageProvider.AliasVariables.Add("EQUIPEField",EQUIPEField);
            PageProvider.AliasVariables.Add("OBSERVACOESField",OBSERVACOESField);
            PageProvider.AliasVariables.Add("FOTOField",FOTOField);
            PageProvider.AliasVariables.Add("BasePage",this);
        }
        #endregion

        

        /// <summary>
        /// Opens the detail page for the record the list provider is positioned on. On a postback
        /// that is the row DataPage_Load located during Load, which happens before click events.
        /// The ID goes through Convert.ToInt32, so a value that is not an Int32 fails here.
        /// </summary>
        protected void ___Button2_OnClick(object sender, EventArgs e)
        {
            bool fExecuted = true;
            try{
            try{
            
                string[] nextUrls = new string[] { "../Ocorrencias/TB_INFO_CRIME.aspx?Param_ID=" + Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["ID"].GetValue()).ToString()};
            
                foreach (string nextUrl in nextUrls)
                {
                    // On a first request the script goes out as a startup script, and on a
                    // postback through the Ajax panel's response scripts. RegisterStartupScript
                    // ignores a second registration with the same type and key
                    // "OnClick_WindowHome".
                    if (!IsPostBack)
                    {
                        ClientScript.RegisterStartupScript(GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + nextUrl + "','WindowHome', { Modal: false, Center: true });</script>");
                    }
                    else
                    {
                        AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + nextUrl + "','WindowHome', { Modal: false, Center: true });");
                    }
                }
            }
            catch(Exception e1)
            {
                // The inner catch rethrows, so every failure ends in the outer catch. There the
                // message is added to PageErrors and shown, and nothing propagates to ASP.NET.
                throw;
            }
            }
            catch(Exception e1)
            {
                fExecuted = false;
                            PageErrors.Add("Error", e1.Message);
            
                ShowErrors();
                
            }
        }
        
        /// <summary>
        /// Same as ___Button2_OnClick except that the window is opened with Center set to false.
        /// </summary>
        protected void ___Button3_OnClick(object sender, EventArgs e)
        {
            bool fExecuted = true;
            try{
            try{
            
                string[] nextUrls = new string[] { "../Ocorrencias/TB_INFO_CRIME.aspx?Param_ID=" + Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["ID"].GetValue()).ToString()};
            
                foreach (string nextUrl in nextUrls)
                {
                    if (!IsPostBack)
                    {
                        ClientScript.RegisterStartupScript(GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + nextUrl + "','WindowHome', { Modal: false, Center: false });</script>");
                    }
                    else
                    {
                        AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + nextUrl + "','WindowHome', { Modal: false, Center: false });");
                    }
                }
            }
            catch(Exception e1)
            {
                throw;
            }
            }
            catch(Exception e1)
            {
                fExecuted = false;
                            PageErrors.Add("Error", e1.Message);
            
                ShowErrors();
                
            }
        }
        
        /// <summary>
        /// Opens the detail page with Param_ID left empty and reads nothing from the list provider,
        /// so it works even when no row is selected.
        /// </summary>
        protected void ___Button4_OnClick(object sender, EventArgs e)
        {
            bool fExecuted = true;
            try{
            try{
            
                string[] nextUrls = new string[] { "../Ocorrencias/TB_INFO_CRIME.aspx?Param_ID="};
            
                foreach (string nextUrl in nextUrls)
                {
                    if (!IsPostBack)
                    {
                        ClientScript.RegisterStartupScript(GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + nextUrl + "','WindowHome', { Modal: false, Center: true });</script>");
                    }
                    else
                    {
                        AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + nextUrl + "','WindowHome', { Modal: false, Center: true });");
                    }
                }
            }
            catch(Exception e1)
            {
                throw;
            }
            }
            catch(Exception e1)
            {
                fExecuted = false;
                            PageErrors.Add("Error", e1.Message);
            
                ShowErrors();
                
            }
        }
        
        /// <summary>
        /// The list is built here, after Load and the postback events, so it reflects the search
        /// text and page number changed during this request.
        /// </summary>
        protected override void OnLoadComplete(EventArgs e)
        {

            StartListControls();
            base.OnLoadComplete(e);
        }
        
        /// <summary>
        /// Positions Provider on one record in one of two ways. A DataRow is located directly.
        /// Otherwise LineIndex is a key into Repeaterindex, whose value is split on '§' into pairs,
        /// and each pair is split at its first '='. For example, "ID=42" becomes { ID: "42" } and
        /// is passed to FindRecord. An empty index or an unknown key leaves the provider where it
        /// was.
        /// </summary>
        public void DataListProviderSinc(object LineIndex, Hashtable Repeaterindex, GeneralDataProvider Provider)
        {
            if( LineIndex is DataRow)
            {
                Provider.LocateRecordByRow((DataRow) LineIndex);
            }
            else if(Repeaterindex.Count > 0)
            {
                if(Repeaterindex.ContainsKey(LineIndex))
                {
                    Dictionary<string,object> Valores = new Dictionary<string,object>();
                    string[] pairs = Repeaterindex[LineIndex].ToString().Split('§');
                    foreach(string pair in pairs)
                    {
                        Valores.Add(pair.Substring(0, pair.IndexOf("=")), pair.Substring(pair.IndexOf("=") + 1));
                    }
                    Provider.FindRecord(Valores);
                }
            }
        }
        /// <summary>
        /// On a postback, finds out whether the event came from inside Repeater1 and, if so, makes
        /// that row the provider's current record. It runs in Load, before click handlers, which
        /// then read the record's ID.
        /// </summary>
        void DataPage_Load(object sender, EventArgs e)
        {
            if(IsPostBack)
            {
                //Controles de lista
                string controlname = Request["__EVENTTARGET"];
                // A target without '$' is typical of an Ajax request. In that case the control
                // name is taken from __EVENTARGUMENT, after the marker "|TargetControl:" (15
                // characters) and up to the next '|' or the end. For example,
                // "a|TargetControl:Repeater1$ctl03$Button2|b" yields "Repeater1$ctl03$Button2".
                int j = controlname.LastIndexOf("$");
                if(j == -1)
                {
                    controlname = Request["__EVENTARGUMENT"];
                    int TargetIndex = controlname.LastIndexOf("|TargetControl:");
                    if(TargetIndex > -1)
                    {
                        j = controlname.IndexOf("|",TargetIndex + 1) > -1 ? controlname.IndexOf("|",TargetIndex + 1) - (TargetIndex + 15) : (controlname.Length - (15 + TargetIndex));
                        controlname = controlname.Substring(TargetIndex+15, j);
                    }
                }
                int lastDollar = controlname.LastIndexOf("$");
                if(controlname.StartsWith("Repeater1$") && lastDollar != -1)
                {
                    // The main record is shown before the list provider is moved to the clicked
                    // row.
                    PageShow(FormPositioningEnum.CurrentRecord);
                    string EditLinha = controlname.Substring(0,lastDollar);
                    // Trailing name segments are cut until one '$' remains, so nested targets
                    // reduce to the item's UniqueID. For example, "Repeater1$ctl03$Panel$Button2"
                    // first becomes "Repeater1$ctl03$Panel" and then "Repeater1$ctl03", which is
                    // looked up in Repeater1Index.
                    while(EditLinha.Count(c => c.Equals('$')) > 1) 
                    { 
                        EditLinha = EditLinha.Substring(0,EditLinha.LastIndexOf("$"));
                    }
                    DataListProviderSinc(EditLinha, Repeater1Index, PageProvider.Repeater1RepeaterProvider.DataProvider);
                }
            }
        }
        /// <summary>
        /// Server command requests are handled entirely by the local command handler.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }
		
		// Pages Fields
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}
		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}
		/// <summary>
		/// Public alias fields filled by InitializeAlias and mirrored into
		/// PageProvider.AliasVariables. Their initial values match the fallbacks InitializeAlias
		/// assigns when a read fails.
		/// </summary>
		public string PesquisaValorField = "";
		public long IDField = 0;
		public DateTime? DATAField = null;
		public string NOMEField = "";
		public string CPFField = "";
		public string RGField = "";
		public string MAEField = "";
		public string PAIField = "";
		public DateTime? DATA_NASCField = null;
		public string NATURALIDADEField = "";
		public string NACIONALIDADEField = "";
		public string TIPO_LOGRADOUROField = "";
		public string LOGRADOUROField = "";
		public string BAIRROField = "";
		public string CIDADEField = "";
		public string UFField = "";
		public string CEPField = "";
		public string TELEFONEField = "";
		public string TIPO_OCORRENCIAField = "";
		public string TATUAGEMField = "";
		public string VULGOField = "";
		public string CICATRIZESField = "";
		public string OLHOSField = "";
		public string COMPLEICAO_FISICAField = "";
		public string CUTISField = "";
		public string ALTURAField = "";
		public string CABELOField = "";
		public string BARBAField = "";
		public string SEXOField = "";
		public string VIATURAField = "";
		public string GUARNICAOField = "";
		public string EQUIPEField = "";
		public string OBSERVACOESField = "";
		public string FOTOField = "";
	}
}

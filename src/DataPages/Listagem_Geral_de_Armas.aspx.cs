/*
 * Lists the records of table tb_armas in a paged repeater, with a search box that filters on four
 * text columns and per-row buttons that open the registration page for the chosen row. OnInit
 * wires the Ajax panel, error label and Load handler. On a postback, DataPage_Load finds which
 * repeater row raised the event and moves the repeater's data provider onto that row, using the
 * key map that ItemDataBound saved in ViewState on the previous response. Click handlers then run,
 * and OnLoadComplete rebuilds the filter from PesquisaValorField, fetches the current page,
 * rebinds the rows and rebuilds that key map. The page number and the row-key map live in
 * ViewState, so both carry across postbacks.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.OleDb;
using System.Globalization;
using Telerik.Web.UI;
using COMPONENTS.Data;



namespace zentatro.DataPages
{
    ///<summary>
    /// Summary description for Listagem_Geral_de_Armas.
    ///</summary>
    public class Listagem_Geral_de_Armas : GeneralDataPage, System.Web.SessionState.IRequiresSessionState
    {
        #region Controls

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.ScriptManager MainScriptManager;
        protected System.Web.UI.WebControls.Label labModuleTitle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        protected Telerik.Web.UI.RadLabel Label1;
        protected Telerik.Web.UI.RadTextBox txtPesquisa;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ___DIVtxtPesquisa;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Repeater Repeater1;
        protected System.Web.UI.WebControls.Button __Pager1__Button1;
        protected System.Web.UI.WebControls.Button __Pager1__Button2;
        protected System.Web.UI.WebControls.Button __Pager1__Button3;
        protected System.Web.UI.WebControls.Button __Pager1__Button4;
        protected System.Web.UI.WebControls.Button __Pager1__Button5;
        protected System.Web.UI.WebControls.Button __Pager1__Button6;
        protected System.Web.UI.WebControls.Button __Pager1__Button7;
        protected System.Web.UI.WebControls.Button __Pager1__Button8;
        protected System.Web.UI.WebControls.Button __Pager1__Button9;
        protected System.Web.UI.WebControls.Panel Pager1;
        protected System.Web.UI.WebControls.Label labError;
        protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
        protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected zentatro.DataProviders.Listagem_Geral_de_ArmasPageProvider PageProvider;

        #endregion

        protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
        protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

        /// <summary>
        /// Fixed metadata that the base page reads to find the form, table, database, page and
        /// project this listing belongs to; the values are returned as literals and are not
        /// computed.
        /// </summary>
        public override string FormID
        {
            get
            { return "23143"; }
        }

        public override string TableName
        {
            get { return "tb_armas"; }
        }

        public override string DatabaseName
        {
            get { return "gcm"; }
        }

        public override string PageName
        {
            get { return "Listagem_Geral_de_Armas.aspx"; }
        }

        public override string ProjectID
        {
            get { return "1E7059CF"; }
        }

        /// <summary>
        /// Returned as the string "false", not a bool, because the base class declares this
        /// property as a string.
        /// </summary>
        public override string TableParameters
        {
            get { return "false"; }
        }

        /// <summary>
        /// False makes OnInit and ClearFields call DisableEnableContros(false) whenever the page is
        /// in the Normal state.
        /// </summary>
        public override bool PageInsert
        {
            get { return false; }
        }

        /// <summary>
        /// The edit, insert and delete permissions are worked out on every read by the base
        /// validation methods, so they can change between requests.
        /// </summary>
        public override bool CanEdit
        {
            get { return UpdateValidation(); }
        }

        public override bool CanInsert
        {
            get { return InsertValidation(); }
        }

        public override bool CanDelete
        {
            get { return DeleteValidation(); }
        }

        /// <summary>
        /// Always true here; StartListControls still checks Utility.CheckAllowView separately and
        /// shows no rows when it fails.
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
        /// The provider must exist before StartListControls, InitializeAlias or the button handlers
        /// run, because all of them reach data through PageProvider.
        /// </summary>
        public override void CreateProvider()
        {
            PageProvider = new zentatro.DataProviders.Listagem_Geral_de_ArmasPageProvider(this);
        }

        #region Variables

        /// <summary>
        /// Page-level copies of the search text and of one record's columns, filled by
        /// InitializeAlias and published to PageProvider.AliasVariables; PesquisaValorField also
        /// feeds the repeater filter in StartListControls.
        /// </summary>
        public String PesquisaValorField = "";
        public Int64 ARM_IDField = 0;
        public Int64 ARM_NUM_DO_REGISTROField = 0;
        public DateTime? ARM_DATA_DE_VENC_REGISTROField = null;
        public String ARM_DATA_INDETERMINADOField = "";
        public String ARM_RAZAO_SOCIALField = "";
        public String ARM_CNPJ_CPFField = "";
        public String ARM_CPFField = "";
        public String ARM_NUM_SINARMField = "";
        public Int64 ARM_ESPECIEField = 0;
        public String ARM_MARCAField = "";
        public Int64 ARM_MODELO_MField = 0;
        public String ARM_NUM_DA_ARMAField = "";
        public Int64 ARM_CALIBREField = 0;
        public String ARM_CAPACIDADE_DE_TIROField = "";
        public String ARM_FUNCIONAMENTOField = "";
        public String ARM_ACABAMENTOField = "";
        public Int64 ARM_QUANTIDADE_CANOField = 0;
        public String ARM_COMPRIMENTO_CANOField = "";
        public String ARM_TP_DE_ALMAField = "";
        public Int64 ARM_QT_DE_RAIASField = 0;
        public String ARM_SENTIDO_RAIASField = "";
        public String ARM_PAIS_DE_FABRICACAOField = "";
        public Int64 ARM_STATUSField = 0;

        #endregion

        #region PageLifeCycleEvents

        private void InitializePageContent()
        {
        }

        /// <summary>
        /// AjaxPanel and ErrorLabel are assigned before base.OnInit so that base initialisation
        /// already sees them.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {

            this.AjaxPanel = MainAjaxPanel;
            if (this.IsPostBack)
            {
                // After an Ajax postback the client scripts are re-run: InitializeClient is queued
                // with a 100 ms delay in the response.
                this.AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }

            this.ErrorLabel = labError;

            if (!this.PageInsert) DisableEnableContros(false);
            // DataPage_Load is attached here so that it runs in the Load stage, before control
            // click events and before OnLoadComplete binds the list.
            this.Load += new System.EventHandler(this.DataPage_Load);

            base.OnInit(e);

        }

        #region Repeater1Events
        /// <summary>
        /// Builds the repeater for this request: the row-key map is reset, the filter is set, the
        /// current page is fetched and every row is bound.
        /// </summary>
        private void StartListControls()
        {
            // The map starts empty on every bind, so it only holds keys for the rows shown in this
            // response; DataPage_Load on the next postback reads it before it is replaced here.
            Repeater1Index = new Hashtable();
            PageProvider.Repeater1RepeaterProvider.DataProvider.PrepareSelectCountCommands();

            if (!Utility.CheckAllowView(this))
            {
                // A condition that matches no row, so a user without view permission gets an empty
                // list, not an error.
                PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
            }
            else
            {
                try
                {
                    // Matches the search text anywhere in any of the four columns, joined by OR.
                    // For the search "ABC" each column is compared with the value Dao.ToSql makes
                    // from "%ABC%"; an empty search gives the pattern "%%".
                    PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "(((" + Dao.PoeColAspas("ARM_NUM_DA_ARMA") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", FieldType.String) + " ) or " +
                                                              " " + Dao.PoeColAspas("ARM_NUM_SINARM") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", FieldType.String) + " ) or " +
                                                              " " + Dao.PoeColAspas("ARM_MARCA") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", FieldType.String) + " ) or " +
                                                              " " + Dao.PoeColAspas("ARM_COMPRIMENTO_CANO") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", FieldType.String);
                }
                catch
                {
                    // If building the filter throws, the list falls back to a condition that
                    // matches no row.
                    PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
                }
            }

            // The page number goes in by ref and the value that ControlPagesButtons writes back is
            // stored, so a requested page such as -1 for "last" is replaced by the page actually
            // shown.
            int Repeater1CurrentPage = Repeater1_PageNumber;
            Repeater1.DataSource = RepeaterPagerControler.ControlPagesButtons(Pager1, 5, 15, ref Repeater1CurrentPage, true, true, PageProvider.Repeater1RepeaterProvider.DataProvider);
            Repeater1_PageNumber = Repeater1CurrentPage;

            // The handler is attached on each bind because event wiring is not kept across
            // requests.
            Repeater1.ItemDataBound += new RepeaterItemEventHandler(Repeater1_ItemDataBound);
            Repeater1.DataBind();
        }

        /// <summary>
        /// Zero-based page index kept in ViewState; it reads as 0 until first set.
        /// </summary>
        public int Repeater1_PageNumber
        {
            get
            {
                if (this.ViewState["Repeater1_PageNumber"] != null)
                    return (int)this.ViewState["Repeater1_PageNumber"];
                else
                    return 0;
            }
            set { this.ViewState["Repeater1_PageNumber"] = value; }
        }

        /// <summary>
        /// Handles the pager buttons: F goes to page 0, P steps back but not below 0, N steps
        /// forward, and L sets -1 for the last page. The letter codes fail Int32.TryParse, so only
        /// a numeric argument such as "3" reaches the second step and sets that page directly.
        /// Click events run before OnLoadComplete, so the new page is used by the bind in the same
        /// request.
        /// </summary>
        public void __Pager1__Click(object sender, System.EventArgs e)
        {
            int pageNumber = 0;
            switch (((System.Web.UI.WebControls.Button)sender).CommandArgument.ToUpper())
            {
                case "F":
                    this.Repeater1_PageNumber = 0;
                    break;
                case "P":
                    if (Repeater1_PageNumber > 0)
                        Repeater1_PageNumber--;
                    break;
                case "N":
                    Repeater1_PageNumber++;
                    break;
                case "L":
                    this.Repeater1_PageNumber = -1;
                    break;
            }

            if (Int32.TryParse(((System.Web.UI.WebControls.Button)sender).CommandArgument, out pageNumber))
            {
                this.Repeater1_PageNumber = pageNumber;
            }
        }
        /// <summary>
        /// Maps each repeater item's UniqueID to "ARM_ID=&lt;id&gt;" for its row. It is kept in
        /// ViewState so that DataPage_Load can find the clicked row on the next postback, and it is
        /// null until StartListControls has run once.
        /// </summary>
        public Hashtable Repeater1Index
        {
            get
            {
                if (this.ViewState["Repeater1Index"] != null)
                    return (Hashtable)this.ViewState["Repeater1Index"];
                else

                    return null;
            }
            set { this.ViewState["Repeater1Index"] = value; }
        }
        /// <summary>
        /// Runs once for each repeater item. Header items carry no row, so only the key map and the
        /// labels of data items are touched.
        /// </summary>
        private void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {

            object boundItem = e.Item.DataItem;
            // Rows from a DataView arrive as DataRowView and are unwrapped so that both row
            // sources go through the same DataRow path.
            if (boundItem is System.Data.DataRowView) boundItem = ((System.Data.DataRowView)boundItem).Row;
            DataRow Row = boundItem as DataRow;
            if (Row != null)
            {
                // Passing the DataRow makes DataListProviderSinc position the provider by row, so
                // the null map argument is not used on this path.
                DataListProviderSinc(Row, null, PageProvider.Repeater1RepeaterProvider.DataProvider);
                // With ARM_ID 42 the entry is "ARM_ID=42"; DataListProviderSinc later splits it on
                // '=' to rebuild the lookup.
                Repeater1Index[e.Item.UniqueID] = "ARM_ID=" + Row["ARM_ID"].ToString();
            }

            switch (e.Item.ItemType)
            {
                case ListItemType.Header:
                    break;
                case ListItemType.Item:

                    if (Row != null)
                    {
                        // Item and AlternatingItem templates hold separate label IDs, so the same
                        // eight columns are filled twice below with different names. Angle
                        // brackets are escaped before Mask.ApplyMask, so the mask always receives
                        // escaped text.
                        RadLabel Label3 = e.Item.FindControl("Label3") as RadLabel;
                        Label3.Text = Row["ARM_ID"].ToString();
                        Label3.Text = Label3.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label3.Text = Mask.ApplyMask(Label3.Text, "9999999999", "NUMBER");

                        RadLabel Label6 = e.Item.FindControl("Label6") as RadLabel;
                        Label6.Text = Row["ARM_NUM_DO_REGISTRO"].ToString();
                        Label6.Text = Label6.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label6.Text = Mask.ApplyMask(Label6.Text, "9999999999", "NUMBER");

                        RadLabel Label9 = e.Item.FindControl("Label9") as RadLabel;
                        Label9.Text = Row["ARM_NUM_DA_ARMA"].ToString();
                        Label9.Text = Label9.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label9.Text = Mask.ApplyMask(Label9.Text, "@!", "TEXT");

                        RadLabel Label12 = e.Item.FindControl("Label12") as RadLabel;
                        Label12.Text = Row["ARM_NUM_SINARM"].ToString();
                        Label12.Text = Label12.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label12.Text = Mask.ApplyMask(Label12.Text, "9999/999999999-99", "TEXT");

                        RadLabel Label15 = e.Item.FindControl("Label15") as RadLabel;
                        Label15.Text = Row["ARM_ESPECIE"].ToString();
                        Label15.Text = Label15.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label15.Text = Mask.ApplyMask(Label15.Text, "9999999999", "NUMBER");

                        RadLabel Label18 = e.Item.FindControl("Label18") as RadLabel;
                        Label18.Text = Row["ARM_MODELO_M"].ToString();
                        Label18.Text = Label18.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label18.Text = Mask.ApplyMask(Label18.Text, "9999999999", "NUMBER");

                        RadLabel Label21 = e.Item.FindControl("Label21") as RadLabel;
                        Label21.Text = Row["ARM_CALIBRE"].ToString();
                        Label21.Text = Label21.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label21.Text = Mask.ApplyMask(Label21.Text, "9999999999", "NUMBER");

                        RadLabel Label24 = e.Item.FindControl("Label24") as RadLabel;
                        Label24.Text = Row["ARM_MARCA"].ToString();
                        Label24.Text = Label24.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label24.Text = Mask.ApplyMask(Label24.Text, "@!", "TEXT");

                        RadLabel Label27 = e.Item.FindControl("Label27") as RadLabel;
                        Label27.Text = Row["ARM_COMPRIMENTO_CANO"].ToString();
                        Label27.Text = Label27.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label27.Text = Mask.ApplyMask(Label27.Text, "@!", "TEXT");

                    }

                    break;
                case ListItemType.AlternatingItem:

                    if (Row != null)
                    {
                        RadLabel Label4 = e.Item.FindControl("Label4") as RadLabel;
                        Label4.Text = Row["ARM_ID"].ToString();
                        Label4.Text = Label4.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label4.Text = Mask.ApplyMask(Label4.Text, "9999999999", "NUMBER");

                        RadLabel Label7 = e.Item.FindControl("Label7") as RadLabel;
                        Label7.Text = Row["ARM_NUM_DO_REGISTRO"].ToString();
                        Label7.Text = Label7.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label7.Text = Mask.ApplyMask(Label7.Text, "9999999999", "NUMBER");

                        RadLabel Label10 = e.Item.FindControl("Label10") as RadLabel;
                        Label10.Text = Row["ARM_NUM_DA_ARMA"].ToString();
                        Label10.Text = Label10.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label10.Text = Mask.ApplyMask(Label10.Text, "@!", "TEXT");

                        RadLabel Label13 = e.Item.FindControl("Label13") as RadLabel;
                        Label13.Text = Row["ARM_NUM_SINARM"].ToString();
                        Label13.Text = Label13.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label13.Text = Mask.ApplyMask(Label13.Text, "9999/999999999-99", "TEXT");

                        RadLabel Label16 = e.Item.FindControl("Label16") as RadLabel;
                        Label16.Text = Row["ARM_ESPECIE"].ToString();
                        Label16.Text = Label16.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label16.Text = Mask.ApplyMask(Label16.Text, "9999999999", "NUMBER");

                        RadLabel Label19 = e.Item.FindControl("Label19") as RadLabel;
                        Label19.Text = Row["ARM_MODELO_M"].ToString();
                        Label19.Text = Label19.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label19.Text = Mask.ApplyMask(Label19.Text, "9999999999", "NUMBER");

                        RadLabel Label22 = e.Item.FindControl("Label22") as RadLabel;
                        Label22.Text = Row["ARM_CALIBRE"].ToString();
                        Label22.Text = Label22.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label22.Text = Mask.ApplyMask(Label22.Text, "9999999999", "NUMBER");

                        RadLabel Label25 = e.Item.FindControl("Label25") as RadLabel;
                        Label25.Text = Row["ARM_MARCA"].ToString();
                        Label25.Text = Label25.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label25.Text = Mask.ApplyMask(Label25.Text, "@!", "TEXT");

                        RadLabel Label28 = e.Item.FindControl("Label28") as RadLabel;
                        Label28.Text = Row["ARM_COMPRIMENTO_CANO"].ToString();
                        Label28.Text = Label28.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label28.Text = Mask.ApplyMask(Label28.Text, "@!", "TEXT");

                    }

                    break;

            }
        }

        /// <summary>
        /// Sends the list back to the first page on its next bind.
        /// </summary>
        public override void ResetRepeaterList()
        {
            Repeater1_PageNumber = 0;

        }

        #endregion

        #endregion

        #region GetFilledDataItem

        /// <summary>
        /// Only refreshes the alias variables from the item; the block for non-Normal postbacks
        /// does nothing.
        /// </summary>
        public override void UpdateItemFromControl(zentatro.DataProviders.GeneralDataProviderItem Item)
        {

            if (PageState != FormStateEnum.Normal && this.IsPostBack)
            {
            }

            InitializeAlias(Item);
        }

        /// <summary>
        /// Builds the item the base page works with. Outside the Normal state it is a fresh item
        /// from GetDataProviderItem; in the Normal state it is the current record at PageNumber in
        /// the main provider.
        /// </summary>
        public override zentatro.DataProviders.GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
        {
            zentatro.DataProviders.GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);

            if (PageState != FormStateEnum.Normal)
            {
            }
            else
            {
                Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, zentatro.DataProviders.FormPositioningEnum.CurrentRecord);
            }

            // With validation on, the aliases are refreshed first so that validation can read
            // them; auxiliary tables are filled only in the Edit state.
            if (EnableValidation)
            {
                InitializeAlias(Item);

                if (PageState == FormStateEnum.Edit)
                {
                    // preenche tabelas auxiliares

                    FillAuxiliarTables();
                }

                PageProvider.Validate(Item);
            }

            // Any validation errors on the item are merged into the page's error list; a null item
            // adds nothing.
            if (Item != null) PageErrors.Add(Item.Errors);

            return Item;
        }
        #endregion

        #region DefineMask - Mascara nos campos

        public override void DefineMask()
        {
        }

        #endregion

        #region DefineStartScripts - Script de Inicialização

        public override void DefineStartScripts()
        {
            Utility.SetControlTabOnEnter(txtPesquisa);
        }

        #endregion

        #region DisableEnableContros - Desabilita ou habilita Campos Conforme Estado da pagina

        /// <summary>
        /// Empty here, so the enable and disable calls in OnInit, ClearFields and PageEdit have no
        /// effect on this page.
        /// </summary>
        public override void DisableEnableContros(bool Action)
        {
        }

        #endregion

        #region ClearFields - Limpa alguns campos da pagina

        /// <summary>
        /// The clearing branch is empty. Because PageInsert is false, controls are disabled in the
        /// Normal state and enabled in any other state.
        /// </summary>
        public override void ClearFields(bool ShouldClearFields)
        {
            if (ShouldClearFields)
            {
            }
            if (!PageInsert && PageState == FormStateEnum.Normal) DisableEnableContros(false);
            else DisableEnableContros(true);
        }

        #endregion

        #region ShowInitialValues - Show Initial Values

        public override void ShowInitialValues()
        {
        }
        public override void PageEdit()
        {
            DisableEnableContros(true);
            base.PageEdit();

        }
        #endregion

        #region ShowFormulas

        /// <summary>
        /// Escapes angle brackets in Label1's text so that it renders as plain text.
        /// </summary>
        public override void ShowFormulas()
        {
            Label1.Text = Label1.Text.Replace("<", "&lt;");
            Label1.Text = Label1.Text.Replace(">", "&gt;");
        }
        #endregion

        #region DefinePageContent

        /// <summary>
        /// Masks are applied to the search box before the base class fills the page content.
        /// </summary>
        public override void DefinePageContent(zentatro.DataProviders.GeneralDataProviderItem Item)
        {
            ApplyMasks(txtPesquisa);
            InitializePageContent();

            base.DefinePageContent(Item);
        }

        #endregion

        #region Inicializa variaveis de Alias

        /// <summary>
        /// Fills every Field variable from the current item and republishes them all in a new
        /// AliasVariables dictionary, so no value from an earlier call survives. Each column is
        /// read separately, and any failure, including a missing column or a null Item, sets only
        /// that field to its default: 0, "" or null. PageProvider.AliasVariables is replaced before
        /// any reading starts.
        /// </summary>
        public override void InitializeAlias(zentatro.DataProviders.GeneralDataProviderItem Item)
        {
            #region ControlVariables

            PageProvider.AliasVariables = new Dictionary<string, object>();

            PageProvider.AliasVariables.Clear();
            try
            {
                // The search text is read from the box on every call; this is the value
                // StartListControls puts into the filter.
                PesquisaValorField = txtPesquisa.Text;
            }
            catch
            {
                PesquisaValorField = "";
            }


            try
            {
                // Numeric columns are parsed from the formatted value with the current culture and
                // default integer style, so formatted text with group separators or other
                // characters fails and leaves 0.
                ARM_IDField = Int64.Parse(Item["ARM_ID"].GetFormattedValue(),
                    System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                ARM_IDField = 0;
            }


            try
            {
                ARM_NUM_DO_REGISTROField = Int64.Parse(Item["ARM_NUM_DO_REGISTRO"].GetFormattedValue(),
                    System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                ARM_NUM_DO_REGISTROField = 0;
            }


            try
            {
                // A date that cannot be parsed in the current culture leaves the field null, not
                // DateTime.MinValue.
                ARM_DATA_DE_VENC_REGISTROField = DateTime.Parse(Item["ARM_DATA_DE_VENC_REGISTRO"].GetFormattedValue(),
                    System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                ARM_DATA_DE_VENC_REGISTROField = null;
            }


            try
            {
                ARM_DATA_INDETERMINADOField = Item["ARM_DATA_INDETERMINADO"].GetFormattedValue();
            }
            catch
            {
                ARM_DATA_INDETERMINADOField = "";
            }


            try
            {
                ARM_RAZAO_SOCIALField = Item["ARM_RAZAO_SOCIAL"].GetFormattedValue();
            }
            catch
            {
                ARM_RAZAO_SOCIALField = "";
            }


            try
            {
                ARM_CNPJ_CPFField = Item["ARM_CNPJ_CPF"].GetFormattedValue();
            }
            catch
            {
                ARM_CNPJ_CPFField = "";
            }


            try
            {
                ARM_CPFField = Item["ARM_CPF"].GetFormattedValue();
            }
            catch
            {
                ARM_CPFField = "";
            }


            try
            {
                ARM_NUM_SINARMField = Item["ARM_NUM_SINARM"].GetFormattedValue();
            }
            catch
            {
                ARM_NUM_SINARMField = "";
            }


            try
            {
                ARM_ESPECIEField = Int64.Parse(Item["ARM_ESPECIE"].GetFormattedValue(),
                    System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                ARM_ESPECIEField = 0;
            }


            try
            {
                ARM_MARCAField = Item["ARM_MARCA"].GetFormattedValue();
            }
            catch
            {
                ARM_MARCAField = "";
            }


            try
            {
                ARM_MODELO_MField = Int64.Parse(Item["ARM_MODELO_M"].GetFormattedValue(),
                    System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                ARM_MODELO_MField = 0;
            }


            try
            {
                ARM_NUM_DA_ARMAField = Item["ARM_NUM_DA_ARMA"].GetFormattedValue();
            }
            catch
            {
                ARM_NUM_DA_ARMAField = "";
            }


            try
            {
                ARM_CALIBREField = Int64.Parse(Item["ARM_CALIBRE"].GetFormattedValue(),
                    System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                ARM_CALIBREField = 0;
            }


            try
            {
                ARM_CAPACIDADE_DE_TIROField = Item["ARM_CAPACIDADE_DE_TIRO"].GetFormattedValue();
            }
            catch
            {
                ARM_CAPACIDADE_DE_TIROField = "";
            }


            try
            {
                ARM_FUNCIONAMENTOField = Item["ARM_FUNCIONAMENTO"].GetFormattedValue();
            }
            catch
            {
                ARM_FUNCIONAMENTOField = "";
            }


            try
            {
                ARM_ACABAMENTOField = Item["ARM_ACABAMENTO"].GetFormattedValue();
            }
            catch
            {
                ARM_ACABAMENTOField = "";
            }


            try
            {
                ARM_QUANTIDADE_CANOField = Int64.Parse(Item["ARM_QUANTIDADE_CANO"].GetFormattedValue(),
                    System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                ARM_QUANTIDADE_CANOField = 0;
            }


            try
            {
                ARM_COMPRIMENTO_CANOField = Item["ARM_COMPRIMENTO_CANO"].GetFormattedValue();
            }
            catch
            {
                ARM_COMPRIMENTO_CANOField = "";
            }


            try
            {
                ARM_TP_DE_ALMAField = Item["ARM_TP_DE_ALMA"].GetFormattedValue();
            }
            catch
            {
                ARM_TP_DE_ALMAField = "";
            }


            try
            {
                ARM_QT_DE_RAIASField = Int64.Parse(Item["ARM_QT_DE_RAIAS"].GetFormattedValue(),
                    System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                ARM_QT_DE_RAIASField = 0;
            }


            try
            {
                ARM_SENTIDO_RAIASField = Item["ARM_SENTIDO_RAIAS"].GetFormattedValue();
            }
            catch
            {
                ARM_SENTIDO_RAIASField = "";
            }


            try
            {
                ARM_PAIS_DE_FABRICACAOField = Item["ARM_PAIS_DE_FABRICACAO"].GetFormattedValue();
            }
            catch
            {
                ARM_PAIS_DE_FABRICACAOField = "";
            }


            try
            {
                ARM_STATUSField = Int64.Parse(Item["ARM_STATUS"].GetFormattedValue(),
                    System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                ARM_STATUSField = 0;
            }


            // Keys are the field names themselves. Add would throw on a duplicate key, which
            // cannot happen because the dictionary was created new at the start of this method.
            PageProvider.AliasVariables.Add("PesquisaValorField", PesquisaValorField);

            PageProvider.AliasVariables.Add("ARM_IDField", ARM_IDField);
            PageProvider.AliasVariables.Add("ARM_NUM_DO_REGISTROField", ARM_NUM_DO_REGISTROField);
            PageProvider.AliasVariables.Add("ARM_DATA_DE_VENC_REGISTROField", ARM_DATA_DE_VENC_REGISTROField);
            PageProvider.AliasVariables.Add("ARM_DATA_INDETERMINADOField", ARM_DATA_INDETERMINADOField);
            PageProvider.AliasVariables.Add("ARM_RAZAO_SOCIALField", ARM_RAZAO_SOCIALField);
            PageProvider.AliasVariables.Add("ARM_CNPJ_CPFField", ARM_CNPJ_CPFField);
            PageProvider.AliasVariables.Add("ARM_CPFField", ARM_CPFField);
            PageProvider.AliasVariables.Add("ARM_NUM_SINARMField", ARM_NUM_SINARMField);
            PageProvider.AliasVariables.Add("ARM_ESPECIEField", ARM_ESPECIEField);
            PageProvider.AliasVariables.Add("ARM_MARCAField", ARM_MARCAField);
            PageProvider.AliasVariables.Add("ARM_MODELO_MField", ARM_MODELO_MField);
            PageProvider.AliasVariables.Add("ARM_NUM_DA_ARMAField", ARM_NUM_DA_ARMAField);
            PageProvider.AliasVariables.Add("ARM_CALIBREField", ARM_CALIBREField);
            PageProvider.AliasVariables.Add("ARM_CAPACIDADE_DE_TIROField", ARM_CAPACIDADE_DE_TIROField);
            PageProvider.AliasVariables.Add("ARM_FUNCIONAMENTOField", ARM_FUNCIONAMENTOField);
            PageProvider.AliasVariables.Add("ARM_ACABAMENTOField", ARM_ACABAMENTOField);
            PageProvider.AliasVariables.Add("ARM_QUANTIDADE_CANOField", ARM_QUANTIDADE_CANOField);
            PageProvider.AliasVariables.Add("ARM_COMPRIMENTO_CANOField", ARM_COMPRIMENTO_CANOField);
            PageProvider.AliasVariables.Add("ARM_TP_DE_ALMAField", ARM_TP_DE_ALMAField);
            PageProvider.AliasVariables.Add("ARM_QT_DE_RAIASField", ARM_QT_DE_RAIASField);
            PageProvider.AliasVariables.Add("ARM_SENTIDO_RAIASField", ARM_SENTIDO_RAIASField);
            PageProvider.AliasVariables.Add("ARM_PAIS_DE_FABRICACAOField", ARM_PAIS_DE_FABRICACAOField);
            PageProvider.AliasVariables.Add("ARM_STATUSField", ARM_STATUSField);


            // Also exposes the page itself to whatever reads the alias variables.
            PageProvider.AliasVariables.Add("BasePage", this);

            #endregion

        }

        #endregion

        #region Declaração das funções para eventos criados com JavaScript Via Script Writer

        /// <summary>
        /// Opens the registration page for the row whose button was clicked. DataPage_Load has
        /// already moved the repeater provider onto that row, so Item["ARM_ID"] is that row's key,
        /// for example Param_Id=42.
        /// </summary>
        protected void ___Button2_OnClick(object sender, System.EventArgs e)
        {
            bool CanRefresh = true;

            try
            {
                try
                // Navega para uma página utilizando os campos que se repetem em sua composição como parâmetro
                {
                    // Convert.ToInt32 throws if the key is not convertible; the outer catch turns
                    // that into a page error.
                    string[] nextUrls = new string[] { "../Armaria/Cadastro_de_Armas.aspx?Param_Id=" + Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["ARM_ID"].GetValue()).ToString() };
                    if (nextUrls != null)
                        foreach (string nextUrl in nextUrls)
                            if (!IsPostBack)
                                ClientScript.RegisterStartupScript(GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + nextUrl + "','WindowHome', { Modal: false, Center: true });</script>");
                            else
                                AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + nextUrl + "','WindowHome', { Modal: false, Center: true });");
                }
                catch (Exception)
                {
                    // Passes the exception to the outer catch unchanged.
                    throw;
                }
            }
            catch (Exception error)
            {
                // Failures are reported in the page's error label; the exception does not leave
                // the handler.
                CanRefresh = false;

                PageErrors.Add("Error", error.Message);
                ShowErrors();
            }
        }
        /// <summary>
        /// Does the same as the handler above: it opens the registration page for the clicked row's
        /// ARM_ID.
        /// </summary>
        protected void ___Button3_OnClick(object sender, System.EventArgs e)
        {
            bool CanRefresh = true;

            try
            {
                try
                // Navega para uma página utilizando os campos que se repetem em sua composição como parâmetro
                {
                    string[] nextUrls = new string[] { "../Armaria/Cadastro_de_Armas.aspx?Param_Id=" + Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["ARM_ID"].GetValue()).ToString() };
                    if (nextUrls != null)
                        foreach (string nextUrl in nextUrls)
                            if (!IsPostBack)
                                ClientScript.RegisterStartupScript(GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + nextUrl + "','WindowHome', { Modal: false, Center: true });</script>");
                            else
                                AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + nextUrl + "','WindowHome', { Modal: false, Center: true });");
                }
                catch (Exception)
                {
                    throw;
                }
            }
            catch (Exception error)
            {
                CanRefresh = false;

                PageErrors.Add("Error", error.Message);
                ShowErrors();
            }
        }

        #endregion

        #region Page Events
        /// <summary>
        /// The list is bound after Load and after postback events, so a page change or search made
        /// in this request is shown at once.
        /// </summary>
        protected override void OnLoadComplete(EventArgs e)
        {
            StartListControls();
            base.OnLoadComplete(e);
        }
        /// <summary>
        /// Moves Provider onto one record. A DataRow is located directly. Any other value is taken
        /// as a key into Repeaterindex, whose stored text holds name=value pairs separated by '§';
        /// "ARM_ID=42" becomes {ARM_ID: "42"} and is passed to FindRecord. Repeaterindex must not
        /// be null on that path, and an unknown key or an empty map leaves the provider where it
        /// was.
        /// </summary>
        public void DataListProviderSinc(Object LineIndex, Hashtable Repeaterindex, zentatro.DataProviders.GeneralDataProvider Provider)
        {
            if (LineIndex is System.Data.DataRow)
            {
                Provider.LocateRecordByRow((System.Data.DataRow)LineIndex);
            }
            else
            {
                if (Repeaterindex.Count > 0)
                {
                    if (Repeaterindex.ContainsKey(LineIndex))
                    {
                        Dictionary<string, object> Valores = new Dictionary<string, object>();
                        string[] pairs = Repeaterindex[LineIndex].ToString().Split('§');

                        foreach (string pair in pairs)
                        {
                            // Each pair is split at its first '=', so the value may itself contain
                            // '='.
                            Valores.Add(pair.Substring(0, pair.IndexOf("=")), pair.Substring(pair.IndexOf("=") + 1));
                        }
                        Provider.FindRecord(Valores);
                    }
                }
            }

        }

        /// <summary>
        /// On postback, works out which control raised the event so that the provider can be
        /// positioned on that control's repeater row before click handlers read it.
        /// </summary>
        private void DataPage_Load(object sender, System.EventArgs e)
        {
            if (this.IsPostBack)
            {
                string controlname = Request["__EVENTTARGET"];
                int k = controlname.LastIndexOf("$");

                // With no '$' in the event target, the control name is taken from a
                // "|TargetControl:" marker in the event argument instead.
                if (k == -1)
                {
                    controlname = Request["__EVENTARGUMENT"];
                    int TargetIndex = controlname.LastIndexOf("|TargetControl:");
                    if (TargetIndex > -1)
                    {
                        // 15 is the length of "|TargetControl:". For
                        // "x|TargetControl:Repeater1$ctl01$Button2|y", TargetIndex is 1, the next
                        // '|' is at 39, k = 39 - 15 - 1 = 23, and the substring from 16 is
                        // "Repeater1$ctl01$Button2". With no later '|', the name runs to the end.
                        k = controlname.IndexOf("|", TargetIndex + 1) > -1 ? controlname.IndexOf("|", TargetIndex + 1) - 15 - TargetIndex : controlname.Length - 15 - TargetIndex;
                        controlname = controlname.Substring(TargetIndex + 15, k);
                    }
                }
                k = controlname.LastIndexOf("$");

                // Only events raised inside Repeater1 need row positioning; other controls are
                // ignored here.
                if (controlname.StartsWith("Repeater1$") && k != -1)
                {
                    PageShow(zentatro.DataProviders.FormPositioningEnum.CurrentRecord);

                    // Drops the last segment and trims until one '$' is left, so
                    // "Repeater1$ctl01$Button2" becomes "Repeater1$ctl01", the form of the item
                    // UniqueID that ItemDataBound stored as the key.
                    string EditLinha = controlname.Substring(0, k);
                    while (EditLinha.Count(c => c.Equals('$')) > 1)
                    {
                        EditLinha = EditLinha.Substring(0, EditLinha.LastIndexOf("$"));
                    }
                    DataListProviderSinc(EditLinha, Repeater1Index, PageProvider.Repeater1RepeaterProvider.DataProvider);
                }
            }
        }
        #endregion

        #region External Cascading Comands

        /// <summary>
        /// Server command requests are handled as local ones by forwarding them unchanged to the
        /// base class.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            base.ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }

        #endregion
    }
}

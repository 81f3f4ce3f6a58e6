/*
 * Lists records from the tb_mat_belico table in a paged repeater, filtered by the text typed in
 * txtPesquisa, and opens a registration page for the clicked row or for a blank one. OnInit wires
 * the ajax panel, the error label and DataPage_Load. On a postback, DataPage_Load works out which
 * repeater row raised the event and moves the repeater's data provider onto that record, using the
 * row keys kept in ViewState. Pager and button click handlers then run, and OnLoadComplete calls
 * StartListControls, which builds the filter, picks the page and rebinds. InitializeAlias copies
 * the search text and the current item's columns into public fields and into
 * PageProvider.AliasVariables.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Telerik.Web.UI;
using COMPONENTS.Data;
using Telerik.Reporting;
using zentatro.DataProviders;

namespace zentatro.DataPages { 
////////////////////////////////////////////////
//				CODE-BEHIND AREA              //
////////////////////////////////////////////////
public class Material_B_lico_Listagem : GeneralDataPage, System.Web.SessionState.IRequiresSessionState
{
      // Page Attributes
               
      protected System.Web.UI.HtmlControls.HtmlHead Head1;
      protected System.Web.UI.ScriptManager MainScriptManager;
      protected System.Web.UI.WebControls.Label labModuleTitle;
      protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
      protected Telerik.Web.UI.RadLabel Label1;
      protected Telerik.Web.UI.RadTextBox txtPesquisa;
      protected System.Web.UI.HtmlControls.HtmlGenericControl ___DIVtxtPesquisa;
      protected System.Web.UI.WebControls.Button Button1;
      protected System.Web.UI.WebControls.Repeater  Repeater1;
      protected System.Web.UI.WebControls.Button  __Pager1__Button1;
      protected System.Web.UI.WebControls.Button  __Pager1__Button2;
      protected System.Web.UI.WebControls.Button  __Pager1__Button3;
      protected System.Web.UI.WebControls.Button  __Pager1__Button4;
      protected System.Web.UI.WebControls.Button  __Pager1__Button5;
      protected System.Web.UI.WebControls.Button  __Pager1__Button6;
      protected System.Web.UI.WebControls.Button  __Pager1__Button7;
      protected System.Web.UI.WebControls.Button  __Pager1__Button8;
      protected System.Web.UI.WebControls.Button  __Pager1__Button9;
      protected System.Web.UI.WebControls.Panel  Pager1;
      protected System.Web.UI.WebControls.Label labError;
      protected System.Web.UI.WebControls.Button Button7;
      protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
      protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
      protected System.Web.UI.HtmlControls.HtmlForm Form1;
      protected new System.Web.Profile.DefaultProfile Profile { 
          get { 
              return ((System.Web.Profile.DefaultProfile)(base.Context.Profile));
          }
      }
      protected new ASP.global_asax ApplicationInstance { 
          get { 
              return ((ASP.global_asax)(base.Context.ApplicationInstance));
          }
      }
      
      /// <summary>
      /// Built by CreateProvider. The filter, paging, record lookup and navigation code all reach
      /// the repeater's data provider through this object, so it must exist before any of them
      /// runs.
      /// </summary>
      protected zentatro.DataProviders.Material_B_lico_ListagemPageProvider PageProvider;
      
      // Page Events

      public override string FormID { get { return "24101"; } }
      public override string TableName { get { return "tb_mat_belico"; } }
      public override string DatabaseName { get { return "gcm"; } }
      public override string PageName { get { return "Material_B_lico_Listagem.aspx"; } }
      public override string ProjectID { get { return "1E7059CF"; } }
      public override string TableParameters {get { return "false"; } }

      /// <summary>
      /// Because PageInsert is false, OnInit and ClearFields call DisableEnableContros(false) in
      /// Normal state. CanEdit, CanInsert and CanDelete call their validation method each time they
      /// are read.
      /// </summary>
      public override bool PageInsert {get { return false; } }
      public override bool CanEdit {get { return UpdateValidation(); } }
      public override bool CanInsert {get { return InsertValidation(); } }
      public override bool CanDelete {get { return DeleteValidation(); } }
      public override bool CanView{get { return true; } }
      public override bool OpenInEditMode {get { return false; } }

      /// <summary>
      /// Binds a new page provider to this page. StartListControls, the item binding and the click
      /// handlers all dereference PageProvider.
      /// </summary>
      public override void CreateProvider() 
      {
          PageProvider = new zentatro.DataProviders.Material_B_lico_ListagemPageProvider(this);
      }

      private void InitializePageContent()
      {
        
        
        
      }  
      
      /// <summary>
      /// The ajax panel and error label are assigned before base.OnInit so the base page can use
      /// them. On a postback, the ajax response asks the client to run InitializeClient 100 ms
      /// later.
      /// </summary>
      protected override void OnInit(EventArgs e)
      {
            this.AjaxPanel = MainAjaxPanel;
            if (this.IsPostBack) 
              this.AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
        
        this.ErrorLabel = labError;
        
        
        
        // With PageInsert false, controls start disabled. This page's override of
        // DisableEnableContros has an empty body.
        if (!this.PageInsert) DisableEnableContros(false);
            
        // DataPage_Load is hooked here so it runs on Load, before the control events and before
        // OnLoadComplete rebinds the list.
        this.Load += new System.EventHandler(this.DataPage_Load);
        base.OnInit(e);
      }
      /// <summary>
      /// Rebuilds the list on every request: resets the row-key index, sets the SQL filter, lets
      /// the pager pick the page's data, and binds the repeater.
      /// </summary>
      private void StartListControls()
      {
        // A fresh table per bind, so ViewState only holds keys for the rows on the page just
        // rendered.
        Repeater1Index = new Hashtable();
        PageProvider.Repeater1RepeaterProvider.DataProvider.PrepareSelectCountCommands(); 
        
        // When viewing is not allowed, the filter "1 = 2" is never true, so the repeater renders
        // no rows.
        if (!Utility.CheckAllowView(this))
        {
          PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
        }
        else
        {
          try
          {
             // Matches the search text anywhere in MATBEL_DESCRICAO or MATBEL_MODELO. For example,
             // typing abc compares both columns with LIKE against the ToSql form of %abc%. An
             // empty search gives %%, which matches every non-null value. PesquisaValorField holds
             // whatever InitializeAlias last copied from txtPesquisa.
             PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "(" + Dao.PoeColAspas("MATBEL_DESCRICAO") + " LIKE " + Dao.ToSql("%"+this.PesquisaValorField+"%",FieldType.String) + 
" ) or " + Dao.PoeColAspas("MATBEL_MODELO") + " LIKE " + Dao.ToSql("%"+this.PesquisaValorField+"%",FieldType.String) + 
"";
          }
          catch
          {
            // If building the filter throws, the list is left empty rather than unfiltered.
            PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2"; 
          }
        }
        // The page number goes through a local variable because ControlPagesButtons takes it by
        // ref. The value it leaves there is stored back, so the next postback starts from the page
        // actually shown, including after "L" set it to -1.
        int Repeater1CurrentPage = this.Repeater1_PageNumber;
        Repeater1.DataSource = RepeaterPagerControler.ControlPagesButtons(Pager1, 5, 20, ref Repeater1CurrentPage, true, true, PageProvider.Repeater1RepeaterProvider.DataProvider );
          this.Repeater1_PageNumber = Repeater1CurrentPage;
        // Attached before DataBind so every item, including the header, goes through
        // Repeater1_ItemDataBound.
        this.Repeater1.ItemDataBound +=  new RepeaterItemEventHandler(Repeater1_ItemDataBound); 
        Repeater1.DataBind();
      }
     

      /// <summary>
      /// Current pager page, kept in ViewState across postbacks. Reads 0 when nothing is stored
      /// yet, as on the first request.
      /// </summary>
      public int Repeater1_PageNumber {
          get {
              if (this.ViewState["Repeater1_PageNumber"] != null)  
                    return ((int)(this.ViewState["Repeater1_PageNumber"])); 
              else 
                    return 0;
          }
          set {
              this.ViewState["Repeater1_PageNumber"] = value;
          }
      }


      /// <summary>
      /// Handles every pager button through its CommandArgument: F goes to page 0, P steps back but
      /// not below 0, N adds one, L sets -1, and a number such as "3" jumps straight there. Any
      /// other text leaves the page unchanged. This runs as a postback event before OnLoadComplete,
      /// so StartListControls binds with the new value. For example, on page 2 "P" gives 1.
      /// </summary>
      public void __Pager1__Click(object sender, EventArgs e)
      {
        int pageNumber;
        switch (((Button)sender).CommandArgument.ToUpper())
        {
          case "F":
             Repeater1_PageNumber = 0;
             break;
          case "P":
            if (Repeater1_PageNumber > 0) Repeater1_PageNumber-=1;
            break;
          case "N":
             Repeater1_PageNumber +=1;
             break;
          case "L":
             Repeater1_PageNumber = -1; 
             break;
          default:
            if (int.TryParse(((Button)sender).CommandArgument, out pageNumber)) 
              Repeater1_PageNumber = pageNumber;  
            break;
        }

      }

      /// <summary>
      /// Maps each repeater item's UniqueID to a key string "MATBEL_ID=&lt;id&gt;". It lives in
      /// ViewState so DataPage_Load can find the clicked row's record on the next postback. Reads
      /// null when nothing is stored.
      /// </summary>
      public Hashtable Repeater1Index {
          get {
              if (this.ViewState["Repeater1Index"] != null) {
                  return ((System.Collections.Hashtable)(this.ViewState["Repeater1Index"]));
              }
              else
                  return null;
          }
          set {
              this.ViewState["Repeater1Index"] = value;
          }
      }
      /// <summary>
      /// Fills one repeater row. A DataRowView is unwrapped to its DataRow first, so both forms of
      /// data item are handled.
      /// </summary>
      private void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
      {
        object boundItem = e.Item.DataItem;
        if (boundItem is System.Data.DataRowView) 
            boundItem = ((System.Data.DataRowView)boundItem).Row;
        DataRow Row = boundItem as System.Data.DataRow;
        if (Row != null) 
        { 
          // Positions the data provider on this row. The index argument is null because the
          // DataRow branch of DataListProviderSinc does not read it.
          DataListProviderSinc(Row, null, PageProvider.Repeater1RepeaterProvider.DataProvider );
          // For example, an item with UniqueID Repeater1$ctl03 whose row has MATBEL_ID 57 is
          // stored as "MATBEL_ID=57". This relies on StartListControls having set Repeater1Index
          // before DataBind.
          Repeater1Index[e.Item.UniqueID] = "MATBEL_ID="+Row["MATBEL_ID"].ToString();
        }
        // Item and AlternatingItem fill the same columns, but into differently named labels
        // because each template has its own controls. Header and other types get nothing.
        switch (e.Item.ItemType)
        {
          case ListItemType.Header:
            break;
          case ListItemType.Item:
            if (Row != null) {
              RadLabel Label3 = (RadLabel)e.Item.FindControl("Label3");
              Label3.Text = Row["MATBEL_ID"].ToString();
              // The angle brackets are escaped before the mask is applied, so the label never
              // receives raw markup from the column value.
              Label3.Text = Label3.Text.Replace("<", "&lt;").Replace(">", "&gt;");
              // Numeric columns use the "9999999999" NUMBER mask, and text columns use the "@!"
              // TEXT mask.
              Label3.Text = Mask.ApplyMask(Label3.Text, "9999999999", "NUMBER");
              RadLabel Label6 = (RadLabel)e.Item.FindControl("Label6");
              Label6.Text = Row["MATBEL_DESCRICAO"].ToString();
              Label6.Text = Label6.Text.Replace("<", "&lt;").Replace(">", "&gt;");
              Label6.Text = Mask.ApplyMask(Label6.Text, "@!", "TEXT");
              RadLabel Label9 = (RadLabel)e.Item.FindControl("Label9");
              Label9.Text = Row["MATBEL_MODELO"].ToString();
              Label9.Text = Label9.Text.Replace("<", "&lt;").Replace(">", "&gt;");
              Label9.Text = Mask.ApplyMask(Label9.Text, "@!", "TEXT");
              RadLabel Label15 = (RadLabel)e.Item.FindControl("Label15");
              Label15.Text = Row["MATBEL_GRUPO"].ToString();
              Label15.Text = Label15.Text.Replace("<", "&lt;").Replace(">", "&gt;");
              Label15.Text = Mask.ApplyMask(Label15.Text, "9999999999", "NUMBER");
              RadLabel Label18 = (RadLabel)e.Item.FindControl("Label18");
              Label18.Text = Row["MATBEL_SUBGRUPO"].ToString();
              Label18.Text = Label18.Text.Replace("<", "&lt;").Replace(">", "&gt;");
              Label18.Text = Mask.ApplyMask(Label18.Text, "9999999999", "NUMBER");
              RadLabel Label21 = (RadLabel)e.Item.FindControl("Label21");
              Label21.Text = Row["MATBEL_QTDE"].ToString();
              Label21.Text = Label21.Text.Replace("<", "&lt;").Replace(">", "&gt;");
              Label21.Text = Mask.ApplyMask(Label21.Text, "9999999999", "NUMBER");
              RadLabel Label30 = (RadLabel)e.Item.FindControl("Label30");
              // Dates are parsed through DateField and written as day/month/two-digit year. There
              // is no mask step for them, only escaping.
              Label30.Text = new COMPONENTS.Data.DateField("", Row["MATBEL_DATA_VENCIMENTO"].ToString()).GetFormattedValue("dd/MM/yy");
              Label30.Text = Label30.Text.Replace("<", "&lt;").Replace(">", "&gt;");
              RadLabel Label33 = (RadLabel)e.Item.FindControl("Label33");
              Label33.Text = new COMPONENTS.Data.DateField("", Row["MATBEL_DATA_FABRICACAO"].ToString()).GetFormattedValue("dd/MM/yy");
              Label33.Text = Label33.Text.Replace("<", "&lt;").Replace(">", "&gt;");
            }
            break;
          case ListItemType.AlternatingItem:
            if (Row != null) {
              // Same columns, escaping and masks as the Item branch, written into the alternating
              // template's labels.
              RadLabel Label4 = (RadLabel)e.Item.FindControl("Label4");
              Label4.Text = Row["MATBEL_ID"].ToString();
              Label4.Text = Label4.Text.Replace("<", "&lt;").Replace(">", "&gt;");
              Label4.Text = Mask.ApplyMask(Label4.Text, "9999999999", "NUMBER");
              RadLabel Label7 = (RadLabel)e.Item.FindControl("Label7");
              Label7.Text = Row["MATBEL_DESCRICAO"].ToString();
              Label7.Text = Label7.Text.Replace("<", "&lt;").Replace(">", "&gt;");
              Label7.Text = Mask.ApplyMask(Label7.Text, "@!", "TEXT");
              RadLabel Label10 = (RadLabel)e.Item.FindControl("Label10");
              Label10.Text = Row["MATBEL_MODELO"].ToString();
              Label10.Text = Label10.Text.Replace("<", "&lt;").Replace(">", "&gt;");
              Label10.Text = Mask.ApplyMask(Label10.Text, "@!", "TEXT");
              RadLabel Label16 = (RadLabel)e.Item.FindControl("Label16");
              Label16.Text = Row["MATBEL_GRUPO"].ToString();
              Label16.Text = Label16.Text.Replace("<", "&lt;").Replace(">", "&gt;");
              Label16.Text = Mask.ApplyMask(Label16.Text, "9999999999", "NUMBER");
              RadLabel Label19 = (RadLabel)e.Item.FindControl("Label19");
              Label19.Text = Row["MATBEL_SUBGRUPO"].ToString();
              Label19.Text = Label19.Text.Replace("<", "&lt;").Replace(">", "&gt;");
              Label19.Text = Mask.ApplyMask(Label19.Text, "9999999999", "NUMBER");
              RadLabel Label22 = (RadLabel)e.Item.FindControl("Label22");
              Label22.Text = Row["MATBEL_QTDE"].ToString();
              Label22.Text = Label22.Text.Replace("<", "&lt;").Replace(">", "&gt;");
              Label22.Text = Mask.ApplyMask(Label22.Text, "9999999999", "NUMBER");
              RadLabel Label31 = (RadLabel)e.Item.FindControl("Label31");
              Label31.Text = new COMPONENTS.Data.DateField("", Row["MATBEL_DATA_VENCIMENTO"].ToString()).GetFormattedValue("dd/MM/yy");
              Label31.Text = Label31.Text.Replace("<", "&lt;").Replace(">", "&gt;");
              RadLabel Label34 = (RadLabel)e.Item.FindControl("Label34");
              Label34.Text = new COMPONENTS.Data.DateField("", Row["MATBEL_DATA_FABRICACAO"].ToString()).GetFormattedValue("dd/MM/yy");
              Label34.Text = Label34.Text.Replace("<", "&lt;").Replace(">", "&gt;");
            }
            break;
          default:
            break;
        }
      }

      #region Utility
      
      /// <summary>
      /// Sends the list back to the first page on its next bind.
      /// </summary>
      public override void ResetRepeaterList() 
      {
        Repeater1_PageNumber = 0;

      }
     
      /// <summary>
      /// The branch for non-Normal postbacks has an empty body, so this only refreshes the alias
      /// variables from the item.
      /// </summary>
      public override void UpdateItemFromControl(GeneralDataProviderItem Item)
      {
        if (this.PageState != FormStateEnum.Normal && this.IsPostBack)
        {
          
        }
        InitializeAlias(Item);
      }
      /// <summary>
      /// Starts from an item the provider builds, replaces it with the record at PageNumber in
      /// Normal state, and optionally validates it. The item's errors are added to PageErrors
      /// whether or not validation ran, provided the item is not null.
      /// </summary>
      public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
      {
        GeneralDataProviderItem ReturnItem = PageProvider.GetDataProviderItem(this.DataProvider);

        if (this.PageState == FormStateEnum.Normal)
        {
          ReturnItem = PageProvider.MainProvider.DataProvider.SelectItem(this.PageNumber, FormPositioningEnum.CurrentRecord);

        }
        else
        {
          
        }

        if (EnableValidation) 
        {
          this.InitializeAlias(ReturnItem);
          // In Insert state the auxiliary tables are filled after aliases are set and before
          // validation.
          if (this.PageState == FormStateEnum.Insert) FillAuxiliarTables();
            
          PageProvider.Validate(ReturnItem);
        }

        if (ReturnItem != null) PageErrors.Add(ReturnItem.Errors);

        return ReturnItem;
      }

      public override void DefineMask()
      {
        
      }
      /// <summary>
      /// Pressing Enter in the search box moves focus as Tab would.
      /// </summary>
      public override void DefineStartScripts()
      {
          Utility.SetControlTabOnEnter(txtPesquisa);
        
      }
      
      public override void DisableEnableContros(bool Action)
      {
        
      }


      /// <summary>
      /// The ShouldClearFields branch has an empty body. Controls are disabled only in Normal
      /// state, because PageInsert is false, and enabled in any other state.
      /// </summary>
      public override void ClearFields(bool ShouldClearFields)
      {
        if (ShouldClearFields)
        {
          
        }
        if (!this.PageInsert && this.PageState == FormStateEnum.Normal) 
            DisableEnableContros(false);
        else
            DisableEnableContros(true);
        
      }
      public override void ShowInitialValues()
      {
        
        
      }
      /// <summary>
      /// Controls are enabled before the base edit logic runs.
      /// </summary>
      public override void PageEdit()
      {
        this.DisableEnableContros(true);
        base.PageEdit();
      }
      /// <summary>
      /// Escapes angle brackets in Label1's text before it is rendered.
      /// </summary>
      public override void ShowFormulas()
      {
        Label1.Text = Label1.Text.Replace("<", "&lt;");
        Label1.Text = Label1.Text.Replace(">", "&gt;");
        
      }
      /// <summary>
      /// The search box mask is applied before the page content is initialized and before the base
      /// class defines content.
      /// </summary>
      public override void DefinePageContent(GeneralDataProviderItem Item)
      {
        
        ApplyMasks(txtPesquisa);
        
        InitializePageContent();
        
        base.DefinePageContent(Item);    
      }
    

      /// <summary>
      /// Rebuilds PageProvider.AliasVariables from scratch on every call, so Add never meets an
      /// existing key. Each column is read from the item's formatted value and parsed with the
      /// current culture. A missing column or a value that does not parse falls back to 0, "" or a
      /// null date. For example, a MATBEL_QTDE that does not parse as a number becomes 0 instead of
      /// throwing.
      /// </summary>
      public override void InitializeAlias(GeneralDataProviderItem Item)
      {
        PageProvider.AliasVariables = new Dictionary<string,object>(); PageProvider.AliasVariables.Clear();
        try
        {
          // This captured search text is what StartListControls puts into the LIKE filter.
          PesquisaValorField = txtPesquisa.Text;
        }
        catch
        {
          PesquisaValorField = "";
        }
        try
        {
          MATBEL_IDField = long.Parse(Item["MATBEL_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
        }
        catch
        {
          MATBEL_IDField = 0;
        }
        try
        {
          MATBEL_DESCRICAOField = Item["MATBEL_DESCRICAO"].GetFormattedValue();
        }
        catch
        {
          MATBEL_DESCRICAOField = "";
        }
        try
        {
          MATBEL_MODELOField = Item["MATBEL_MODELO"].GetFormattedValue();
        }
        catch
        {
          MATBEL_MODELOField = "";
        }
        try
        {
          MATBEL_REFField = Item["MATBEL_REF"].GetFormattedValue();
        }
        catch
        {
          MATBEL_REFField = "";
        }
        try
        {
          MATBEL_FORNECEDORField = long.Parse(Item["MATBEL_FORNECEDOR"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
        }
        catch
        {
          MATBEL_FORNECEDORField = 0;
        }
        try
        {
          MATBEL_GRUPOField = long.Parse(Item["MATBEL_GRUPO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
        }
        catch
        {
          MATBEL_GRUPOField = 0;
        }
        try
        {
          MATBEL_SUBGRUPOField = long.Parse(Item["MATBEL_SUBGRUPO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
        }
        catch
        {
          MATBEL_SUBGRUPOField = 0;
        }
        try
        {
          MATBEL_QTDEField = long.Parse(Item["MATBEL_QTDE"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
        }
        catch
        {
          MATBEL_QTDEField = 0;
        }
        try
        {
          MATBEL_SERIEField = Item["MATBEL_SERIE"].GetFormattedValue();
        }
        catch
        {
          MATBEL_SERIEField = "";
        }
        try
        {
          MATBEL_LOTEField = Item["MATBEL_LOTE"].GetFormattedValue();
        }
        catch
        {
          MATBEL_LOTEField = "";
        }
        try
        {
          MATBEL_TAMANHOField = Item["MATBEL_TAMANHO"].GetFormattedValue();
        }
        catch
        {
          MATBEL_TAMANHOField = "";
        }
        try
        {
          MATBEL_EST_MINIMOField = long.Parse(Item["MATBEL_EST_MINIMO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
        }
        catch
        {
          MATBEL_EST_MINIMOField = 0;
        }
        try
        {
          MATBEL_EST_MAXIMOField = long.Parse(Item["MATBEL_EST_MAXIMO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
        }
        catch
        {
          MATBEL_EST_MAXIMOField = 0;
        }
        try
        {
          // A date that fails to parse is stored as null, not as DateTime.MinValue.
          MATBEL_DATA_VENCIMENTOField = DateTime.Parse(Item["MATBEL_DATA_VENCIMENTO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
        }
        catch
        {
          MATBEL_DATA_VENCIMENTOField = default(DateTime?);
        }
        try
        {
          MATBEL_DATA_FABRICACAOField = DateTime.Parse(Item["MATBEL_DATA_FABRICACAO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
        }
        catch
        {
          MATBEL_DATA_FABRICACAOField = default(DateTime?);
        }
        try
        {
          MATBEL_VALORField = double.Parse(Item["MATBEL_VALOR"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
        }
        catch
        {
          MATBEL_VALORField = 0;
        }
        try
        {
          MATBEL_OBSERVACAOField = Item["MATBEL_OBSERVACAO"].GetFormattedValue();
        }
        catch
        {
          MATBEL_OBSERVACAOField = "";
        }
        try
        {
          MATBEL_STATUSField = long.Parse(Item["MATBEL_STATUS"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
        }
        catch
        {
          MATBEL_STATUSField = 0;
        }
        // Each key is the name of the field it copies, and "BasePage" exposes the page itself to
        // whatever reads the dictionary.
        PageProvider.AliasVariables.Add("PesquisaValorField", PesquisaValorField);
        PageProvider.AliasVariables.Add("MATBEL_IDField", MATBEL_IDField);
        PageProvider.AliasVariables.Add("MATBEL_DESCRICAOField", MATBEL_DESCRICAOField);
        PageProvider.AliasVariables.Add("MATBEL_MODELOField", MATBEL_MODELOField);
        PageProvider.AliasVariables.Add("MATBEL_REFField", MATBEL_REFField);
        PageProvider.AliasVariables.Add("MATBEL_FORNECEDORField", MATBEL_FORNECEDORField);
        PageProvider.AliasVariables.Add("MATBEL_GRUPOField", MATBEL_GRUPOField);
        PageProvider.AliasVariables.Add("MATBEL_SUBGRUPOField", MATBEL_SUBGRUPOField);
        PageProvider.AliasVariables.Add("MATBEL_QTDEField", MATBEL_QTDEField);
        PageProvider.AliasVariables.Add("MATBEL_SERIEField", MATBEL_SERIEField);
        PageProvider.AliasVariables.Add("MATBEL_LOTEField", MATBEL_LOTEField);
        PageProvider.AliasVariables.Add("MATBEL_TAMANHOField", MATBEL_TAMANHOField);
        PageProvider.AliasVariables.Add("MATBEL_EST_MINIMOField", MATBEL_EST_MINIMOField);
        PageProvider.AliasVariables.Add("MATBEL_EST_MAXIMOField", MATBEL_EST_MAXIMOField);
        PageProvider.AliasVariables.Add("MATBEL_DATA_VENCIMENTOField", MATBEL_DATA_VENCIMENTOField);
        PageProvider.AliasVariables.Add("MATBEL_DATA_FABRICACAOField", MATBEL_DATA_FABRICACAOField);
        PageProvider.AliasVariables.Add("MATBEL_VALORField", MATBEL_VALORField);
        PageProvider.AliasVariables.Add("MATBEL_OBSERVACAOField", MATBEL_OBSERVACAOField);
        PageProvider.AliasVariables.Add("MATBEL_STATUSField", MATBEL_STATUSField);
        PageProvider.AliasVariables.Add("BasePage",this);
      }
      
      /// <summary>
      /// Public copies of the last values set by InitializeAlias. They keep these defaults until it
      /// first runs.
      /// </summary>
      public string PesquisaValorField = "";
      public long MATBEL_IDField = 0;
      public string MATBEL_DESCRICAOField = "";
      public string MATBEL_MODELOField = "";
      public string MATBEL_REFField = "";
      public long MATBEL_FORNECEDORField = 0;
      public long MATBEL_GRUPOField = 0;
      public long MATBEL_SUBGRUPOField = 0;
      public long MATBEL_QTDEField = 0;
      public string MATBEL_SERIEField = "";
      public string MATBEL_LOTEField = "";
      public string MATBEL_TAMANHOField = "";
      public long MATBEL_EST_MINIMOField = 0;
      public long MATBEL_EST_MAXIMOField = 0;
      public DateTime? MATBEL_DATA_VENCIMENTOField = default(DateTime?);
      public DateTime? MATBEL_DATA_FABRICACAOField = default(DateTime?);
      public double MATBEL_VALORField = 0;
      public string MATBEL_OBSERVACAOField = "";
      public long MATBEL_STATUSField = 0;

      #endregion
      
      #region ControlHandles

      /// <summary>
      /// Opens the material registration page with the MATBEL_ID of the provider's current item as
      /// Param_ID_MAT_BELICO. DataPage_Load has already moved the provider onto the clicked row, so
      /// this is that row's id. Any failure, such as a value that cannot convert to int, ends in
      /// the outer catch.
      /// </summary>
      protected void ___Button3_OnClick(object sender, EventArgs e)
      {
          bool RetVal = true;
          
          try
          {
              try
              {
                String[] SpecificPageParameters =  {@"../Armaria/Cadastro_Material_Armaria.aspx?Param_ID_MAT_BELICO=" + Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["MATBEL_ID"].GetValue()).ToString() };
PageNavigate(SpecificPageParameters);

              }
              catch (Exception Ex)
              {
                  // The exception is rethrown unchanged, so the outer catch records its message in
                  // PageErrors and shows it.
                  throw;
              }
          }
          catch (Exception ex)
          {
                RetVal = false;
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
          }
      }
      /// <summary>
      /// Same navigation as ___Button3_OnClick: the registration page for the current item's
      /// MATBEL_ID.
      /// </summary>
      protected void ___Button4_OnClick(object sender, EventArgs e)
      {
          bool RetVal = true;
          
          try
          {
              try
              {
                String[] SpecificPageParameters =  {@"../Armaria/Cadastro_Material_Armaria.aspx?Param_ID_MAT_BELICO=" + Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["MATBEL_ID"].GetValue()).ToString() };
PageNavigate(SpecificPageParameters);

              }
              catch (Exception Ex)
              {
                  throw;
              }
          }
          catch (Exception ex)
          {
                RetVal = false;
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
          }
      }
      /// <summary>
      /// Opens the registration page with Param_ID_MAT_BELICO left empty, without reading any
      /// repeater row.
      /// </summary>
      protected void ___Button7_OnClick(object sender, EventArgs e)
      {
          bool RetVal = true;
          
          try
          {
              try
              {
                String[] SpecificPageParameters =  {@"../Armaria/Cadastro_Material_Armaria.aspx?Param_ID_MAT_BELICO=" };
PageNavigate(SpecificPageParameters);

              }
              catch (Exception Ex)
              {
                  throw;
              }
          }
          catch (Exception ex)
          {
                RetVal = false;
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
          }
      }
      #endregion

      #region EventHandles
      
      
      /// <summary>
      /// Binding here, after the postback event handlers, lets pager clicks and a new search text
      /// take effect in the same request.
      /// </summary>
      protected override void OnLoadComplete(EventArgs e)
      {
         StartListControls();
          base.OnLoadComplete(e);
      }




      #endregion
    
      #region Methods
        /// <summary>
        /// Moves the provider onto a record in one of two ways. A DataRow is located directly.
        /// Otherwise LineIndex is looked up in the index table, and its value is split on '§' into
        /// name=value pairs for FindRecord. For example, "MATBEL_ID=57" becomes { MATBEL_ID: "57"
        /// }.
        /// </summary>
        public void DataListProviderSinc(object LineIndex, Hashtable Repeaterindex, GeneralDataProvider Provider)
      {
          if (LineIndex is DataRow)
          {
              Provider.LocateRecordByRow((DataRow)LineIndex);
          }
          else
          {
            if (Repeaterindex.Count > 0 && Repeaterindex.ContainsKey(LineIndex))
            {
                Dictionary<string, object> Valores = new Dictionary<string, object>();
                String[] pairs = Repeaterindex[LineIndex].ToString().Split('§');
                // Each pair is split at its first '=', so any later '=' stays in the value.
                foreach (string pair in pairs) Valores.Add(pair.Substring(0, pair.IndexOf("=")), pair.Substring(pair.IndexOf("=") + 1));
                Provider.FindRecord(Valores);
            }
          }
      }
      

      /// <summary>
      /// On a postback, finds the control that raised the event. If it sits inside Repeater1, this
      /// syncs the repeater's provider to that row so the click handlers read the right record.
      /// </summary>
      private void DataPage_Load(object sender, EventArgs e)
        {
            if (this.IsPostBack)
            {
                string controlname = Request["__EVENTTARGET"];
                int j = controlname.LastIndexOf("$");
                
                if (j == -1)
                {
                    // A target without '$' falls back to a "|TargetControl:" marker, 15 characters
                    // long, inside __EVENTARGUMENT. The name after it runs up to the next '|' or
                    // to the end. For example, "x|TargetControl:Repeater1$ctl02$Button4|y" yields
                    // "Repeater1$ctl02$Button4".
                    controlname = Request["__EVENTARGUMENT"];
                    int TargetIndex = controlname.LastIndexOf(@"|TargetControl:");
                    if (TargetIndex > -1)
                    {
                        j = (controlname.IndexOf("|", TargetIndex + 1) > -1) ? controlname.IndexOf("|", TargetIndex + 1) - TargetIndex - 15 : controlname.Length - 15 - TargetIndex;
                        controlname = controlname.Substring(TargetIndex + 15, j);
                    }                
                }
                
                int lastDollar = controlname.LastIndexOf("$");
                
                if ((controlname.StartsWith("Repeater1$")) && (lastDollar != -1))
                {
                  // The current record is shown before syncing, then the control name is cut back
                  // to the item's UniqueID. For example, "Repeater1$ctl03$Panel$Button3" becomes
                  // "Repeater1$ctl03", the key form that Repeater1_ItemDataBound stored.
                  PageShow(zentatro.DataProviders.FormPositioningEnum.CurrentRecord);
                  string EditLinha = controlname.Substring(0, lastDollar);
                  while (EditLinha.Where(c => c.Equals('$')).Count() > 1) EditLinha = EditLinha.Substring(0, EditLinha.LastIndexOf("$"));
                  DataListProviderSinc(EditLinha, Repeater1Index, PageProvider.Repeater1RepeaterProvider.DataProvider);
                }
            }
      }
      
      
      
      /// <summary>
      /// Server command requests are all handled by the local command routine.
      /// </summary>
      public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
      {
         ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
      }

      #endregion
      
}

} 

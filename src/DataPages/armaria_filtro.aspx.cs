/*
 * Shows a filterable, paged Telerik RadGrid of tb_passa_armaria rows, with two date pickers and a
 * search box as its filter controls. InitializeAlias copies the control values and the current
 * item's fields into the page fields at the bottom and into the provider's AliasVariables
 * dictionary. When the grid asks for data, FiltroCondicional turns buscaField, dp1Field and
 * dp2Field into a SQL condition, InitializeGridData merges it into the grid provider's
 * FiltroAtual, and the provider returns one page. Grid update, insert and delete commands go
 * through GetGridProvider and FillGridValues to the provider, and any provider errors cancel the
 * command and land in PageErrors. The filter and the report link use whatever dates
 * InitializeAlias last stored, not the live picker values.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Collections;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using COMPONENTS.Data;
using zentatro.DataProviders;
using zentatro;
using System.Globalization;
using System.Collections.Generic;

namespace zentatro.DataPages
{
  public partial class armaria_filtro : GeneralDataPage
  {

    /// <summary>
    /// Created by CreateProvider; holds the main record provider, the Grid1 provider and the
    /// AliasVariables dictionary that InitializeAlias rebuilds.
    /// </summary>
    protected zentatro.DataProviders.tb_passa_armariaPageProvider PageProvider;

    #region Page Properties

    /// <summary>
    /// Retypes Context.Profile; the cast throws InvalidCastException if the runtime profile is not
    /// a DefaultProfile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
      get
      {
        return (System.Web.Profile.DefaultProfile) this.Context.Profile;
      }
    }

    /// <summary>
    /// Retypes the running application object in the same way, so the same cast failure applies.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
      get
      {
        return (ASP.global_asax) this.Context.ApplicationInstance;
      }
    }

    /// <summary>
    /// FormID and the properties down to ProjectID each return a fixed constant and never vary per
    /// request.
    /// </summary>
    public override string FormID
    {
      get
      {
        return "31161";
      }
    }

    public override string TableName
    {
      get
      {
        return "tb_passa_armaria";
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
        return "armaria_filtro.aspx";
      }
    }

    public override string ProjectID
    {
      get
      {
        return "1E7059CF";
      }
    }

    public override string TableParameters
    {
      get
      {
        // Returns the string "false", not a bool.
        return "false";
      }
    }

    /// <summary>
    /// False here, so OnInit and ClearFields both take their branches that call
    /// DisableEnableContros(false) in the normal state.
    /// </summary>
    public override bool PageInsert
    {
      get
      {
        return false;
      }
    }
    #endregion

    #region Page Permissions

    /// <summary>
    /// Edit, insert and delete rights come from the inherited validation methods and are recomputed
    /// on every read.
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
    /// Viewing is never restricted by this page.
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

    #endregion


    #region Private Methods 
    /// <summary>
    /// Passes this page to the provider so the provider can reach the page's state.
    /// </summary>
    public override void CreateProvider()
    {
      PageProvider = new zentatro.DataProviders.tb_passa_armariaPageProvider(this);
    }

    /// <summary>
    /// Empty; DefinePageContent still calls it after applying masks.
    /// </summary>
    private void InitializePageContent()
    {

    }

    /// <summary>
    /// Clearing DataSource before Rebind makes RadGrid raise NeedDataSource again, so the filter
    /// and sort are rebuilt and the grid restarts on page 0.
    /// </summary>
    public override void GridRebind()
    {
      Grid1.CurrentPageIndex = 0;
      Grid1.DataSource = null;
      Grid1.Rebind();
    }

    /// <summary>
    /// AjaxPanel and ErrorLabel are assigned before base.OnInit runs. On a postback,
    /// InitializeClient is queued to run 100 ms after the AJAX response, so client setup runs again
    /// on the new markup.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
      this.AjaxPanel = MainAjaxPanel;
      if (this.IsPostBack)
      {
        AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
      }

      this.ErrorLabel = labError;
      // PageInsert is constant false, so this call always happens, although DisableEnableContros
      // has an empty body here.
      if (!this.PageInsert)
        DisableEnableContros(false);

      base.OnInit(e);
    }

    #endregion

    #region Refresh 
    /// <summary>
    /// Empty; ShowFormulas calls it.
    /// </summary>
    public void FillOrRefreshControls()
    {

    }

    /// <summary>
    /// Acts only when Control is the Grid1 instance itself, compared by reference. ForceRefresh is
    /// ignored. Rebind raises NeedDataSource, which reapplies the filter.
    /// </summary>
    public void FillOrRefreshControls(Object Control, bool ForceRefresh)
    {
      if (Control == Grid1)
      {
        Grid1.Rebind();
      }
    }
    #endregion

    #region Page Events

    /// <summary>
    /// Copies no control values into Item in any state. The only effect is rebuilding the aliases
    /// from the filter controls and Item.
    /// </summary>
    public override void UpdateItemFromControl(GeneralDataProviderItem Item)
    {
      //update Item fields from web controls
      if (PageState != FormStateEnum.Normal)
      {

        //no virtual fields
        if (IsPostBack)
        {

        }
      }
      InitializeAlias(Item);
    }

    /// <summary>
    /// Starts from the provider item for the current DataProvider. In the Normal state it is
    /// replaced by the record at PageNumber. With validation on, the aliases are refreshed first,
    /// auxiliary tables are filled only for Delete, and then the provider validates. Errors are
    /// collected only when Item is not null.
    /// </summary>
    public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
    {

      GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider); //passing the correct section DataProvider
      if (PageState != FormStateEnum.Normal)
      {

      }
      else
      {
        Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.CurrentRecord);
      }

      if (EnableValidation)
      {
        InitializeAlias(Item);
        if (PageState == FormStateEnum.Delete)
        {
          this.FillAuxiliarTables();
        }
        PageProvider.Validate(Item);
      }

      if (Item != null)
        PageErrors.Add(Item.Errors);

      return Item;
    }

    public override void DefineMask()
    {


    }

    /// <summary>
    /// Makes Enter move focus onward from each of the three filter controls.
    /// </summary>
    public override void DefineStartScripts()
    {

      zentatro.Utility.SetControlTabOnEnter(TextDp1);
      zentatro.Utility.SetControlTabOnEnter(TextDp2);
      zentatro.Utility.SetControlTabOnEnter(TextBoxBusca);

    }

    public override void DisableEnableContros(bool Action)
    {

    }

    /// <summary>
    /// ShouldClearFields has no effect because its branch is empty. With PageInsert false, controls
    /// are disabled only in the Normal state and enabled in every other state.
    /// </summary>
    public override void ClearFields(bool ShouldClearFields)
    {

      if (ShouldClearFields)
      {

      }

      if (!this.PageInsert && PageState == FormStateEnum.Normal)
        DisableEnableContros(false);
      else
        DisableEnableContros(true);
    }

    /// <summary>
    /// Both pickers start at the same instant. The value is round-tripped through ToString and
    /// DateTime.Parse under the current culture, and the default format has no fractions, so
    /// 10:15:30.750 becomes 10:15:30.
    /// </summary>
    public override void ShowInitialValues()
    {
      TextDp1.SelectedDate = DateTime.Parse(EnvironmentVariable.ActualDateTime.ToString());
      TextDp2.SelectedDate = DateTime.Parse(EnvironmentVariable.ActualDateTime.ToString());
    }

    /// <summary>
    /// Enables the controls before the base class switches the page into edit mode.
    /// </summary>
    public override void PageEdit()
    {
      DisableEnableContros(true);

      base.PageEdit();
    }

    /// <summary>
    /// Escapes only &lt; and &gt; in the three labels so they display literally; for example
    /// "a&lt;b" becomes "a&amp;lt;b". Running it again changes nothing more, because the
    /// replacements contain neither character.
    /// </summary>
    public override void ShowFormulas()
    {
      FillOrRefreshControls();

      Label2.Text = Label2.Text.Replace("<", "&lt;");
      Label2.Text = Label2.Text.Replace(">", "&gt;");
      Label3.Text = Label3.Text.Replace("<", "&lt;");
      Label3.Text = Label3.Text.Replace(">", "&gt;");
      Label4.Text = Label4.Text.Replace("<", "&lt;");
      Label4.Text = Label4.Text.Replace(">", "&gt;");
    }

    /// <summary>
    /// Masks are applied before base.DefinePageContent fills in the values.
    /// </summary>
    public override void DefinePageContent(GeneralDataProviderItem Item)
    {

      //SET mask into Web controls
      ApplyMasks(TextDp1);
      ApplyMasks(TextDp2);
      ApplyMasks(TextBoxBusca);
      InitializePageContent();

      //SET values into Web controls 
      base.DefinePageContent(Item);
    }

    /// <summary>
    /// Rebuilds the alias dictionary from scratch on every call, so the Add calls below never meet
    /// an existing key. Each value is read in its own try block, so one failure only resets that
    /// value: dates to null, numbers to 0, strings to "". long.Parse uses NumberStyles.Integer,
    /// which allows only whitespace and a sign, so a formatted "1.234" or "" becomes 0.
    /// </summary>
    public override void InitializeAlias(GeneralDataProviderItem Item)
    {

      //Create object with alias
      PageProvider.AliasVariables = new Dictionary<string, object>();
      PageProvider.AliasVariables.Clear();


      try
      {
        // SelectedDate.Value throws InvalidOperationException when no date is picked, and the
        // catch turns that into null. FiltroCondicional then skips that bound.
        dp1Field = TextDp1.SelectedDate.Value;
      }

      catch
      {
        dp1Field = null;
      }

      try
      {
        dp2Field = TextDp2.SelectedDate.Value;
      }

      catch
      {
        dp2Field = null;
      }

      try
      {
        buscaField = TextBoxBusca.Text;
      }

      catch
      {
        buscaField = "";
      }

      try
      {
        // A missing field, a null Item or an unparsable text all end in the catch and give 0.
        ID_PASS_ARMARIAField = long.Parse(Item["ID_PASS_ARMARIA"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }

      catch
      {
        ID_PASS_ARMARIAField = 0;
      }

      try
      {
        // Parsed with the current culture, so the formatted text must match that culture's date
        // pattern or DATAField becomes null.
        DATAField = DateTime.Parse(Item["DATA"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }

      catch
      {
        DATAField = null;
      }

      try
      {
        ARMEIROField = Item["ARMEIRO"].GetFormattedValue();
      }

      catch
      {
        ARMEIROField = "";
      }

      try
      {
        SUPERVISORField = Item["SUPERVISOR"].GetFormattedValue();
      }

      catch
      {
        SUPERVISORField = "";
      }

      try
      {
        PLANTAOField = long.Parse(Item["PLANTAO"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }

      catch
      {
        PLANTAOField = 0;
      }

      try
      {
        PISTOLAField = long.Parse(Item["PISTOLA"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }

      catch
      {
        PISTOLAField = 0;
      }

      try
      {
        REVOLVERField = long.Parse(Item["REVOLVER"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }

      catch
      {
        REVOLVERField = 0;
      }

      try
      {
        ESPINGARDAField = long.Parse(Item["ESPINGARDA"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }

      catch
      {
        ESPINGARDAField = 0;
      }

      try
      {
        CARREGADORField = long.Parse(Item["CARREGADOR"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }

      catch
      {
        CARREGADORField = 0;
      }

      try
      {
        MUNICAOField = long.Parse(Item["MUNICAO"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }

      catch
      {
        MUNICAOField = 0;
      }

      try
      {
        RADIOField = long.Parse(Item["RADIO"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }

      catch
      {
        RADIOField = 0;
      }

      try
      {
        COLETEField = long.Parse(Item["COLETE"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }

      catch
      {
        COLETEField = 0;
      }

      try
      {
        ALGEMAField = long.Parse(Item["ALGEMA"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }

      catch
      {
        ALGEMAField = 0;
      }

      try
      {
        TONFAField = long.Parse(Item["TONFA"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }

      catch
      {
        TONFAField = 0;
      }

      try
      {
        HORARIOField = long.Parse(Item["HORARIO"].GetFormattedValue(), CultureInfo.CurrentCulture);
      }

      catch
      {
        HORARIOField = 0;
      }

      try
      {
        OBSERVACOESField = Item["OBSERVACOES"].GetFormattedValue();
      }

      catch
      {
        OBSERVACOESField = "";
      }

      try
      {
        STATUSField = Item["STATUS"].GetFormattedValue();
      }

      catch
      {
        STATUSField = "";
      }

      // The keys match the page field names. "BasePage" exposes the page itself to code that reads
      // AliasVariables.
      PageProvider.AliasVariables.Add("dp1Field", dp1Field);
      PageProvider.AliasVariables.Add("dp2Field", dp2Field);
      PageProvider.AliasVariables.Add("buscaField", buscaField);
      PageProvider.AliasVariables.Add("ID_PASS_ARMARIAField", ID_PASS_ARMARIAField);
      PageProvider.AliasVariables.Add("DATAField", DATAField);
      PageProvider.AliasVariables.Add("ARMEIROField", ARMEIROField);
      PageProvider.AliasVariables.Add("SUPERVISORField", SUPERVISORField);
      PageProvider.AliasVariables.Add("PLANTAOField", PLANTAOField);
      PageProvider.AliasVariables.Add("PISTOLAField", PISTOLAField);
      PageProvider.AliasVariables.Add("REVOLVERField", REVOLVERField);
      PageProvider.AliasVariables.Add("ESPINGARDAField", ESPINGARDAField);
      PageProvider.AliasVariables.Add("CARREGADORField", CARREGADORField);
      PageProvider.AliasVariables.Add("MUNICAOField", MUNICAOField);
      PageProvider.AliasVariables.Add("RADIOField", RADIOField);
      PageProvider.AliasVariables.Add("COLETEField", COLETEField);
      PageProvider.AliasVariables.Add("ALGEMAField", ALGEMAField);
      PageProvider.AliasVariables.Add("TONFAField", TONFAField);
      PageProvider.AliasVariables.Add("HORARIOField", HORARIOField);
      PageProvider.AliasVariables.Add("OBSERVACOESField", OBSERVACOESField);
      PageProvider.AliasVariables.Add("STATUSField", STATUSField);
      PageProvider.AliasVariables.Add("BasePage", this);
    }
    #endregion

    #region Web Events

    /// <summary>
    /// Rebinding Grid1 reruns NeedDataSource with the last stored filter values. Any exception is
    /// shown through PageErrors instead of escaping the event.
    /// </summary>
    protected void ___Button1_OnClick(object sender, EventArgs e)
    {
      bool Valid = true;
      try
      {
        FillOrRefreshControls(Grid1, true);
      }
      catch (System.Exception ex)
      {
        Valid = false;
        PageErrors.Add("Error", ex.Message);
        ShowErrors();
      }

    }

    /// <summary>
    /// Opens the report in the WindowHome target. A null dp1Field or dp2Field concatenates as an
    /// empty string, giving for example "pDataINI=&amp;pDataFIM=". A set value is formatted with
    /// DateTime.ToString under the current culture.
    /// </summary>
    protected void ___Button2_OnClick(object sender, EventArgs e)
    {
      bool Valid = true;
      try
      {
        try
        {
          string[] nextUrls = { "../RELATORIOS/armaria_filtros.aspx?pDataINI=" + dp1Field + "&pDataFIM=" + dp2Field };

          foreach (var nextUrl in nextUrls)
          {
            // On a first request the call goes out as a startup script. On an AJAX postback it
            // must go through the panel's ResponseScripts to reach the browser.
            if (!IsPostBack)
              Page.ClientScript.RegisterStartupScript(this.GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + nextUrl + "','WindowHome', { Modal: false, Center: false });</script>");
            else
              this.AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + nextUrl + "','WindowHome', { Modal: false, Center: false });");

          }
        }
        catch (System.Exception ex) { throw; }
      }
      catch (System.Exception ex)
      {
        Valid = false;
        PageErrors.Add("Error", ex.Message);
        ShowErrors();
      }

    }

    #endregion

    /// <summary>
    /// Every server command is handled by the inherited local handler.
    /// </summary>
    public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
    {
      ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
    }

    #region Grid
    /// <summary>
    /// Only "Grid1" is handled; any other GridId returns null. The provider's current item is
    /// reused if present, otherwise a new one is created. Fifteen fields, from ID_PASS_ARMARIA to
    /// TONFA, are copied from GridData; OBSERVACOES and STATUS are not copied.
    /// </summary>
    public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId)
    {

      GeneralDataProviderItem Item = null;

      switch (GridId)
      {
        case "Grid1":

          if (PageProvider.armaria_filtro_Grid1Provider.DataProvider.Item == null)
          {
            Item = PageProvider.armaria_filtro_Grid1Provider.GetDataProviderItem(); //passing the correct section DataProvider
          }
          else
          {
            Item = PageProvider.armaria_filtro_Grid1Provider.DataProvider.Item;
          }
          // Relation fields are set first, so any field they set that also appears below is
          // overwritten by the GridData value.
          PageProvider.armaria_filtro_Grid1Provider.RaiseSetRelationFields(PageProvider.armaria_filtro_Grid1Provider, Item);
          Item.SetFieldValue(Item["ID_PASS_ARMARIA"], PageProvider.armaria_filtro_Grid1Provider.GridData["ID_PASS_ARMARIA"]);
          Item.SetFieldValue(Item["DATA"], PageProvider.armaria_filtro_Grid1Provider.GridData["DATA"]);
          Item.SetFieldValue(Item["HORARIO"], PageProvider.armaria_filtro_Grid1Provider.GridData["HORARIO"]);
          Item.SetFieldValue(Item["ARMEIRO"], PageProvider.armaria_filtro_Grid1Provider.GridData["ARMEIRO"]);
          Item.SetFieldValue(Item["SUPERVISOR"], PageProvider.armaria_filtro_Grid1Provider.GridData["SUPERVISOR"]);
          Item.SetFieldValue(Item["PLANTAO"], PageProvider.armaria_filtro_Grid1Provider.GridData["PLANTAO"]);
          Item.SetFieldValue(Item["PISTOLA"], PageProvider.armaria_filtro_Grid1Provider.GridData["PISTOLA"]);
          Item.SetFieldValue(Item["REVOLVER"], PageProvider.armaria_filtro_Grid1Provider.GridData["REVOLVER"]);
          Item.SetFieldValue(Item["ESPINGARDA"], PageProvider.armaria_filtro_Grid1Provider.GridData["ESPINGARDA"]);
          Item.SetFieldValue(Item["CARREGADOR"], PageProvider.armaria_filtro_Grid1Provider.GridData["CARREGADOR"]);
          Item.SetFieldValue(Item["MUNICAO"], PageProvider.armaria_filtro_Grid1Provider.GridData["MUNICAO"]);
          Item.SetFieldValue(Item["RADIO"], PageProvider.armaria_filtro_Grid1Provider.GridData["RADIO"]);
          Item.SetFieldValue(Item["COLETE"], PageProvider.armaria_filtro_Grid1Provider.GridData["COLETE"]);
          Item.SetFieldValue(Item["ALGEMA"], PageProvider.armaria_filtro_Grid1Provider.GridData["ALGEMA"]);
          Item.SetFieldValue(Item["TONFA"], PageProvider.armaria_filtro_Grid1Provider.GridData["TONFA"]);
          // Aliases are built from the fully copied item so that validation sees the grid values.
          PageProvider.armaria_filtro_Grid1Provider.InitializeAlias(Item);
          if (EnableValidation)
          {
            PageProvider.armaria_filtro_Grid1Provider.Validate(Item);
          }
          break;
      }
      return Item;
    }

    /// <summary>
    /// Hides the insert command bar, the leading edit column and the trailing Delete button column
    /// when the matching operation is not allowed. The trailing column is checked by both type and
    /// CommandName "Delete".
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

      if (Grid1.Columns.Count != 0)
      {

        if (Grid1.Columns[Grid1.Columns.Count - 1] is GridButtonColumn)
        {

          if ((Grid1.Columns[Grid1.Columns.Count - 1] as GridButtonColumn).CommandName == "Delete" && !PageOperations.AllowDelete)
          {

            Grid1.Columns[Grid1.Columns.Count - 1].Visible = false;
          }
        }
      }
    }

    /// <summary>
    /// Runs only for items in edit mode. The edit column width toggles: 20 while visible becomes
    /// 70, and anything else becomes 20. After that, each column editor gets a width, a mask and
    /// client attributes.
    /// </summary>
    protected void Grid1_ItemCreated(object sender, GridItemEventArgs e)
    {

      if (e.Item is GridEditableItem && e.Item.IsInEditMode)
      {

        if (Grid1.Columns[0].ColumnType == "GridEditCommandColumn" && PageOperations.AllowUpdate)
        {
          if (Grid1.Columns[0].HeaderStyle.Width == 20 && Grid1.Columns[0].Visible)
          {
            Grid1.Columns[0].HeaderStyle.Width = 70;
          }
          else
          {
            Grid1.Columns[0].HeaderStyle.Width = 20;
          }
        }


        GridEditableItem editedItem = (GridEditableItem)e.Item;

        //-----------DECIMAIS

        TextBox box = (editedItem.EditManager.GetColumnEditor("GridColumn1") as GridTextBoxColumnEditor).TextBoxControl;
        box.Width = 40;
        // The mask "9.999.999.999.999.999.999" is 25 characters long (1 + 6 × 4), which matches
        // the length limit of 25 passed with it.
        Mask.SetMask(box, "9.999.999.999.999.999.999", 25, true);
        box.Attributes.Add("onblur", "OnMaskBlur();");
        box.Attributes.Add("isGrid", "true");
        this.ApplyMasks(box);


        //-----------DATA

        RadDatePicker datePicker = (editedItem.EditManager.GetColumnEditor("GridColumn2") as GridDateTimeColumnEditor).PickerControl;
        datePicker.Width = 78;
        // "dd/MM/yyyy HH:mm:ss" is 19 characters, 10 + 1 + 8, which matches the limit of 19.
        Mask.SetMask(datePicker.DateInput, "dd/MM/yyyy HH:mm:ss", 19, false);
        datePicker.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
        datePicker.DateInput.Attributes.Add("isGrid", "true");
        this.ApplyMasks(datePicker.DateInput);


        //-----------DECIMAIS

        box = (editedItem.EditManager.GetColumnEditor("GridColumn15") as GridTextBoxColumnEditor).TextBoxControl;
        box.Width = 60;
        Mask.SetMask(box, "9.999.999.999.999.999.999", 25, true);
        box.Attributes.Add("onblur", "OnMaskBlur();");
        box.Attributes.Add("isGrid", "true");
        this.ApplyMasks(box);


        //-----------TEXTO

        box = (editedItem.EditManager.GetColumnEditor("GridColumn3") as GridTextBoxColumnEditor).TextBoxControl;
        box.Width = 78;
        // Text editors get the "@!" mask with a limit of 20.
        Mask.SetMask(box, "@!", 20, false);
        box.Attributes.Add("onblur", "OnMaskBlur();");
        box.Attributes.Add("isGrid", "true");
        this.ApplyMasks(box);


        //-----------TEXTO

        box = (editedItem.EditManager.GetColumnEditor("GridColumn4") as GridTextBoxColumnEditor).TextBoxControl;
        box.Width = 68;
        Mask.SetMask(box, "@!", 20, false);
        box.Attributes.Add("onblur", "OnMaskBlur();");
        box.Attributes.Add("isGrid", "true");
        this.ApplyMasks(box);


        //-----------DECIMAIS

        box = (editedItem.EditManager.GetColumnEditor("GridColumn5") as GridTextBoxColumnEditor).TextBoxControl;
        box.Width = 58;
        Mask.SetMask(box, "9.999.999.999.999.999.999", 25, true);
        box.Attributes.Add("onblur", "OnMaskBlur();");
        box.Attributes.Add("isGrid", "true");
        this.ApplyMasks(box);


        //-----------DECIMAIS

        box = (editedItem.EditManager.GetColumnEditor("GridColumn6") as GridTextBoxColumnEditor).TextBoxControl;
        box.Width = 45;
        Mask.SetMask(box, "9.999.999.999.999.999.999", 25, true);
        box.Attributes.Add("onblur", "OnMaskBlur();");
        box.Attributes.Add("isGrid", "true");
        this.ApplyMasks(box);


        //-----------DECIMAIS

        box = (editedItem.EditManager.GetColumnEditor("GridColumn7") as GridTextBoxColumnEditor).TextBoxControl;
        box.Width = 51;
        Mask.SetMask(box, "9.999.999.999.999.999.999", 25, true);
        box.Attributes.Add("onblur", "OnMaskBlur();");
        box.Attributes.Add("isGrid", "true");
        this.ApplyMasks(box);


        //-----------DECIMAIS

        box = (editedItem.EditManager.GetColumnEditor("GridColumn8") as GridTextBoxColumnEditor).TextBoxControl;
        box.Width = 64;
        Mask.SetMask(box, "9.999.999.999.999.999.999", 25, true);
        box.Attributes.Add("onblur", "OnMaskBlur();");
        box.Attributes.Add("isGrid", "true");
        this.ApplyMasks(box);


        //-----------DECIMAIS

        box = (editedItem.EditManager.GetColumnEditor("GridColumn9") as GridTextBoxColumnEditor).TextBoxControl;
        box.Width = 71;
        Mask.SetMask(box, "9.999.999.999.999.999.999", 25, true);
        box.Attributes.Add("onblur", "OnMaskBlur();");
        box.Attributes.Add("isGrid", "true");
        this.ApplyMasks(box);


        //-----------DECIMAIS

        box = (editedItem.EditManager.GetColumnEditor("GridColumn10") as GridTextBoxColumnEditor).TextBoxControl;
        box.Width = 54;
        Mask.SetMask(box, "9.999.999.999.999.999.999", 25, true);
        box.Attributes.Add("onblur", "OnMaskBlur();");
        box.Attributes.Add("isGrid", "true");
        this.ApplyMasks(box);


        //-----------DECIMAIS

        box = (editedItem.EditManager.GetColumnEditor("GridColumn11") as GridTextBoxColumnEditor).TextBoxControl;
        box.Width = 41;
        Mask.SetMask(box, "9.999.999.999.999.999.999", 25, true);
        box.Attributes.Add("onblur", "OnMaskBlur();");
        box.Attributes.Add("isGrid", "true");
        this.ApplyMasks(box);


        //-----------DECIMAIS

        box = (editedItem.EditManager.GetColumnEditor("GridColumn12") as GridTextBoxColumnEditor).TextBoxControl;
        box.Width = 78;
        Mask.SetMask(box, "9.999.999.999.999.999.999", 25, true);
        box.Attributes.Add("onblur", "OnMaskBlur();");
        box.Attributes.Add("isGrid", "true");
        this.ApplyMasks(box);


        //-----------DECIMAIS

        box = (editedItem.EditManager.GetColumnEditor("GridColumn13") as GridTextBoxColumnEditor).TextBoxControl;
        box.Width = 78;
        Mask.SetMask(box, "9.999.999.999.999.999.999", 25, true);
        box.Attributes.Add("onblur", "OnMaskBlur();");
        box.Attributes.Add("isGrid", "true");
        this.ApplyMasks(box);


        //-----------DECIMAIS

        box = (editedItem.EditManager.GetColumnEditor("GridColumn14") as GridTextBoxColumnEditor).TextBoxControl;
        box.Width = 78;
        Mask.SetMask(box, "9.999.999.999.999.999.999", 25, true);
        box.Attributes.Add("onblur", "OnMaskBlur();");
        box.Attributes.Add("isGrid", "true");
        this.ApplyMasks(box);



        // Called only after every editor has been configured.
        GridItemCreatedFinished(sender, e);
      }
    }

    /// <summary>
    /// Hides the pager's page-size combo box and its label, so users cannot change PageSize from
    /// the pager.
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

      // The command can be handled for whichever RadGrid raised it, because source is used instead
      // of Grid1.
      RadGrid Grid = (RadGrid)source;

      // Closing open edit forms first keeps an edit form and the insert form from being open at
      // the same time.
      if (e.CommandName == RadGrid.InitInsertCommandName)
      {
        Grid.MasterTableView.ClearEditItems();
      }

      if (e.CommandName == "Edit")
      {
        //Editing an existing item
        e.Item.OwnerTableView.IsItemInserted = false;
      }

      // Collapses every other expanded row in the same table view; the clicked row is left to the
      // grid's own toggle.
      if (e.CommandName == "ExpandCollapse")
      {
        foreach (GridItem item in e.Item.OwnerTableView.Items)
        {
          if (item.Expanded && item != e.Item)
          {
            item.Expanded = false;
          }
        }
      }

      // Turns paging off so the export contains every filtered row, not just the current page.
      if (e.CommandName == "ExportToWord" || e.CommandName == "ExportToPdf" || e.CommandName == "ExportToExcel" || e.CommandName == "ExportToCsv")
      {
        Grid.AllowPaging = false;
        Grid.ExportSettings.IgnorePaging = true;
        Grid.ExportSettings.OpenInNewWindow = true;
      }
    }

    /// <summary>
    /// Closes any edit or insert form so it does not stay open on another record.
    /// </summary>
    public override void RefreshOnNavigation()
    {

      Grid1.MasterTableView.ClearEditItems();
      Grid1.MasterTableView.IsItemInserted = false;

    }

    /// <summary>
    /// Removes the Between and NotBetween filter options. i advances only when nothing is removed,
    /// because RemoveAt shifts later items down. For example, with [EqualTo, Between, NotBetween,
    /// GreaterThan], index 1 is removed twice and then GreaterThan is checked.
    /// </summary>
    protected void Grid_Init(object sender, EventArgs e)
    {
      RadGrid grid = (RadGrid)sender;
      GridFilterMenu menu = grid.FilterMenu;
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
    /// The filter is set before the query. Each sort expression adds "column order, " and Remove
    /// drops the final ", ", so two sorts give "c1 DESC, c2 ASC". SelectItems loads only the
    /// current page, and VirtualItemCount tells the grid the total so it can build the pager.
    /// </summary>
    protected void Grid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
      int count = 0;
      string sortExpression = "";

      RadGrid grid = (RadGrid)source;

      InitializeGridData(grid);

      if (grid.MasterTableView.SortExpressions.Count > 0)
      {
        foreach (GridSortExpression sortInfo in grid.MasterTableView.SortExpressions)
        {
          sortExpression += this.GetGridProvider(grid).DataProvider.Dao.PoeColAspas(sortInfo.FieldName) + " " + sortInfo.SortOrderAsString() + ", ";
        }
        this.GetGridProvider(grid).DataProvider.OrderBy = sortExpression.Remove(sortExpression.Length - 2);
      }

      grid.DataSource = this.GetGridProvider(grid).DataProvider.SelectItems(grid.CurrentPageIndex, grid.PageSize, out count);
      grid.VirtualItemCount = count;


    }

    /// <summary>
    /// FillGridValues supplies the edited values plus the key values under the provider's field
    /// names. On provider errors, e.Canceled keeps the edit form open and the errors are passed on.
    /// Otherwise the grid reloads and the current record is shown again.
    /// </summary>
    protected void Grid_UpdateCommand(object source, GridCommandEventArgs e)
    {

      GridEditableItem editableItem = (GridEditableItem)e.Item;
      RadGrid Grid = (RadGrid)source; // get the RadGrid, for which the command was fired BY THE USER
      Tuple<Hashtable, Hashtable> gridData;

      gridData = this.FillGridValues(editableItem, Grid);

      this.GetGridProvider(Grid).UpdateItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, gridData.Item1), gridData.Item2);

      if (this.GetGridProvider(Grid).PageErrors != null)
      {
        e.Canceled = true;
        this.PageErrors.Add(this.GetGridProvider(Grid).PageErrors);
      }
      else
      {
        Grid.DataSource = null;
        Grid.Rebind();
        base.PageShow(FormPositioningEnum.CurrentRecord);

      }
    }

    /// <summary>
    /// New rows need no old key values, so the extracted values go straight through
    /// DefineGridInsertValues.
    /// </summary>
    protected void Grid_InsertCommand(object source, GridCommandEventArgs e)
    {
      GridEditableItem editableItem = (GridEditableItem)e.Item;
      RadGrid Grid = (RadGrid)source;

      Hashtable newValues = new Hashtable();
      e.Item.OwnerTableView.ExtractValuesFromItem(newValues, editableItem);

      this.GetGridProvider(Grid).InsertItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, newValues));

      if (this.GetGridProvider(Grid).PageErrors != null)
      {
        e.Canceled = true;
        this.PageErrors.Add(this.GetGridProvider(Grid).PageErrors);
      }
      else
        base.PageShow(FormPositioningEnum.CurrentRecord);
    }

    /// <summary>
    /// Deletes only the clicked row; errors cancel the command just as they do for updates.
    /// </summary>
    protected void Grid_DeleteCommand(object source, GridCommandEventArgs e)
    {
      RadGrid Grid = (RadGrid)source;
      DeleteGrid(Grid, false, (GridEditableItem)e.Item);

      if (this.GetGridProvider(Grid).PageErrors != null)
      {
        e.Canceled = true;
        this.PageErrors.Add(this.GetGridProvider(Grid).PageErrors);
      }
      else
        base.PageShow(FormPositioningEnum.CurrentRecord);
    }

    /// <summary>
    /// Adds nothing to the base behaviour.
    /// </summary>
    public override void DeleteChildItens()
    {
      base.DeleteChildItens();
    }

    /// <summary>
    /// For a single row, i starts at that row's index, one row is deleted, and both loops break
    /// after the first pass. For all rows, the grid resets to page 0 and the first page is deleted
    /// repeatedly until it is empty or PageErrors holds anything, including errors that existed
    /// before the call.
    /// </summary>
    public void DeleteGrid(RadGrid Grid, bool DeleteAllItems, GridEditableItem SingleItem)
    {
      int i = 0;

      if (!DeleteAllItems)
        i = SingleItem.ItemIndex;
      else
      {
        Grid.DataSource = null;
        Grid.CurrentPageIndex = 0;
        Grid.Rebind();
      }

      Tuple<Hashtable, Hashtable> gridData;

      while (Grid.Items.Count != 0 && PageErrors.Count == 0)
      {

        for (int j = i; Grid.MasterTableView.Items.Count > j; j++)
        {

          gridData = this.FillGridValues(Grid.MasterTableView.Items[j], Grid);

          this.GetGridProvider(Grid).DeleteItem(this, Grid.ID, gridData.Item1, gridData.Item2);

          if (this.GetGridProvider(Grid).PageErrors != null)
            this.PageErrors.Add(this.GetGridProvider(Grid).PageErrors);

          if (!DeleteAllItems)
            break;
        }

        Grid.DataSource = null;

        if (DeleteAllItems)
          Grid.CurrentPageIndex = 0;

        // Items still holds the rows shown before the deletion, so a count of 1 means the page is
        // now empty and the grid steps back a page; for example, CurrentPageIndex 2 becomes 1.
        if (!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0)
          Grid.CurrentPageIndex = Grid.CurrentPageIndex - 1;

        Grid.Rebind();
        if (!DeleteAllItems)
          break;
      }
    }

    /// <summary>
    /// Returns the new values and a shallow copy of them as old values. For each data key, the
    /// provider field whose Name equals the key gives the alias used as the old-value key. The key
    /// value is added to newValues only if it is missing there, and it always overwrites or adds
    /// the old-value entry.
    /// </summary>
    private Tuple<Hashtable, Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid)
    {
      Hashtable newValues = new Hashtable();
      editableItem.OwnerTableView.ExtractValuesFromItem(newValues, editableItem);

      Hashtable oldValues = newValues.Clone() as Hashtable;

      string columnName;

      foreach (string key in Grid.MasterTableView.DataKeyNames)
      {
        columnName = this.GetGridProvider(Grid).DataProvider.Item.Fields.Where(f => f.Value.Name == key).Select(f => f.Key).FirstOrDefault();
        if (!newValues.ContainsKey(key))
          newValues.Add(key, editableItem.GetDataKeyValue(key));

        if (!oldValues.ContainsKey(columnName)) //when there is an alias for column name
        {
          oldValues.Add(columnName, editableItem.GetDataKeyValue(key));
        }
        else
        {
          oldValues[columnName] = editableItem.GetDataKeyValue(key);
        }

      }
      return new Tuple<Hashtable, Hashtable>(newValues, oldValues);
    }

    /// <summary>
    /// An existing FiltroAtual is wrapped and ANDed with the page filter; for example, "X=1" with
    /// "(A)" gives "(X=1) AND ((A))". If the page filter is empty, the existing text is kept in
    /// parentheses. Any exception sets "1 = 2", which is never true, so no rows are listed.
    /// </summary>
    private void InitializeGridData(RadGrid Grid)
    {
      switch (Grid.ID)
      {
        case "Grid1":
          try
          {
            if (GetGridProvider(Grid).DataProvider.FiltroAtual != null && GetGridProvider(Grid).DataProvider.FiltroAtual.Trim().Length > 0)
            {
              GetGridProvider(Grid).DataProvider.FiltroAtual = "(" + GetGridProvider(Grid).DataProvider.FiltroAtual + ")" + (FiltroCondicional() == "" ? "" : " AND (" + FiltroCondicional() + ")");
            }
            else
            {
              GetGridProvider(Grid).DataProvider.FiltroAtual = FiltroCondicional();
            }
          }
          catch
          {
            GetGridProvider(Grid).DataProvider.FiltroAtual = "1 = 2"; //do not list records
          }
          break;
      }
    }

    /// <summary>
    /// Only "Grid1" maps to a provider; any other ID returns null.
    /// </summary>
    public override GeneralGridProvider GetGridProvider(RadGrid Grid)
    {
      switch (Grid.ID)
      {
        case "Grid1":
          return PageProvider.armaria_filtro_Grid1Provider;
      }
      return null;
    }
    #endregion

    #region Grid Filter


    /// <summary>
    /// Uses the values InitializeAlias last stored. The first clause adds the opening parenthesis
    /// and later clauses are joined with " and ". The closing parenthesis is added only if a clause
    /// exists, so with all three filters empty the result is "". With search "abc" and only
    /// dp1Field set, the result is "(ARMEIRO LIKE '%abc%' and DATA &gt;= d1)", with quoting left to
    /// the Dao.
    /// </summary>
    public string FiltroCondicional()
    {
      string Filtro = "";

      if (!String.IsNullOrEmpty(buscaField))
      {
        Filtro = "(" + this.Dao.PoeColAspas("ARMEIRO") + " LIKE " + this.Dao.ToSql("%" + buscaField + "%", FieldType.Text);
      }

      if (dp1Field.HasValue)
      {
        if (Filtro != "")
        {
          Filtro = Filtro + " and ";
        }
        else
        {
          Filtro = Filtro + "(";
        }
        // The date is first formatted with the Dao's DateFormat and then passed to ToSql as a Date
        // literal; the upper bound below is built the same way.
        Filtro = Filtro + this.Dao.PoeColAspas("DATA") + " >= " + this.Dao.ToSql(new COMPONENTS.Data.DateField("", this.Dao.DateFormat, dp1Field).GetFormattedValue(), FieldType.Date);
      }

      if (dp2Field.HasValue)
      {
        if (Filtro != "")
        {
          Filtro = Filtro + " and ";
        }
        else
        {
          Filtro = Filtro + "(";
        }
        Filtro = Filtro + this.Dao.PoeColAspas("DATA") + " <= " + this.Dao.ToSql(new COMPONENTS.Data.DateField("", this.Dao.DateFormat, dp2Field).GetFormattedValue(), FieldType.Date);
      }

      if (Filtro != "")
      {
        Filtro = Filtro + ")";
      }

      return Filtro;
    }

    #endregion
    #region FormVariables

    /// <summary>
    /// Page-level copies of the filter controls and record fields, set by InitializeAlias and read
    /// by FiltroCondicional and the report button. A null date means no bound.
    /// </summary>
    public System.Nullable<System.DateTime> dp1Field;
    public System.Nullable<System.DateTime> dp2Field;
    public string buscaField = "";
    public long ID_PASS_ARMARIAField = 0;
    public System.Nullable<System.DateTime> DATAField = null;
    public string ARMEIROField = "";
    public string SUPERVISORField = "";
    public long PLANTAOField = 0;
    public long PISTOLAField = 0;
    public long REVOLVERField = 0;
    public long ESPINGARDAField = 0;
    public long CARREGADORField = 0;
    public long MUNICAOField = 0;
    public long RADIOField = 0;
    public long COLETEField = 0;
    public long ALGEMAField = 0;
    public long TONFAField = 0;
    public long HORARIOField = 0;
    public string OBSERVACOESField = "";
    public string STATUSField = "";

    #endregion
  }
}

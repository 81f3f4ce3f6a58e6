using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using COMPONENTS.Data;
using Telerik.Web.UI;
using zentatro.DataProviders;

namespace zentatro.DataPages
{
    /// <summary>
    /// Stored in ViewState as PageState; a request with nothing stored counts as Normal.
    /// </summary>
    public enum FormStateEnum
    {
        Normal,
        Insert,
        Edit,
        Delete
    }

    public class GeneralPageOperations
    {
        public bool AllowInsert { get; set; }
        public bool AllowUpdate { get; set; }
        public bool AllowDelete { get; set; }
    }

    // The base of the data pages. Its lifecycle: Init creates the provider and the operations the user may do;
    // the first Load shows the initial values and the first record, a postback reads the posted controls into
    // the page's alias fields before the controls' events run; the errors gathered are shown before rendering.
    public abstract class GeneralDataPage : System.Web.UI.Page
    {
        /// <summary>
        /// Built on the first read of Dao and reused for the rest of this page instance.
        /// </summary>
        DataAccessObject dao;
        /// <summary>
        /// How many entries of PageErrors the last ShowErrors has shown, so that newer errors can
        /// be detected.
        /// </summary>
        int shownErrors;

        public abstract string FormID { get; }
        public abstract string TableName { get; }
        public abstract string DatabaseName { get; }
        public abstract string PageName { get; }
        public abstract string ProjectID { get; }
        public abstract string TableParameters { get; }
        public abstract bool PageInsert { get; }
        public abstract bool CanEdit { get; }
        public abstract bool CanInsert { get; }
        public abstract bool CanDelete { get; }
        public abstract bool CanView { get; }
        public abstract bool OpenInEditMode { get; }

        public abstract void CreateProvider();
        public abstract void UpdateItemFromControl(GeneralDataProviderItem Item);
        public abstract GeneralDataProviderItem LoadItemFromControl(bool EnableValidation);
        public abstract void DefineMask();
        public abstract void DefineStartScripts();
        public abstract void DisableEnableContros(bool Action);
        public abstract void ClearFields(bool ShouldClearFields);
        public abstract void ShowInitialValues();
        public abstract void ShowFormulas();
        public abstract void InitializeAlias(GeneralDataProviderItem Item);
        public abstract void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters);

        public RadAjaxPanel AjaxPanel { get; set; }
        public Label ErrorLabel { get; set; }
        public GeneralPageOperations PageOperations { get; private set; }
        public ErrorCollection PageErrors { get; private set; }
        public GeneralDataProvider DataProvider { get; internal set; }

        public FormStateEnum PageState
        {
            get { return ViewState["PageState"] == null ? FormStateEnum.Normal : (FormStateEnum)ViewState["PageState"]; }
            private set { ViewState["PageState"] = value; }
        }

        /// <summary>
        /// This is 0 until ViewState holds a PageNumber; this class only reads it.
        /// </summary>
        public int PageNumber { get { return ViewState["PageNumber"] == null ? 0 : (int)ViewState["PageNumber"]; } }

        public DataAccessObject Dao
        {
            // Looks up DatabaseName in the Databases kept in Application state.
            get { return dao ?? (dao = COMPONENTS.Configuration.Settings.GetDataAccessObject(((COMPONENTS.Databases)Application["Databases"])[DatabaseName])); }
        }

        /// <summary>
        /// All three require only a signed-in user, and none of them looks at PageOperations.
        /// </summary>
        public bool InsertValidation() { return User.Identity.IsAuthenticated; }
        public bool UpdateValidation() { return User.Identity.IsAuthenticated; }
        public bool DeleteValidation() { return User.Identity.IsAuthenticated; }

        protected override void InitializeCulture() { Utility.SetThreadCulture(); }

        protected override void OnInit(EventArgs e)
        {
            PageErrors = new ErrorCollection();
            CreateProvider();
            // Reads the Can* flags once, after CreateProvider; later changes to them don't reach
            // PageOperations.
            PageOperations = new GeneralPageOperations { AllowInsert = CanInsert, AllowUpdate = CanEdit, AllowDelete = CanDelete };
            base.OnInit(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!IsPostBack)
            {
                ShowInitialValues();
                DefineStartScripts();
                PageShow(FormPositioningEnum.First);
            }
            else
            {
                // Reads with validation off. This runs in Load so that the alias fields hold the
                // posted values before the control events, which ASP.NET raises after Load.
                UpdateItemFromControl(LoadItemFromControl(false));
                // A plain submit (the search button, or Enter in a field) shows the lists from their first page.
                if (string.IsNullOrEmpty(Request["__EVENTTARGET"])) ResetRepeaterList();
            }
            setGridPerm();
            base.OnLoad(e);
        }

        protected override void OnPreRenderComplete(EventArgs e)
        {
            // Every postback carries __EVENTTARGET, which the pages read.
            ClientScript.GetPostBackEventReference(this, "");
            // With an ErrorLabel, its text is rewritten every time, so old errors disappear.
            // Without one, an alert is added only when errors have arrived since the last
            // ShowErrors.
            if (ErrorLabel != null || PageErrors.Count > shownErrors) ShowErrors();
            base.OnPreRenderComplete(e);
        }

        public void PageShow(FormPositioningEnum Position) { PageShow(Position, false, false, false); }

        // Shows the record at the position: the grids leave their edit rows when RefreshNavigation is set.
        public void PageShow(FormPositioningEnum Position, bool RefreshNavigation, bool ShouldClearFields, bool InitialValues)
        {
            // The record is read before the fields are cleared and the initial values are shown.
            // Its values, set by DefinePageContent, therefore win, and the formulas come last.
            GeneralDataProviderItem item = DataProvider.SelectItem(PageNumber, Position);
            if (RefreshNavigation) RefreshOnNavigation();
            ClearFields(ShouldClearFields);
            if (InitialValues) ShowInitialValues();
            DefinePageContent(item);
            ShowFormulas();
        }

        public virtual void PageEdit() { PageState = FormStateEnum.Edit; }

        // The record's values become the page's alias fields.
        public virtual void DefinePageContent(GeneralDataProviderItem Item) { InitializeAlias(Item); }

        public virtual void GridRebind() { }
        public virtual void setGridPerm() { }
        public virtual void RefreshOnNavigation() { }
        public virtual void ResetRepeaterList() { }
        public virtual void DeleteChildItens() { }
        public virtual GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId) { return null; }
        public virtual GeneralGridProvider GetGridProvider(RadGrid Grid) { return null; }
        public virtual void ExecuteLocalCommandRequest(string CommandName, string TargetName, string[] Parameters) { }
        public void FillAuxiliarTables() { }

        // The values a grid row is saved with: its editors' values, as no page here adds relation fields.
        public Hashtable DefineGridInsertValues(string GridId, Hashtable values) { return values; }

        public void ShowErrors()
        {
            shownErrors = PageErrors.Count;
            if (ErrorLabel != null)
                ErrorLabel.Text = string.Join("<br />", PageErrors.Select(error => HttpUtility.HtmlEncode(error.Value)));
            else if (PageErrors.Count > 0)
                AjaxPanel.ResponseScripts.Add("alert(" + HttpUtility.JavaScriptStringEncode(string.Join("\n", PageErrors.Select(error => error.Value)), true) + ");");
        }

        // Sends the browser to the (first) address.
        public void PageNavigate(params string[] urls)
        {
            // Only urls[0] is used, and at least one address is required. With endResponse false,
            // the request ends normally and the rest of the page lifecycle still runs.
            Response.Redirect(urls[0], false);
        }

        // A masked control (see Mask.SetMask) applies its mask when it loses the focus.
        public void ApplyMasks(WebControl control)
        {
            // Adds the handler only to masked controls that have no onblur of their own, so an
            // existing handler is kept and this one is never added twice.
            if (control.Attributes["data-mask"] != null && control.Attributes["onblur"] == null)
                control.Attributes.Add("onblur", "OnMaskBlur();");
        }

        // An edit row just created takes the focus in its first editor.
        public void GridItemCreatedFinished(object sender, GridItemEventArgs e)
        {
            // Only TextBoxes placed directly in a cell are found, in cell order. If there are
            // none, the focus stays where it is.
            TextBox first = e.Item.Cells.Cast<TableCell>().SelectMany(cell => cell.Controls.OfType<TextBox>()).FirstOrDefault();
            if (first != null) first.Focus();
        }
    }
}

namespace zentatro.DataPages
{
    public partial class armaria_filtro
    {
        protected global::Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        protected global::System.Web.UI.WebControls.Label labError;
        protected global::Telerik.Web.UI.RadGrid Grid1;
        protected global::Telerik.Web.UI.RadLabel Label2;
        protected global::Telerik.Web.UI.RadLabel Label3;
        protected global::Telerik.Web.UI.RadLabel Label4;
        protected global::Telerik.Web.UI.RadTextBox TextBoxBusca;
        protected global::Telerik.Web.UI.RadDatePicker TextDp1;
        protected global::Telerik.Web.UI.RadDatePicker TextDp2;
    }
}

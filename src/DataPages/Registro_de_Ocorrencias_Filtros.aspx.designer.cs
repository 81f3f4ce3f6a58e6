namespace zentatro.DataPages
{
    public partial class Registro_de_Ocorrencias_Filtros
    {
        protected global::Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        protected global::System.Web.UI.WebControls.Label labError;
        protected global::Telerik.Web.UI.RadGrid Grid1;
        protected global::Telerik.Web.UI.RadLabel Label1;
        protected global::Telerik.Web.UI.RadLabel Label2;
        protected global::Telerik.Web.UI.RadLabel Label3;
        protected global::Telerik.Web.UI.RadTextBox RadTextBox1;
        protected global::Telerik.Web.UI.RadDatePicker DatePicker1;
        protected global::Telerik.Web.UI.RadDatePicker DatePicker2;
    }
}

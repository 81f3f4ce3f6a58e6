namespace zentatro.DataPages
{
    public partial class Listagem_Geral_de_Ocorrencias
    {
        protected global::Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        protected global::System.Web.UI.WebControls.Label labError;
        protected global::Telerik.Web.UI.RadGrid Grid1;
    }
}

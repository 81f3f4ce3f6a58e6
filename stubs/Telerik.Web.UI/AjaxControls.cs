// Stand-ins for Telerik's RadAjaxPanel, RadAjaxLoadingPanel and RadCodeBlock (Telerik.Web.UI cannot be had).
// There is no AJAX here: every postback is a full one, so the panel renders its ResponseScripts
// with the page and the loading panel never shows.
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadAjaxPanel : Panel
    {
        public RadAjaxPanel() { ResponseScripts = new List<string>(); }
        public List<string> ResponseScripts { get; private set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            foreach (string script in ResponseScripts)
                writer.Write("<script type=\"text/javascript\">" + script + "</script>");
        }
    }

    public class RadAjaxLoadingPanel : Panel
    {
        public RadAjaxLoadingPanel() { Style["display"] = "none"; }
    }

    // Holds markup and code blocks; renders them as they are.
    public class RadCodeBlock : Control { }
}

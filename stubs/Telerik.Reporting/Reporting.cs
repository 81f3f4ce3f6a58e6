// Stand-in for Telerik Reporting, a report renderer that is not rebuilt here: report sources carry a report
// definition (a file or its XML) and the parameters; ReportViewer shows what it was given and runs nothing.
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace Telerik.Reporting
{
    public class Parameter
    {
        public Parameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public abstract class ReportSource
    {
        protected ReportSource() { Parameters = new List<Parameter>(); }
        public List<Parameter> Parameters { get; private set; }
        internal abstract XDocument Definition();
    }

    public class UriReportSource : ReportSource
    {
        public string Uri { get; set; }
        /// <summary>
        /// Loads the Uri as an XML report definition. Telerik's UriReportSource also takes packaged
        /// .trdp reports, which this stub cannot read.
        /// </summary>
        internal override XDocument Definition() { return XDocument.Load(Uri); }
    }

    public class XmlReportSource : ReportSource
    {
        public string Xml { get; set; }
        internal override XDocument Definition() { return XDocument.Parse(Xml); }
    }
}

namespace Telerik.ReportViewer.WebForms
{
    public class ReportViewer : WebControl
    {
        string shown = "";

        public Telerik.Reporting.ReportSource ReportSource { get; set; }

        // Reads the report's definition: its name, each data source's connection (without its password) and the parameters.
        public void RefreshReport()
        {
            XElement report = ReportSource.Definition().Root;
            shown = "<h3>" + HttpUtility.HtmlEncode((string)report.Attribute("Name")) + "</h3>";
            foreach (XElement source in report.Descendants().Where(e => e.Name.LocalName == "SqlDataSource"))
            {
                DbConnectionStringBuilder connection = new DbConnectionStringBuilder { ConnectionString = (string)source.Attribute("ConnectionString") };
                foreach (string key in connection.Keys.Cast<string>().Where(k => k.ToLowerInvariant() == "password" || k.ToLowerInvariant() == "pwd").ToList()) connection.Remove(key);
                shown += "<p class=\"DataSource\">" + HttpUtility.HtmlEncode((string)source.Attribute("Name")) + ": " + HttpUtility.HtmlEncode(connection.ConnectionString) + "</p>";
            }
            shown += "<table class=\"Parameters\">" + string.Concat(ReportSource.Parameters.Select(p =>
                "<tr><td>" + HttpUtility.HtmlEncode(p.Name) + "</td><td>" + HttpUtility.HtmlEncode(p.Value) + "</td></tr>")) + "</table>";
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div id=\"" + ClientID + "\" class=\"ReportViewer\">" + shown + "</div>");
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace zentatro
{
    // Points a report's data sources at this site's databases. The keys are the name of the connection that
    // the report's data sources are written with, then the data sources' names; the values are the new connection strings.
    public class TelerikReportConnectionStringManager
    {
        readonly Dictionary<string, Dictionary<string, string>> replaceConnectionStrings;

        public TelerikReportConnectionStringManager(Dictionary<string, Dictionary<string, string>> replaceConnectionStrings)
        {
            this.replaceConnectionStrings = replaceConnectionStrings;
        }

        // Reads the report definition and returns it, with the named data sources' connection strings replaced and the parameters kept.
        public Telerik.Reporting.ReportSource UpdateReportSource(Telerik.Reporting.ReportSource source)
        {
            XDocument definition = XDocument.Load(((Telerik.Reporting.UriReportSource)source).Uri);
            foreach (XElement dataSource in definition.Descendants().Where(e => e.Name.LocalName == "SqlDataSource"))
            {
                Dictionary<string, string> dataSources;
                string connection;
                if (replaceConnectionStrings.TryGetValue((string)dataSource.Attribute("ConnectionString") ?? "", out dataSources)
                    && dataSources.TryGetValue((string)dataSource.Attribute("Name") ?? "", out connection))
                    dataSource.SetAttributeValue("ConnectionString", connection);
            }
            Telerik.Reporting.XmlReportSource result = new Telerik.Reporting.XmlReportSource { Xml = definition.ToString() };
            result.Parameters.AddRange(source.Parameters);
            return result;
        }
    }
}

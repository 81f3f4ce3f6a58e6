/*
 * Tests the report page and the report connection string manager. An anonymous visit must be
 * redirected to sign-in. A signed-in visit must list the query's parameters with defaults filled
 * in and point the data source at the tests' database. The manager must rewrite only the data
 * sources in a report definition file that match both its name and its connection string.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Gcm.Tests
{
    public class TaloesReportTests
    {
        /// <summary>
        /// The query sets only two parameters; the test adds a third and expects the others to show
        /// their defaults.
        /// </summary>
        const string Page = "/Pages/Relatorios/Rel_Taloes/relatorios_de_taloes.aspx?pViatura=7&pDataINI=01/12/2026";

        [Fact]
        public void Anonymous_visitor_is_sent_to_sign_in_and_a_signed_in_user_sees_the_report_with_the_parameters_and_the_sites_database()
        {
            Site site = new Site().Get(Page);
            // Site does not follow redirects, so the 302 itself can be checked.
            Assert.Equal(HttpStatusCode.Found, site.Status);
            // The last argument ignores case, so hex escapes such as %2f and %2F match.
            Assert.Equal("/Login.aspx?ReturnUrl=" + System.Web.HttpUtility.UrlEncode(Page), site.Location, true);
            Assert.DoesNotContain("GV_DS_taloes_relatorio", site.Html);

            site = new Site().SignIn(Page + "&pEmpresa=2");
            // The page lists each parameter as a two-cell table row of name and value; a repeated
            // name would make ToDictionary throw.
            Dictionary<string, string> parameters = Regex.Matches(site.Html, "<tr><td>([^<]*)</td><td>([^<]*)</td></tr>").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            // pEmpresa comes from the added query value; parameters left out of the URL show as 0
            // or empty.
            Assert.Equal(new Dictionary<string, string>
            {
                { "pEmpresa", "2" }, { "pStatus", "0" }, { "pDataINI", "01/12/2026" }, { "pDataFIM", "" }, { "pViatura", "7" },
                { "pLogradouro", "" }, { "pBairro", "0" }, { "pCidade", "0" }, { "pNatINI", "" }, { "pNatFIM", "" }
            }, parameters);
            // The connection string is expected in lower case, ending at the user id before the <
            // that closes its element, and with the tests' database port.
            Assert.Contains("GV_DS_taloes_relatorio: server=127.0.0.1;port=" + Database.Port + ";database=gcm;user id=gcm<", site.Html);
            Assert.Equal("", site.Error);
        }

        [Fact]
        public void UpdateReportSource_replaces_only_the_named_data_sources_connection_and_keeps_the_parameters()
        {
            string file = Path.GetTempFileName();
            // Two data sources share the target name, but only one of them has the connection
            // string gcm.
            File.WriteAllText(file, "<Report Name=\"r\"><DataSources>"
                + "<SqlDataSource Name=\"GV_DS_taloes_relatorio\" ConnectionString=\"gcm\" />"
                + "<SqlDataSource Name=\"OTHER\" ConnectionString=\"gcm\" />"
                + "<SqlDataSource Name=\"GV_DS_taloes_relatorio\" ConnectionString=\"other\" /></DataSources></Report>");
            Telerik.Reporting.UriReportSource source = new Telerik.Reporting.UriReportSource { Uri = file };
            source.Parameters.Add(new Telerik.Reporting.Parameter("pViatura", "7"));
            // Keyed first by the current connection string and then by data source name, so only a
            // source that matches both is rewritten.
            Dictionary<string, Dictionary<string, string>> replace = new Dictionary<string, Dictionary<string, string>>
            {
                { "gcm", new Dictionary<string, string> { { "GV_DS_taloes_relatorio", "Server=db" } } }
            };

            // The result is cast to XmlReportSource below, so the rewritten definition comes back
            // as XML text rather than as a path.
            Telerik.Reporting.ReportSource result = new zentatro.TelerikReportConnectionStringManager(replace).UpdateReportSource(source);

            IEnumerable<string> connections = XDocument.Parse(((Telerik.Reporting.XmlReportSource)result).Xml)
                .Descendants("SqlDataSource").Select(s => (string)s.Attribute("ConnectionString"));
            // Only the first source changes: OTHER has the matching connection string but another
            // name, and the third source has the name but another connection string.
            Assert.Equal(new[] { "Server=db", "gcm", "other" }, connections);
            // Parameters of the original source are carried over to the returned one.
            Assert.Equal("7", result.Parameters.Single(p => p.Name == "pViatura").Value);
            File.Delete(file);
        }
    }
}

/*
 * Drives the running site over HTTP for the tests and seeds its database. Site keeps one client
 * with a cookie store, so a sign-in's session carries into later requests. Each Get or PostBack
 * replaces Path, Status, Location and Html with the latest response. PostBack builds its form from
 * the Html last received, so it must follow a Get. Fields, Rows and Error all read that same Html
 * with regular expressions. Database clears and refills whole tables and reads single values back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using COMPONENTS.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gcm.Tests
{
    // A visitor of the running site (./gcm start): it gets pages and posts them back as the browser does,
    // with every field of the form and the postback's target and argument.
    public class Site
    {
        /// <summary>
        /// The port comes from GCM_HTTP_PORT when it is set and is 8080 otherwise; paths given to
        /// Get are appended to this, so they must start with a slash.
        /// </summary>
        public static readonly string Address = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("GCM_HTTP_PORT") ?? "8080");
        /// <summary>
        /// Redirects are not followed, so a 302 stays visible in Status and Location; the cookie
        /// container keeps the sign-in cookie across the requests of one Site.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });

        public string Path { get; private set; }
        public string Html { get; private set; }
        public HttpStatusCode Status { get; private set; }
        public string Location { get; private set; }

        public Site Get(string path)
        {
            return Send(path, null);
        }

        public Site SignIn(string path)
        {
            // Loading the login page first gives PostBack the page's hidden fields and sets Path,
            // so the post goes back to the login page with the return address.
            Get("/Login.aspx?ReturnUrl=" + HttpUtility.UrlEncode(path));
            PostBack("", "", new Dictionary<string, string> { { "UserName", "ana" }, { "SignInButton", "Entrar" } });
            // The sign-in answer is expected to be a redirect, and following its Location by hand
            // lands on the requested page.
            return Get(Location);
        }

        public Site PostBack(string target, string argument, IDictionary<string, string> values = null)
        {
            // Starts from the fields already on the last page, so view state and other hidden
            // inputs are posted back unchanged.
            Dictionary<string, string> form = Fields();
            form["__EVENTTARGET"] = target;
            form["__EVENTARGUMENT"] = argument;
            // Caller values are applied last and override fields read from the page; a null
            // dictionary adds nothing.
            foreach (KeyValuePair<string, string> value in values ?? new Dictionary<string, string>()) form[value.Key] = value.Value;
            // Posts to the path last requested, as a form on the page does.
            return Send(Path, new FormUrlEncodedContent(form));
        }

        Site Send(string path, HttpContent form)
        {
            // Blocks on Result so the helpers stay synchronous; a null form means GET.
            HttpResponseMessage response = form == null ? client.GetAsync(Address + path).Result : client.PostAsync(Address + path, form).Result;
            Path = path;
            Status = response.StatusCode;
            // Holds the raw Location header, which the sign-in flow feeds back to Get as a path.
            Location = response.Headers.Location == null ? null : response.Headers.Location.ToString();
            Html = response.Content.ReadAsStringAsync().Result;
            return this;
        }

        public Dictionary<string, string> Fields()
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // Submit, button and checkbox inputs are left out, so a postback never carries another
            // button's click or an unticked box; inputs without a value post an empty string.
            foreach (Match input in Regex.Matches(Html, "<input ([^>]*)>"))
            {
                string name = Attribute(input.Groups[1].Value, "name"), type = Attribute(input.Groups[1].Value, "type");
                if (name != null && type != "submit" && type != "button" && type != "checkbox") fields[name] = Attribute(input.Groups[1].Value, "value") ?? "";
            }
            // The pattern needs name to be the select's first attribute.
            foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // Only an option whose value attribute is directly followed by selected counts;
                // with none, the select posts an empty string.
                Match selected = Regex.Match(select.Groups[2].Value, "<option value=\"([^\"]*)\" selected");
                fields[HttpUtility.HtmlDecode(select.Groups[1].Value)] = selected.Success ? selected.Groups[1].Value : "";
            }
            return fields;
        }

        static string Attribute(string tag, string name)
        {
            // The \b stops a search for type from matching inside a longer attribute name such as
            // datatype.
            Match match = Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"");
            return match.Success ? HttpUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        // The grid's data rows, each as the texts of its cells.
        public List<string[]> Rows(string grid = "Grid1")
        {
            // Takes the text from the div with the grid's id up to the first closing table tag
            // after it, so rows of other grids are not read.
            string table = Regex.Match(Html, "<div id=\"" + grid + "\".*?</table>", RegexOptions.Singleline).Value;
            // Only rows whose class is exactly GridDataItem count. Each cell loses its inner tags,
            // is HTML-decoded and trimmed: <td><span>A &amp; B </span></td> gives A & B.
            return Regex.Matches(table, "<tr class=\"GridDataItem\">(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
                .Select(row => Regex.Matches(row.Groups[1].Value, "<td>(.*?)</td>", RegexOptions.Singleline).Cast<Match>()
                    .Select(cell => HttpUtility.HtmlDecode(Regex.Replace(cell.Groups[1].Value, "<[^>]*>", "")).Trim()).ToArray())
                .ToList();
        }

        public string Error
        {
            // Empty when the page has no labError element, since a failed match yields an empty
            // group.
            get { return HttpUtility.HtmlDecode(Regex.Match(Html, "id=\"labError\"[^>]*>(.*?)</span>").Groups[1].Value); }
        }
    }

    // The site's database, for the tests' own rows.
    public static class Database
    {
        /// <summary>
        /// Defaults to 3307 when GCM_DB_PORT is unset; the report test compares it with the
        /// connection string the site shows.
        /// </summary>
        public static readonly string Port = Environment.GetEnvironmentVariable("GCM_DB_PORT") ?? "3307";
        public static readonly DataAccessObject Dao = new DataAccessObject("Server=127.0.0.1;Port=" + Port + ";Database=gcm;User ID=gcm;Password=gcm;");

        /// <summary>
        /// The table text may carry a column list, as in tb_estoque (A, B). The DELETE uses only
        /// the word before the first space, while each INSERT uses the whole text, so each row
        /// gives its values in that column order. Rows go into the SQL as written, so text values
        /// carry their own quotes.
        /// </summary>
        public static void Reset(string table, params string[] rows)
        {
            Dao.Execute("DELETE FROM " + table.Split(' ')[0], null);
            foreach (string row in rows) Dao.Execute("INSERT INTO " + table + " VALUES (" + row + ")", null);
        }

        public static string Value(string sql)
        {
            // Converts the scalar to text, so tests compare strings such as "2".
            return Convert.ToString(Dao.Scalar(sql));
        }
    }
}

/*
 * Tests the stock grid page of the running site through Site: editing a row's group through its
 * combo, filtering by supplier, and the paged look-up combo narrowed by typed text. xUnit runs the
 * constructor before each test and refills the tables, so each test starts from the same data.
 * Items 1 and 3 are in group FERRAMENTAS and item 2 is in ARMAMENTO; items 2 and 3 come from
 * supplier 13.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Gcm.Tests
{
    public class StockTests
    {
        const string Page = "/DataPages/Estoque_Filtros.aspx";

        public StockTests()
        {
            Database.Reset("tb_grupo", "1, 'FERRAMENTAS'", "2, 'ARMAMENTO'");
            Database.Reset("tb_subgrupo", "1, 'MUNICAO'");
            Database.Reset("tb_departamento", "1, 'ARMARIA'");
            // Twelve numbered suppliers plus a thirteenth give the look-up combo more than one
            // page of ten, and TAURUS alone has id 13.
            Database.Reset("tb_fornecedor", Enumerable.Range(1, 12).Select(i => i + ", 'FORNECEDOR " + i.ToString("00") + "'").Concat(new[] { "13, 'TAURUS'" }).ToArray());
            // ALICATE is the only row from supplier 1 and the only row the tests edit.
            Database.Reset("tb_estoque (ESTOQUE_ID, ESTOQUE_DESCRICAO, ESTOQUE_GRUPO, ESTOQUE_SUBGRUPO, ESTOQUE_FORNECEDOR, ESTOQUE_DEPARTAMENTO)",
                "1, 'ALICATE', 1, 1, 1, 1", "2, 'PISTOLA', 2, 1, 13, 1", "3, 'MARTELO', 1, 1, 13, 1");
        }

        [Fact]
        public void Signed_in_user_changes_a_rows_group_through_its_combo_and_the_filter_combo_narrows_to_a_supplier_and_back()
        {
            Site site = new Site().SignIn(Page);
            // Column 5 shows the group and column 6 the subgroup by name, not by id.
            Assert.Equal(new[] { "FERRAMENTAS", "ARMAMENTO", "FERRAMENTAS" }, site.Rows().Select(r => r[5]));
            Assert.Equal(new[] { "MUNICAO", "MUNICAO", "MUNICAO" }, site.Rows().Select(r => r[6]));
            // Edit$0 puts the first row into edit mode, so its combos render as selects that the
            // form posts.
            site.PostBack("Grid1", "Edit$0");
            Assert.Equal("1", site.Fields()["Grid1$r0$GridColumn3_ComboBox$value"]);
            // Update posts the row with the combo changed from 1 to 2, and the check reads the
            // table directly, so the change must have been saved and not only shown.
            site.PostBack("Grid1", "Update$0", new Dictionary<string, string> { { "Grid1$r0$GridColumn3_ComboBox$value", "2" } });
            Assert.Equal("2", Database.Value("SELECT ESTOQUE_GRUPO FROM tb_estoque WHERE ESTOQUE_ID = 1"));

            // Before filtering, the supplier filter combo has the empty value selected and lists
            // suppliers by name.
            Assert.Contains("<option value=\"\" selected=\"selected\" style=\"font-weight:bold\">Todos</option><option value=\"1\"> FORNECEDOR 01</option>", site.Html);
            // The argument names the column, the comparison and the value: supplier id 13, which
            // only PISTOLA and MARTELO have.
            site.PostBack("Grid1", "Filter$GridColumn8$EqualTo$13");
            Assert.Equal(new[] { "PISTOLA", "MARTELO" }, site.Rows().Select(r => r[4]));
            // The filter combo keeps the chosen id after the postback.
            Assert.Equal("13", site.Fields()["Grid1$f$GridColumn8_ComboBox_Filter$value"]);
            // NoFilter with an empty value clears the filter, and all three rows come back.
            site.PostBack("Grid1", "Filter$GridColumn8$NoFilter$");
            Assert.Equal(3, site.Rows().Count);
        }

        /// <summary>
        /// Lists the option values of the select named combo plus $value, in page order;
        /// Regex.Escape is needed because $ in the name is a regex anchor.
        /// </summary>
        static IEnumerable<string> Options(Site site, string combo)
        {
            string select = Regex.Match(site.Html, "<select name=\"" + Regex.Escape(combo) + "\\$value\".*?</select>", RegexOptions.Singleline).Value;
            return Regex.Matches(select, "<option value=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value);
        }

        [Fact]
        public void A_look_up_combo_offers_a_page_of_items_at_a_time_and_narrows_them_by_the_typed_text()
        {
            const string combo = "Grid1$r0$GridColumn8_ComboBox";
            Site site = new Site().SignIn(Page).PostBack("Grid1", "Edit$0");
            // With thirteen suppliers, only the first ten ids are offered at first.
            Assert.Equal(Enumerable.Range(1, 10).Select(i => i.ToString()), Options(site, combo));
            // &#39; is an encoded quote, so this finds a postback call in the page with the combo
            // as target and more as argument.
            Assert.Contains(combo + "&#39;,&#39;more", site.Html);
            site.PostBack(combo, "more");
            // After the more postback, all thirteen ids show and the call to load more is gone.
            Assert.Equal(Enumerable.Range(1, 13).Select(i => i.ToString()), Options(site, combo));
            Assert.DoesNotContain(combo + "&#39;,&#39;more", site.Html);
            // The typed text is posted under the combo's own name with the argument text; the
            // result keeps id 1, the supplier of the row being edited, next to the match 13.
            site.PostBack(combo, "text", new Dictionary<string, string> { { combo, "tau" } });
            Assert.Equal(new[] { "1", "13" }, Options(site, combo));
        }
    }
}

/*
 * Exercises the codes grid of Listagem_Geral_de_Ocorrencias through the running site over twelve
 * codes, C01 to C12. An anonymous visitor can page, sort and filter, but gets no edit, delete or
 * insert controls and is refused a delete posted by hand. Column filters narrow a numeric column
 * and a text column with a quote. A signed-in user inserts, edits and deletes a code, and an empty
 * code is refused while the other typed values stay in the form.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Gcm.Tests
{
    // Listagem_Geral_de_Ocorrencias through the running site.
    public class OccurrenceCodesTests
    {
        const string Page = "/DataPages/Listagem_Geral_de_Ocorrencias.aspx";

        public OccurrenceCodesTests()
        {
            // The codes are zero-padded, so their text order matches id order.
            Database.Reset("tb_cod_ocorrencia", Enumerable.Range(1, 12)
                .Select(i => i + ", 'C" + i.ToString("00") + "', 'OCORRENCIA " + i + "', 'CRIME', 'LEI " + i + "'").ToArray());
        }

        /// <summary>
        /// Builds the posted fields for one column filter: the chosen function goes under Grid1$fn$
        /// and the text under Grid1$f$FilterTextBox_, each followed by the column.
        /// </summary>
        static Dictionary<string, string> Filter(string column, string function, string value)
        {
            return new Dictionary<string, string> { { "Grid1$fn$" + column, function }, { "Grid1$f$FilterTextBox_" + column, value } };
        }

        [Fact]
        public void Anonymous_visitor_pages_sorts_and_filters_the_codes_but_cannot_change_them()
        {
            Site site = new Site().Get(Page);
            // A page holds ten rows, so the first page shows ids 1 to 10.
            Assert.Equal(Enumerable.Range(1, 10).Select(i => i.ToString()), site.Rows().Select(r => r[0]));
            Assert.DoesNotContain("Editar", site.Html);
            Assert.DoesNotContain("Excluir", site.Html);
            Assert.DoesNotContain("InitInsert", site.Html);

            site.PostBack("Grid1", "Page$Next");
            Assert.Equal(new[] { "11", "12" }, site.Rows().Select(r => r[0]));
            // Sorting twice on one column gives descending order and keeps page 2. Page 1
            // therefore holds C12 to C03, and page 2 shows C02 and C01.
            site.PostBack("Grid1", "Sort$OCO_CODIGO").PostBack("Grid1", "Sort$OCO_CODIGO");
            Assert.Equal(new[] { "C02", "C01" }, site.Rows().Select(r => r[1]));
            site.PostBack("Grid1", "Filter$GridColumn2", Filter("GridColumn2", "StartsWith", "C1"));
            // The filter keeps the descending sort and shows its three matches, so the grid is
            // back on its first page.
            Assert.Equal(new[] { "C12", "C11", "C10" }, site.Rows().Select(r => r[1]));

            // Delete$0 is posted although no delete link is rendered. It is refused, and C12, now
            // row 0, remains.
            site.PostBack("Grid1", "Delete$0");
            Assert.Contains("não permitida", site.Error);
            Assert.Equal("1", Database.Value("SELECT COUNT(*) FROM tb_cod_ocorrencia WHERE OCO_CODIGO = 'C12'"));
        }

        [Fact]
        public void Column_filters_narrow_a_numeric_and_a_text_column()
        {
            // A description with a quote, so that the Contains filter has to quote its text
            // correctly.
            Database.Dao.Execute("INSERT INTO tb_cod_ocorrencia VALUES (13, 'X01', 'QUEDA D''ÁGUA', 'OUTROS', 'LEI')", null);
            Site site = new Site().Get(Page);
            site.PostBack("Grid1", "Filter$GridColumn1", Filter("GridColumn1", "EqualTo", "7"));
            Assert.Equal(new[] { "C07" }, site.Rows().Select(r => r[1]));
            // NoFilter must clear the numeric filter, otherwise id 7 would hide X01 from the text
            // filter.
            site.PostBack("Grid1", "Filter$GridColumn1", Filter("GridColumn1", "NoFilter", ""));
            site.PostBack("Grid1", "Filter$GridColumn3", Filter("GridColumn3", "Contains", "D'Á"));
            Assert.Equal(new[] { "X01" }, site.Rows().Select(r => r[1]));
        }

        [Fact]
        public void Signed_in_user_inserts_edits_and_deletes_a_code_and_an_empty_code_is_refused()
        {
            Site site = new Site().SignIn(Page);
            Assert.Equal("Editar", site.Rows()[0][0]);
            Dictionary<string, string> values = new Dictionary<string, string>
            {
                { "Grid1$ins$TB_GridColumn2", "" }, { "Grid1$ins$TB_GridColumn3", "ROUBO" },
                { "Grid1$ins$TB_GridColumn4", "CRIME" }, { "Grid1$ins$TB_GridColumn5", "157 CP" }
            };
            // InitInsert$ opens the insert row, then PerformInsert$ins posts it with an empty
            // code.
            site.PostBack("Grid1", "InitInsert$").PostBack("Grid1", "PerformInsert$ins", values);
            Assert.Equal("CODIGO não pode ser vazio!", site.Error);
            // The refused insert keeps the typed description in its box.
            Assert.Equal("ROUBO", site.Fields()["Grid1$ins$TB_GridColumn3"]);

            // Only the code is given here. ROUBO, still in the form from the refused insert, is
            // saved with it.
            site.PostBack("Grid1", "PerformInsert$ins", new Dictionary<string, string> { { "Grid1$ins$TB_GridColumn2", "R01" } });
            Assert.Equal("", site.Error);
            Assert.Equal("ROUBO", Database.Value("SELECT OCO_OCORRENCIA FROM tb_cod_ocorrencia WHERE OCO_CODIGO = 'R01'"));

            // Row 0 is OCO_ID 1. The new description shows both in the table and in the grid's
            // fourth cell.
            site.PostBack("Grid1", "Edit$0").PostBack("Grid1", "Update$0", new Dictionary<string, string> { { "Grid1$r0$TB_GridColumn3", "FURTO" } });
            Assert.Equal("FURTO", Database.Value("SELECT OCO_OCORRENCIA FROM tb_cod_ocorrencia WHERE OCO_ID = 1"));
            Assert.Equal("FURTO", site.Rows()[0][3]);

            // Deleting row 0 removes the code that was just edited.
            site.PostBack("Grid1", "Delete$0");
            Assert.Equal("0", Database.Value("SELECT COUNT(*) FROM tb_cod_ocorrencia WHERE OCO_ID = 1"));
        }
    }
}

/*
 * Checks the three repeater lists (war material, crime records and weapons) through the running
 * site. Each list shows a page of rows with masked columns, moves with the pager buttons and
 * narrows by its search box. A row's button opens its record, or gives an error once the row is
 * gone. The lists show 20 rows a page for war material and 15 for the other two. Other tests call
 * RepeaterPagerControler.ControlPagesButtons directly, to check how it keeps the page in range and
 * which buttons it shows, and Mask.ApplyMask on worked values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using COMPONENTS.Data;
using Xunit;
using zentatro.DataProviders;

namespace Gcm.Tests
{
    // The three searchable lists with a pager, through the running site, and the rules they rest on.
    public class RepeaterListTests
    {
        // The texts of a column's labels: label n in the ItemTemplate, n + 1 in the AlternatingItemTemplate.
        static IEnumerable<string> Column(Site site, int label)
        {
            // Ids look like Repeater1_ctl01_Label3_0. Matching both n and n + 1 reads alternating
            // rows too, in page order.
            return Regex.Matches(site.Html, "<span id=\"Repeater1_ctl\\d+_Label(?:" + label + "|" + (label + 1) + ")_\\d+\">([^<]*)</span>")
                .Cast<Match>().Select(m => m.Groups[1].Value);
        }

        static Site Search(Site site, string text)
        {
            // Posts the search text together with the Pesquisar button, as a click would.
            return site.PostBack("", "", new Dictionary<string, string> { { "txtPesquisa", text }, { "Button1", "Pesquisar" } });
        }

        /// <summary>
        /// Ids(1, 3) gives "1", "2", "3".
        /// </summary>
        static IEnumerable<string> Ids(int from, int to) { return Enumerable.Range(from, to - from + 1).Select(i => i.ToString()); }

        [Fact]
        public void War_material_searches_pages_and_a_rows_button_goes_to_its_record()
        {
            // 45 items; even ids have model "nivel iii" and odd ids "nivel ii", so a search for
            // "nivel iii" keeps only even ids.
            Database.Reset("tb_mat_belico (MATBEL_ID, MATBEL_DESCRICAO, MATBEL_MODELO, MATBEL_DATA_VENCIMENTO)", Enumerable.Range(1, 45)
                .Select(i => i + ", 'colete " + i + "', '" + (i % 2 == 0 ? "nivel iii" : "nivel ii") + "', '2027-01-31'").ToArray());
            Site site = new Site().Get("/DataPages/Material_B_lico_Listagem.aspx");
            Assert.Equal(Ids(1, 20), Column(site, 3));
            // Label 30 is the expiry date with a two-digit year, so 2027-01-31 shows as 31/01/27.
            Assert.Equal("31/01/27", Column(site, 30).First());
            // Button8 moves to the next page and Button9 to the last. At 20 a page, the last page
            // holds 41 to 45.
            Assert.Equal(Ids(21, 40), Column(site.PostBack("__Pager1__Button8", ""), 3));
            Assert.Equal(Ids(41, 45), Column(site.PostBack("__Pager1__Button9", ""), 3));
            Search(site, "nivel iii");
            Assert.Equal(Enumerable.Range(1, 20).Select(i => (2 * i).ToString()), Column(site, 3));
            // Label 9 is the model, put in capitals by its @! mask.
            Assert.Equal("NIVEL III", Column(site, 9).First());
            // ctl01 is the first row, so ctl02 is the second, which is id 4 in the search result.
            site.PostBack("Repeater1$ctl02$Button4", "");
            Assert.Equal("/Armaria/Cadastro_Material_Armaria.aspx?Param_ID_MAT_BELICO=4", site.Location);

            site.Get("/DataPages/Material_B_lico_Listagem.aspx");
            Database.Dao.Execute("DELETE FROM tb_mat_belico WHERE MATBEL_ID = 1", null);
            // The list was loaded before id 1 was deleted, so the first row's button finds no
            // record: there is no redirect, only an error.
            site.PostBack("Repeater1$ctl01$Button3", "");
            Assert.Null(site.Location);
            Assert.NotEqual("", site.Error);
        }

        [Fact]
        public void Crime_records_search_by_any_name_or_document_page_and_open_a_rows_record()
        {
            // Forty people with CPF 12345678900 plus the id. Only number 17 has a mother named
            // JOANA.
            Database.Reset("tb_info_crime (ID, NOME, CPF, MAE, DATA_NASC)", Enumerable.Range(1, 40)
                .Select(i => i + ", 'PESSOA " + i + "', '" + (12345678900L + i) + "', 'MAE " + (i == 17 ? "JOANA" : "X") + "', '1980-05-02'").ToArray());
            Site site = new Site().Get("/DataPages/TB_INFO_CRIME_Repeater.aspx");
            Assert.Equal(Ids(1, 15), Column(site, 3));
            // Label 9 is the CPF: 12345678901 through the 999.999.999-99 mask.
            Assert.Equal("123.456.789-01", Column(site, 9).First());
            Assert.Equal(Ids(16, 30), Column(site.PostBack("__Pager1__Button8", ""), 3));
            Assert.Equal(Ids(31, 40), Column(site.PostBack("__Pager1__Button9", ""), 3));
            // The lower-case "joana" finds the mother's name JOANA, giving only row 17.
            Assert.Equal(new[] { "17" }, Column(Search(site, "joana"), 3));
            site.PostBack("Repeater1$ctl01$Button2", "");
            // The record opens through a script written into the page, not through a redirect.
            Assert.Contains("NavigateTargetByReference('../Ocorrencias/TB_INFO_CRIME.aspx?Param_ID=17','WindowHome', { Modal: false, Center: true });", site.Html);

            Database.Dao.Execute("DELETE FROM tb_info_crime WHERE ID = 17", null);
            site.PostBack("Repeater1$ctl01$Button2", "");
            Assert.DoesNotContain("TB_INFO_CRIME.aspx?Param_ID=17", site.Html);
            // Once the record is gone, the button gives an alert instead.
            Assert.Contains("alert(", site.Html);
        }

        [Fact]
        public void Weapons_search_by_number_or_make_page_and_open_a_rows_record()
        {
            // SINARM numbers end in the id's last digit, and only id 30 is a glock.
            Database.Reset("tb_armas (ARM_ID, ARM_NUM_DA_ARMA, ARM_NUM_SINARM, ARM_MARCA)", Enumerable.Range(1, 33)
                .Select(i => i + ", 'N" + i + "', '20121234567890" + (i % 10) + "', '" + (i == 30 ? "glock" : "taurus") + "'").ToArray());
            Site site = new Site().Get("/DataPages/Listagem_Geral_de_Armas.aspx");
            Assert.Equal(Ids(1, 15), Column(site, 3));
            // Label 12 is the SINARM number: 201212345678901 through 9999/999999999-99 gives
            // 2012/123456789-01.
            Assert.Equal("2012/123456789-01", Column(site, 12).First());
            Assert.Equal(Ids(16, 30), Column(site.PostBack("__Pager1__Button8", ""), 3));
            Assert.Equal(Ids(31, 33), Column(site.PostBack("__Pager1__Button9", ""), 3));
            // The capitals GLOCK find the lower-case make.
            Assert.Equal(new[] { "30" }, Column(Search(site, "GLOCK"), 3));
            site.PostBack("Repeater1$ctl01$Button2", "");
            Assert.Contains("NavigateTargetByReference('../Armaria/Cadastro_de_Armas.aspx?Param_Id=30','WindowHome', { Modal: false, Center: true });", site.Html);

            Database.Dao.Execute("DELETE FROM tb_armas WHERE ARM_ID = 30", null);
            site.PostBack("Repeater1$ctl01$Button2", "");
            Assert.DoesNotContain("Cadastro_de_Armas.aspx?Param_Id=30", site.Html);
            Assert.NotEqual("", site.Error);
        }

        [Fact]
        public void ControlPagesButtons_keeps_the_page_in_range_and_shows_the_buttons_around_it()
        {
            // 70 rows at 10 a page make seven pages, numbered 0 to 6.
            Database.Reset("tb_armas (ARM_ID)", Enumerable.Range(1, 70).Select(i => i.ToString()).ToArray());
            Panel pager = new Panel { ID = "Pager1" };
            new Page().Controls.Add(pager);
            // The buttons are created bare; the call gives them their command arguments, texts and
            // visibility.
            for (int i = 1; i <= 9; i++) pager.Controls.Add(new Button { ID = "__Pager1__Button" + i });
            GeneralDataProvider weapons = new GeneralDataProvider(Database.Dao, "tb_armas", "ARM_ID", new FieldBase("ARM_ID", FieldType.Long));

            int page = -1;
            // A page of -1 comes back as 6, the last page, with its ten rows 61 to 70. The 5 is
            // the count of number buttons shown.
            System.Data.DataTable rows = (System.Data.DataTable)zentatro.RepeaterPagerControler.ControlPagesButtons(pager, 5, 10, ref page, true, true, weapons);
            Assert.Equal(6, page);
            Assert.Equal(new long[] { 61, 62, 63, 64, 65, 66, 67, 68, 69, 70 }, rows.Rows.Cast<System.Data.DataRow>().Select(r => (long)r["ARM_ID"]));
            // On the last page First and Previous show and Next and Last are hidden. The five
            // number buttons cover pages 2 to 6.
            Assert.Equal(new[] { "F", "P", "2", "3", "4", "5", "6" }, pager.Controls.Cast<Button>().Where(b => b.Visible).Select(b => b.CommandArgument));
            // The current page's own button is disabled.
            Assert.False(pager.Controls.Cast<Button>().Single(b => b.CommandArgument == "6").Enabled);

            page = 1;
            zentatro.RepeaterPagerControler.ControlPagesButtons(pager, 5, 10, ref page, true, true, weapons);
            // On page 1 the number buttons cover 0 to 4 and all four move buttons show.
            Assert.Equal(new[] { "F", "P", "0", "1", "2", "3", "4", "N", "L" }, pager.Controls.Cast<Button>().Where(b => b.Visible).Select(b => b.CommandArgument));
            // Button texts are one-based, so argument 1 reads 2.
            Assert.Equal("2", pager.Controls.Cast<Button>().Single(b => b.CommandArgument == "1").Text);
        }

        /// <summary>
        /// A NUMBER mask fills its 9s from the right and stops when the digits run out, so 45 gets
        /// no padding. A value already masked keeps only its digits and is masked again to the same
        /// text.
        /// </summary>
        [Theory]
        [InlineData("colete nível ii", "@!", "TEXT", "COLETE NÍVEL II")]
        [InlineData("45", "9999999999", "NUMBER", "45")]
        [InlineData("12345678901", "999.999.999-99", "TEXT", "123.456.789-01")]
        [InlineData("2012/123456789-01", "9999/999999999-99", "TEXT", "2012/123456789-01")]
        public void ApplyMask_shows_a_value_as_its_mask_does(string value, string mask, string kind, string shown)
        {
            Assert.Equal(shown, zentatro.Mask.ApplyMask(value, mask, kind));
        }
    }
}

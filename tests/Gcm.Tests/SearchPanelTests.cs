/*
 * Exercises four grids with a search panel through the running site: occurrence records,
 * bulletins, fines and armoury movements. Each test seeds its table, posts the panel's text box,
 * two date boxes and the Pesquisar button, then reads a grid column. The report button writes a
 * script that opens the report with the chosen dates. Signed-in tests edit a row in the grid and
 * read the saved value back from the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Gcm.Tests
{
    // The four grids narrowed by their search panels, through the running site.
    public class SearchPanelTests
    {
        /// <summary>
        /// Panel("a", "1", "b", "2") gives a to 1 and b to 2. An odd count throws, because pairs[i
        /// + 1] runs past the end.
        /// </summary>
        static Dictionary<string, string> Panel(params string[] pairs)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2) values[pairs[i]] = pairs[i + 1];
            return values;
        }

        static IEnumerable<string> Column(Site site, int index) { return site.Rows().Select(r => r[index]); }

        const string Registro = "/DataPages/Registro_de_Ocorrencias_Filtros.aspx";

        static Site Search(Site site, string text, string from, string to)
        {
            // Date boxes are posted under $dateInput, the id the date picker gives its inner text
            // box.
            return site.PostBack("", "", Panel("RadTextBox1", text, "DatePicker1$dateInput", from, "DatePicker2$dateInput", to, "Button1", "Pesquisar"));
        }

        public SearchPanelTests()
        {
            // Records dated 1, 5 and 9 December; 100 and 102 are in CENTRO.
            Database.Reset("registro_ocorrencias (ID_REG_OCOR, REG_NUM_TALAO, BAIRRO, REG_DATA)",
                "1, 100, 'CENTRO', '2026-12-01'", "2, 101, 'JARDIM', '2026-12-05'", "3, 102, 'CENTRO', '2026-12-09'");
        }

        [Fact]
        public void Occurrence_records_narrow_by_district_and_dates_and_the_report_opens_with_the_chosen_dates()
        {
            Site site = new Site().Get(Registro);
            Assert.Equal(new[] { "100", "101", "102" }, Column(site, 1));
            // CENT keeps both CENTRO records, and the date range drops 102 of the 9th.
            Search(site, "CENT", "01/12/2026", "05/12/2026");
            Assert.Equal(new[] { "100" }, Column(site, 1));
            site.PostBack("", "", Panel("Button2", "Relatório"));
            // The report link carries the searched dates, each with a midnight time.
            Assert.Contains("NavigateTargetByReference('../RELATORIOS/registro_ocorrencias.aspx?DATAINI=01/12/2026 00:00:00&DATAFIM=05/12/2026 00:00:00','WindowHome'", site.Html);
        }

        [Fact]
        public void Each_part_of_the_search_narrows_alone_and_an_empty_panel_narrows_nothing()
        {
            Site site = new Site().Get(Registro);
            Assert.Equal(new[] { "100", "102" }, Column(Search(site, "CENTRO", "", ""), 1));
            // From 5 December keeps 101 and 102, and until 5 December keeps 100 and 101, so each
            // end includes its own day.
            Assert.Equal(new[] { "101", "102" }, Column(Search(site, "", "05/12/2026", ""), 1));
            Assert.Equal(new[] { "100", "101" }, Column(Search(site, "", "", "05/12/2026"), 1));
            Assert.Equal(new[] { "100", "101", "102" }, Column(Search(site, "", "", ""), 1));
        }

        [Fact]
        public void Signed_in_user_changes_a_records_date_in_the_grid()
        {
            Site site = new Site().SignIn(Registro);
            // The grid's date is posted day-first through its picker's dateInput box and saved as
            // 2 December.
            site.PostBack("Grid1", "Edit$0").PostBack("Grid1", "Update$0", Panel("Grid1$r0$TB_GridColumn10$dateInput", "02/12/2026"));
            Assert.Equal("", site.Error);
            Assert.Equal("2026-12-02", Database.Value("SELECT DATE_FORMAT(REG_DATA, '%Y-%m-%d') FROM registro_ocorrencias WHERE ID_REG_OCOR = 1"));
        }

        [Fact]
        public void Bulletins_narrow_by_district_and_the_bulletin_dates()
        {
            // Bulletins of 1, 7 and 2 December; the third is in JARDIM.
            Database.Reset("boletim_ocorrencias (ID, BOL_NUMERO, BOL_DATA, BAIRRO)",
                "1, 'B1', '2026-12-01', 'CENTRO'", "2, 'B2', '2026-12-07', 'CENTRO'", "3, 'B3', '2026-12-02', 'JARDIM'");
            Site site = new Site().Get("/DataPages/Boletim_Ocorrencias_Filtros.aspx");
            Assert.Equal(3, site.Rows().Count);
            // The range ends at 18:00 on 6 December, so B2 of the 7th falls out and B1 alone
            // remains.
            Search(site, "CENTRO", "01/12/2026 00:00", "06/12/2026 18:00");
            Assert.Equal(new[] { "B1" }, Column(site, 1));
        }

        [Fact]
        public void Fines_narrow_by_establishment_and_dates_open_their_report_and_keep_the_street_number_on_edit()
        {
            Database.Reset("tb_autuacao (ID_AUTUACAO, AUT_NUM_AUTUACAO, AUT_DATA, AUT_NOME_ESTABELECIMENTO, AUT_N_LOGRADOURO)",
                "1, 'A1', '2026-12-01', 'BAR DO ZE', 10", "2, 'A2', '2026-12-08', 'BAR NOVO', 20", "3, 'A3', '2026-12-02', 'PADARIA', 30");
            Site site = new Site().SignIn("/DataPages/Autuacao_Filtros.aspx");
            // BAR matches both bars, and the range drops BAR NOVO of the 8th.
            Search(site, "BAR", "01/12/2026", "03/12/2026");
            Assert.Equal(new[] { "A1" }, Column(site, 1));
            site.PostBack("", "", Panel("Button2", "Relatório"));
            Assert.Contains("NavigateTargetByReference('../RELATORIOS/autuacoes_relatorios.aspx?DATAINI=01/12/2026 00:00:00&DATAFIM=03/12/2026 00:00:00','WindowHome'", site.Html);

            // Column 13 is the street number. 15 is posted and read back from the table.
            site.PostBack("Grid1", "Edit$0").PostBack("Grid1", "Update$0", Panel("Grid1$r0$TB_GridColumn13", "15"));
            Assert.Equal("", site.Error);
            Assert.Equal("15", Database.Value("SELECT AUT_N_LOGRADOURO FROM tb_autuacao WHERE ID_AUTUACAO = 1"));
        }

        [Fact]
        public void Armoury_movements_open_on_today_narrow_by_armourer_and_open_their_report()
        {
            // Dates come from the database clock: today, three days ago and two days ago.
            Database.Reset("tb_passa_armaria (ID_PASS_ARMARIA, DATA, ARMEIRO)",
                "1, CURRENT_DATE, 'JOAO'", "2, CURRENT_DATE - INTERVAL 3 DAY, 'MARIA'", "3, CURRENT_DATE - INTERVAL 2 DAY, 'JOANA'");
            Site site = new Site().Get("/DataPages/armaria_filtro.aspx");
            string today = DateTime.Today.ToString("dd/MM/yyyy"), before = DateTime.Today.AddDays(-3).ToString("dd/MM/yyyy");
            // The first date box opens on today, so at first only today's JOAO is listed.
            Assert.Equal(today, site.Fields()["TextDp1$dateInput"]);
            Assert.Equal(new[] { "JOAO" }, Column(site, 3));
            // From three days ago to today keeps all three dates; JO then drops MARIA.
            site.PostBack("", "", Panel("TextBoxBusca", "JO", "TextDp1$dateInput", before, "TextDp2$dateInput", today, "Button1", "Pesquisar"));
            Assert.Equal(new[] { "JOAO", "JOANA" }, Column(site, 3));
            site.PostBack("", "", Panel("Button2", "Relatório"));
            // This report takes pDataINI and pDataFIM where the others take DATAINI and DATAFIM.
            Assert.Contains("NavigateTargetByReference('../RELATORIOS/armaria_filtros.aspx?pDataINI=" + before + " 00:00:00&pDataFIM=" + today + " 00:00:00','WindowHome'", site.Html);
        }
    }
}

/*
 * Drives Mapa_Forca_Aberto through the running site over three seeded maps with ids 3, 5 and 8. A
 * row's command redirects to that map's Mapa_Forca page, and the new-map button redirects with an
 * empty id. A signed-in user edits a row in the grid. A row deleted after the page loaded gives an
 * error instead of a redirect. A second test checks that a provider filter with the key in square
 * brackets selects one row.
 */
using System.Collections.Generic;
using System.Net;
using COMPONENTS.Data;
using Xunit;
using zentatro.DataProviders;

namespace Gcm.Tests
{
    public class ForceMapTests
    {
        const string Page = "/DataPages/Mapa_Forca_Aberto.aspx";

        public ForceMapTests()
        {
            Database.Reset("mapa_forca_aberto (ID_MAPA, STATUS, DATA, EQUIPE)",
                "3, 1, '2026-12-01', 'ALFA'", "5, 1, '2026-12-02', 'BRAVO'", "8, 0, '2026-12-03', 'CHARLIE'");
        }

        [Fact]
        public void A_rows_command_goes_to_its_map_a_new_map_has_no_id_and_a_signed_in_user_edits_a_row()
        {
            // Row 1 is the second map, id 5. Its GridColumn11 command answers with a 302 to that
            // map.
            Site site = new Site().Get(Page).PostBack("Grid1", "GridColumn11$1");
            Assert.Equal(HttpStatusCode.Found, site.Status);
            Assert.Equal("/DataPages/Mapa_Forca.aspx?ParamMAPA=5", site.Location);
            site.Get(Page).PostBack("", "", new Dictionary<string, string> { { "Button1", "Novo Mapa de Força" } });
            Assert.Equal("/DataPages/Mapa_Forca.aspx?ParamMAPA=", site.Location);

            // Edit$1 puts row 1 in edit mode while all three rows stay listed, and its key box
            // holds 5.
            site = new Site().SignIn(Page).PostBack("Grid1", "Edit$1");
            Assert.Equal(3, site.Rows().Count);
            Assert.Equal("5", site.Fields()["Grid1$r1$TB_GridColumn1"]);
            site.PostBack("Grid1", "Update$1", new Dictionary<string, string> { { "Grid1$r1$TB_GridColumn6", "DELTA" } });
            Assert.Equal("", site.Error);
            Assert.Equal("DELTA", Database.Value("SELECT EQUIPE FROM mapa_forca_aberto WHERE ID_MAPA = 5"));

            // The page is loaded before the row is deleted, so the posted row index points at a
            // map that no longer exists.
            site.Get(Page);
            Database.Dao.Execute("DELETE FROM mapa_forca_aberto WHERE ID_MAPA = 5", null);
            site.PostBack("Grid1", "GridColumn11$1");
            Assert.Null(site.Location);
            Assert.NotEqual("", site.Error);
        }

        [Fact]
        public void A_key_filter_in_square_brackets_selects_exactly_that_row()
        {
            GeneralDataProvider maps = new GeneralDataProvider(Database.Dao, "mapa_forca_aberto", "ID_MAPA", new FieldBase("ID_MAPA", FieldType.Long));
            // ToSql writes a Long as the bare number 5.
            maps.FiltroAtual = "[ID_MAPA] = " + Database.Dao.ToSql("5", FieldType.Long);
            int total;
            maps.SelectItems(0, 10, out total);
            Assert.Equal(1, total);
            Assert.Equal(5L, maps.SelectItem(0, FormPositioningEnum.First)["ID_MAPA"].GetValue());
        }
    }
}

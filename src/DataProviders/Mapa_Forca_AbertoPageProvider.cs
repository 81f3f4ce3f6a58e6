/*
 * Describes the table mapa_forca_aberto for a page provider and its grid. MAPA_FORCA_ABERTO is
 * called twice so the two get distinct GeneralDataProvider objects over the same page Dao.
 */
using COMPONENTS.Data;
using zentatro.DataPages;

namespace zentatro.DataProviders
{
    public class Mapa_Forca_AbertoPageProvider : GeneralPageProvider
    {
        public GeneralGridProvider Mapa_Forca_Aberto_GridProvider;

        public Mapa_Forca_AbertoPageProvider(GeneralDataPage page) : base(page, MAPA_FORCA_ABERTO(page.Dao))
        {
            Mapa_Forca_Aberto_GridProvider = new GeneralGridProvider(MAPA_FORCA_ABERTO(page.Dao));
        }

        static GeneralDataProvider MAPA_FORCA_ABERTO(DataAccessObject dao)
        {
            // HORARIO_PLANTAO and INTERESSADO are Long and take numbers, while PLANTAO,
            // RADIO_OPERADOR and EQUIPE are text; STATUS is Long here.
            return new GeneralDataProvider(dao, "mapa_forca_aberto", "ID_MAPA",
                new FieldBase("ID_MAPA", FieldType.Long),
                new FieldBase("STATUS", FieldType.Long),
                new FieldBase("DATA", FieldType.DateTime),
                new FieldBase("HORARIO_PLANTAO", FieldType.Long),
                new FieldBase("RADIO_OPERADOR", FieldType.String),
                new FieldBase("EQUIPE", FieldType.String),
                new FieldBase("INTERESSADO", FieldType.Long),
                new FieldBase("RELATORIO_INICIO", FieldType.String),
                new FieldBase("RELATORIO_FIM", FieldType.String),
                new FieldBase("PLANTAO", FieldType.String));
        }
    }
}

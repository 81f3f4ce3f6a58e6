/*
 * Describes the table tb_passa_armaria for a page provider and its grid. The grid's
 * GeneralGridProvider gets a second GeneralDataProvider built by another call on the page's Dao.
 */
using COMPONENTS.Data;
using zentatro.DataPages;

namespace zentatro.DataProviders
{
    public class tb_passa_armariaPageProvider : GeneralPageProvider
    {
        public GeneralGridProvider armaria_filtro_Grid1Provider;

        public tb_passa_armariaPageProvider(GeneralDataPage page) : base(page, TB_PASSA_ARMARIA(page.Dao))
        {
            armaria_filtro_Grid1Provider = new GeneralGridProvider(TB_PASSA_ARMARIA(page.Dao));
        }

        static GeneralDataProvider TB_PASSA_ARMARIA(DataAccessObject dao)
        {
            // The fields from PISTOLA to TONFA, together with HORARIO and PLANTAO, are Long and
            // take whole numbers. STATUS is a String here, unlike the Long STATUS of other
            // providers in this document.
            return new GeneralDataProvider(dao, "tb_passa_armaria", "ID_PASS_ARMARIA",
                new FieldBase("ID_PASS_ARMARIA", FieldType.Long),
                new FieldBase("DATA", FieldType.DateTime),
                new FieldBase("HORARIO", FieldType.Long),
                new FieldBase("ARMEIRO", FieldType.String),
                new FieldBase("SUPERVISOR", FieldType.String),
                new FieldBase("PLANTAO", FieldType.Long),
                new FieldBase("PISTOLA", FieldType.Long),
                new FieldBase("REVOLVER", FieldType.Long),
                new FieldBase("ESPINGARDA", FieldType.Long),
                new FieldBase("CARREGADOR", FieldType.Long),
                new FieldBase("MUNICAO", FieldType.Long),
                new FieldBase("RADIO", FieldType.Long),
                new FieldBase("COLETE", FieldType.Long),
                new FieldBase("ALGEMA", FieldType.Long),
                new FieldBase("TONFA", FieldType.Long),
                new FieldBase("OBSERVACOES", FieldType.String),
                new FieldBase("STATUS", FieldType.String));
        }
    }
}

/*
 * Describes the table registro_ocorrencias for a page provider and its grid. The constructor
 * builds the description twice: one GeneralDataProvider goes to GeneralPageProvider, and the
 * other, wrapped in a GeneralGridProvider, goes to registro_ocorrencias_Grid_Grid1Provider. Both
 * work through the page's Dao.
 */
using COMPONENTS.Data;
using zentatro.DataPages;

namespace zentatro.DataProviders
{
    public class Registro_de_Ocorrencias_FiltrosPageProvider : GeneralPageProvider
    {
        public GeneralGridProvider registro_ocorrencias_Grid_Grid1Provider;

        public Registro_de_Ocorrencias_FiltrosPageProvider(GeneralDataPage page) : base(page, REGISTRO_OCORRENCIAS(page.Dao))
        {
            // A change to the field list in REGISTRO_OCORRENCIAS changes what both the page and
            // the grid see, since each is built from it.
            registro_ocorrencias_Grid_Grid1Provider = new GeneralGridProvider(REGISTRO_OCORRENCIAS(page.Dao));
        }

        static GeneralDataProvider REGISTRO_OCORRENCIAS(DataAccessObject dao)
        {
            // Column names are passed exactly as spelled: most carry the REG_ prefix, but VIATURA,
            // BAIRRO and CIDADE do not, and the id is ID_REG_OCOR. REG_NUM_TALAO, REG_PRIORIDADE
            // and REG_STATUS are Long, and REG_DATA and REG_DATA_FINAL are DateTime.
            return new GeneralDataProvider(dao, "registro_ocorrencias", "ID_REG_OCOR",
                new FieldBase("ID_REG_OCOR", FieldType.Long),
                new FieldBase("REG_NUM_TALAO", FieldType.Long),
                new FieldBase("VIATURA", FieldType.String),
                new FieldBase("REG_ATENDENTE", FieldType.String),
                new FieldBase("REG_PRIORIDADE", FieldType.Long),
                new FieldBase("REG_STATUS", FieldType.Long),
                new FieldBase("REG_SOLICITANTE", FieldType.String),
                new FieldBase("REG_TELEFONE", FieldType.String),
                new FieldBase("REG_TIPO_LOGRADOURO", FieldType.String),
                new FieldBase("REG_LOGRADOURO", FieldType.String),
                new FieldBase("BAIRRO", FieldType.String),
                new FieldBase("CIDADE", FieldType.String),
                new FieldBase("REG_UF", FieldType.String),
                new FieldBase("REG_CEP", FieldType.String),
                new FieldBase("REG_REFERENCIA", FieldType.String),
                new FieldBase("REG_NATUREZA", FieldType.String),
                new FieldBase("REG_NATUREZA_FINAL", FieldType.String),
                new FieldBase("REG_DATA", FieldType.DateTime),
                new FieldBase("REG_DATA_FINAL", FieldType.DateTime),
                new FieldBase("REG_RESUMO", FieldType.String),
                new FieldBase("REG_HISTORICO", FieldType.String),
                new FieldBase("REG_HISTORICO_FINAL", FieldType.String));
        }
    }
}

/*
 * Describes the table boletim_ocorrencias for a page provider and the grid on its page. The
 * constructor gives one description to GeneralPageProvider and a second, built by a separate call
 * of the same method, to the grid's GeneralGridProvider. Both use the page's Dao, so page and grid
 * read the same table through distinct provider objects.
 */
using COMPONENTS.Data;
using zentatro.DataPages;

namespace zentatro.DataProviders
{
    public class Boletim_Ocorrencias_FiltrosPageProvider : GeneralPageProvider
    {
        public GeneralGridProvider boletim_ocorrencias_Grid_Grid1Provider;

        public Boletim_Ocorrencias_FiltrosPageProvider(GeneralDataPage page) : base(page, BOLETIM_OCORRENCIAS(page.Dao))
        {
            // Calling BOLETIM_OCORRENCIAS again gives the grid its own GeneralDataProvider instead
            // of the one passed to the base constructor, so a change to the field list reaches
            // both.
            boletim_ocorrencias_Grid_Grid1Provider = new GeneralGridProvider(BOLETIM_OCORRENCIAS(page.Dao));
        }

        static GeneralDataProvider BOLETIM_OCORRENCIAS(DataAccessObject dao)
        {
            // ID, TALAO, PRIORIDADE and STATUS are Long, DATA and DATA_FIM are DateTime, and every
            // other field is a String.
            return new GeneralDataProvider(dao, "boletim_ocorrencias", "ID",
                new FieldBase("ID", FieldType.Long),
                new FieldBase("BOL_NUMERO", FieldType.String),
                new FieldBase("TALAO", FieldType.Long),
                new FieldBase("VIATURA", FieldType.String),
                new FieldBase("BAIRRO", FieldType.String),
                new FieldBase("CIDADE", FieldType.String),
                new FieldBase("NATUREZA_INICIO", FieldType.String),
                new FieldBase("NATUREZA_FINAL", FieldType.String),
                new FieldBase("ATENDENTE", FieldType.String),
                new FieldBase("PRIORIDADE", FieldType.Long),
                new FieldBase("SOLICITANTE", FieldType.String),
                new FieldBase("TELEFONE", FieldType.String),
                new FieldBase("TIPO_LOGRADOURO", FieldType.String),
                new FieldBase("LOGRADOURO", FieldType.String),
                new FieldBase("UF", FieldType.String),
                new FieldBase("CEP", FieldType.String),
                new FieldBase("REFERENCIA", FieldType.String),
                new FieldBase("DATA", FieldType.DateTime),
                new FieldBase("DATA_FIM", FieldType.DateTime),
                new FieldBase("RESUMO", FieldType.String),
                new FieldBase("HISTORICO", FieldType.String),
                new FieldBase("HISTORICO_FINAL", FieldType.String),
                new FieldBase("STATUS", FieldType.Long));
        }
    }
}

/*
 * Describes the table tb_cod_ocorrencia for a page provider and its grid, each getting its own
 * GeneralDataProvider from a separate call on the page's Dao.
 */
using COMPONENTS.Data;
using zentatro.DataPages;

namespace zentatro.DataProviders
{
    public class Listagem_Geral_de_OcorrenciasPageProvider : GeneralPageProvider
    {
        public GeneralGridProvider TB_COD_OCORRENCIA_Grid_Grid1Provider;

        public Listagem_Geral_de_OcorrenciasPageProvider(GeneralDataPage page) : base(page, TB_COD_OCORRENCIA(page.Dao))
        {
            TB_COD_OCORRENCIA_Grid_Grid1Provider = new GeneralGridProvider(TB_COD_OCORRENCIA(page.Dao));
        }

        static GeneralDataProvider TB_COD_OCORRENCIA(DataAccessObject dao)
        {
            // Only the four text fields set Required, each with its own message (OCO_CODIGO's
            // reads "CODIGO não pode ser vazio!", CODIGO cannot be empty); OCO_ID sets none.
            return new GeneralDataProvider(dao, "tb_cod_ocorrencia", "OCO_ID",
                new FieldBase("OCO_ID", FieldType.Long),
                new FieldBase("OCO_CODIGO", FieldType.String) { Required = "CODIGO não pode ser vazio!" },
                new FieldBase("OCO_OCORRENCIA", FieldType.String) { Required = "OCORRENCIA não pode ser vazio!" },
                new FieldBase("OCO_CLASSIFICACAO", FieldType.String) { Required = "CLASSIFICACAO não pode ser vazio!" },
                new FieldBase("OCO_LEI", FieldType.String) { Required = "LEI não pode ser vazio!" });
        }
    }
}

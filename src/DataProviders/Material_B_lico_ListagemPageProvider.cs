/*
 * Describes the table tb_mat_belico for a page provider and for a repeater. The repeater's
 * provider is a GeneralProvider wrapping a second, separately built description over the same page
 * Dao.
 */
using COMPONENTS.Data;
using zentatro.DataPages;

namespace zentatro.DataProviders
{
    public class Material_B_lico_ListagemPageProvider : GeneralPageProvider
    {
        public GeneralProvider Repeater1RepeaterProvider;

        /// <summary>
        /// The same TB_MAT_BELICO method feeds both the base class and the repeater, so a field
        /// added there reaches both.
        /// </summary>
        public Material_B_lico_ListagemPageProvider(GeneralDataPage page) : base(page, TB_MAT_BELICO(page.Dao))
        {
            Repeater1RepeaterProvider = new GeneralProvider(TB_MAT_BELICO(page.Dao));
        }

        static GeneralDataProvider TB_MAT_BELICO(DataAccessObject dao)
        {
            // MATBEL_VALOR is the only Decimal field, so it keeps its fraction. MATBEL_QTDE,
            // MATBEL_EST_MINIMO, MATBEL_EST_MAXIMO, MATBEL_FORNECEDOR, MATBEL_GRUPO and
            // MATBEL_SUBGRUPO are Long. MATBEL_SERIE and MATBEL_LOTE are text, so they keep
            // leading zeros and letters.
            return new GeneralDataProvider(dao, "tb_mat_belico", "MATBEL_ID",
                new FieldBase("MATBEL_ID", FieldType.Long),
                new FieldBase("MATBEL_DESCRICAO", FieldType.String),
                new FieldBase("MATBEL_MODELO", FieldType.String),
                new FieldBase("MATBEL_REF", FieldType.String),
                new FieldBase("MATBEL_FORNECEDOR", FieldType.Long),
                new FieldBase("MATBEL_GRUPO", FieldType.Long),
                new FieldBase("MATBEL_SUBGRUPO", FieldType.Long),
                new FieldBase("MATBEL_QTDE", FieldType.Long),
                new FieldBase("MATBEL_SERIE", FieldType.String),
                new FieldBase("MATBEL_LOTE", FieldType.String),
                new FieldBase("MATBEL_TAMANHO", FieldType.String),
                new FieldBase("MATBEL_EST_MINIMO", FieldType.Long),
                new FieldBase("MATBEL_EST_MAXIMO", FieldType.Long),
                new FieldBase("MATBEL_DATA_VENCIMENTO", FieldType.DateTime),
                new FieldBase("MATBEL_DATA_FABRICACAO", FieldType.DateTime),
                new FieldBase("MATBEL_VALOR", FieldType.Decimal),
                new FieldBase("MATBEL_OBSERVACAO", FieldType.String),
                new FieldBase("MATBEL_STATUS", FieldType.Long));
        }
    }
}

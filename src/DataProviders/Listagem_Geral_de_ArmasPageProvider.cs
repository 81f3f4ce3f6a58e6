/*
 * Describes the table tb_armas for a page provider and for a repeater on its page. The constructor
 * passes one description to GeneralPageProvider. It wraps a second one, from another call of
 * TB_ARMAS, in a GeneralProvider rather than a GeneralGridProvider, and keeps it in
 * Repeater1RepeaterProvider.
 */
using COMPONENTS.Data;
using zentatro.DataPages;

namespace zentatro.DataProviders
{
    public class Listagem_Geral_de_ArmasPageProvider : GeneralPageProvider
    {
        public GeneralProvider Repeater1RepeaterProvider;

        public Listagem_Geral_de_ArmasPageProvider(GeneralDataPage page) : base(page, TB_ARMAS(page.Dao))
        {
            // Both providers are built on page.Dao, so they share the page's data access object
            // while being separate GeneralDataProvider instances.
            Repeater1RepeaterProvider = new GeneralProvider(TB_ARMAS(page.Dao));
        }

        static GeneralDataProvider TB_ARMAS(DataAccessObject dao)
        {
            // ARM_DATA_DE_VENC_REGISTRO is a DateTime but ARM_DATA_INDETERMINADO is a String.
            // ARM_NUM_DO_REGISTRO is Long and so keeps no leading zeros, while ARM_NUM_SINARM and
            // ARM_NUM_DA_ARMA are text. ARM_ESPECIE, ARM_MODELO_M, ARM_CALIBRE,
            // ARM_QUANTIDADE_CANO, ARM_QT_DE_RAIAS and ARM_STATUS are Long too.
            return new GeneralDataProvider(dao, "tb_armas", "ARM_ID",
                new FieldBase("ARM_ID", FieldType.Long),
                new FieldBase("ARM_NUM_DO_REGISTRO", FieldType.Long),
                new FieldBase("ARM_DATA_DE_VENC_REGISTRO", FieldType.DateTime),
                new FieldBase("ARM_DATA_INDETERMINADO", FieldType.String),
                new FieldBase("ARM_RAZAO_SOCIAL", FieldType.String),
                new FieldBase("ARM_CNPJ_CPF", FieldType.String),
                new FieldBase("ARM_CPF", FieldType.String),
                new FieldBase("ARM_NUM_SINARM", FieldType.String),
                new FieldBase("ARM_ESPECIE", FieldType.Long),
                new FieldBase("ARM_MARCA", FieldType.String),
                new FieldBase("ARM_MODELO_M", FieldType.Long),
                new FieldBase("ARM_NUM_DA_ARMA", FieldType.String),
                new FieldBase("ARM_CALIBRE", FieldType.Long),
                new FieldBase("ARM_CAPACIDADE_DE_TIRO", FieldType.String),
                new FieldBase("ARM_FUNCIONAMENTO", FieldType.String),
                new FieldBase("ARM_ACABAMENTO", FieldType.String),
                new FieldBase("ARM_QUANTIDADE_CANO", FieldType.Long),
                new FieldBase("ARM_COMPRIMENTO_CANO", FieldType.String),
                new FieldBase("ARM_TP_DE_ALMA", FieldType.String),
                new FieldBase("ARM_QT_DE_RAIAS", FieldType.Long),
                new FieldBase("ARM_SENTIDO_RAIAS", FieldType.String),
                new FieldBase("ARM_PAIS_DE_FABRICACAO", FieldType.String),
                new FieldBase("ARM_STATUS", FieldType.Long));
        }
    }
}

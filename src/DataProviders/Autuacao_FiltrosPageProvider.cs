/*
 * Describes two data sources for the page behind this provider. The page's own provider works on
 * the table tb_autuacao, while its grid reads the view vw_autuacao. The constructor hands the
 * table description to GeneralPageProvider and keeps the view description in
 * tb_autuacao_Grid_Grid1Provider. As a result, page and grid work on different sources whose field
 * names differ, such as AUT_CIDADE in the table and CIDADE in the view.
 */
using COMPONENTS.Data;
using zentatro.DataPages;

namespace zentatro.DataProviders
{
    public class Autuacao_FiltrosPageProvider : GeneralPageProvider
    {
        public GeneralGridProvider tb_autuacao_Grid_Grid1Provider;

        /// <summary>
        /// TB_AUTUACAO and VW_AUTUACAO each build a new GeneralDataProvider on every call, both on
        /// page.Dao, so the two providers share the page's data access object but not a provider
        /// instance.
        /// </summary>
        public Autuacao_FiltrosPageProvider(GeneralDataPage page) : base(page, TB_AUTUACAO(page.Dao))
        {
            tb_autuacao_Grid_Grid1Provider = new GeneralGridProvider(VW_AUTUACAO(page.Dao));
        }

        static GeneralDataProvider TB_AUTUACAO(DataAccessObject dao)
        {
            // Fields are listed by column name and FieldType. ID_AUTUACAO, named right after the
            // table, is Long, and so are AUT_N_LOGRADOURO and AUT_AGENTE_FISCALIZADOR, so these
            // three take numbers rather than text.
            return new GeneralDataProvider(dao, "tb_autuacao", "ID_AUTUACAO",
                new FieldBase("ID_AUTUACAO", FieldType.Long),
                new FieldBase("AUT_NUM_AUTUACAO", FieldType.String),
                new FieldBase("AUT_DATA", FieldType.DateTime),
                new FieldBase("AUT_TIPO_LOGRADOURO", FieldType.String),
                new FieldBase("AUT_LOGRADOURO", FieldType.String),
                new FieldBase("AUT_N_LOGRADOURO", FieldType.Long),
                new FieldBase("AUT_BAIRRO", FieldType.String),
                new FieldBase("AUT_CIDADE", FieldType.String),
                new FieldBase("AUT_UF", FieldType.String),
                new FieldBase("AUT_CEP", FieldType.String),
                new FieldBase("AUT_TIPO_ESTABELECIMENTO", FieldType.String),
                new FieldBase("AUT_NOME_ESTABELECIMENTO", FieldType.String),
                new FieldBase("AUT_PROPRIETARIO", FieldType.String),
                new FieldBase("AUT_RESPONSAVEL", FieldType.String),
                new FieldBase("AUT_CPF", FieldType.String),
                new FieldBase("AUT_AGENTE_FISCALIZADOR", FieldType.Long),
                new FieldBase("AUT_CNPJ", FieldType.String));
        }

        // The grid shows the fines through the view vw_autuacao, under the names the grid gives them
        // ("Nº", the street number, is the field N_).
        static GeneralDataProvider VW_AUTUACAO(DataAccessObject dao)
        {
            // Here the column named after the view is NUM_AUTO, a String, not a numeric id. The
            // view also has HORARIO, which the table description lacks.
            return new GeneralDataProvider(dao, "vw_autuacao", "NUM_AUTO",
                new FieldBase("NUM_AUTO", FieldType.String),
                new FieldBase("DATA", FieldType.DateTime),
                new FieldBase("HORARIO", FieldType.String),
                new FieldBase("TIPO_ESTABELECIMENTO", FieldType.String),
                new FieldBase("ESTABELECIMENTO", FieldType.String),
                new FieldBase("PROPRIETARIO", FieldType.String),
                new FieldBase("CNPJ", FieldType.String),
                new FieldBase("CPF", FieldType.String),
                new FieldBase("TIPO_LOGRADOURO", FieldType.String),
                new FieldBase("LOGRADOURO", FieldType.String),
                new FieldBase("Nº", FieldType.Long) { Alias = "N_" },
                new FieldBase("BAIRRO", FieldType.String),
                new FieldBase("CIDADE", FieldType.String),
                new FieldBase("CEP", FieldType.String),
                new FieldBase("UF", FieldType.String));
        }
    }
}

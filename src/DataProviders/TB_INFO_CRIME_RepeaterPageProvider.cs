/*
 * Describes the table tb_info_crime, with personal, address and physical-description fields, for a
 * page provider and a repeater. The constructor hands one GeneralDataProvider to
 * GeneralPageProvider. It wraps another, from a second call of TB_INFO_CRIME, in a GeneralProvider
 * kept in Repeater1RepeaterProvider.
 */
using COMPONENTS.Data;
using zentatro.DataPages;

namespace zentatro.DataProviders
{
    public class TB_INFO_CRIME_RepeaterPageProvider : GeneralPageProvider
    {
        public GeneralProvider Repeater1RepeaterProvider;

        public TB_INFO_CRIME_RepeaterPageProvider(GeneralDataPage page) : base(page, TB_INFO_CRIME(page.Dao))
        {
            // A separate call gives the repeater its own GeneralDataProvider over the same page
            // Dao, rather than sharing the one given to the base.
            Repeater1RepeaterProvider = new GeneralProvider(TB_INFO_CRIME(page.Dao));
        }

        static GeneralDataProvider TB_INFO_CRIME(DataAccessObject dao)
        {
            // Of the 33 fields only ID is Long, and only DATA and DATA_NASC are DateTime. Every
            // other field, ALTURA and FOTO included, is a String, so ALTURA is kept as text and
            // FOTO holds text rather than bytes. CPF and RG keep their leading zeros.
            return new GeneralDataProvider(dao, "tb_info_crime", "ID",
                new FieldBase("ID", FieldType.Long),
                new FieldBase("DATA", FieldType.DateTime),
                new FieldBase("NOME", FieldType.String),
                new FieldBase("CPF", FieldType.String),
                new FieldBase("RG", FieldType.String),
                new FieldBase("MAE", FieldType.String),
                new FieldBase("PAI", FieldType.String),
                new FieldBase("DATA_NASC", FieldType.DateTime),
                new FieldBase("NATURALIDADE", FieldType.String),
                new FieldBase("NACIONALIDADE", FieldType.String),
                new FieldBase("TIPO_LOGRADOURO", FieldType.String),
                new FieldBase("LOGRADOURO", FieldType.String),
                new FieldBase("BAIRRO", FieldType.String),
                new FieldBase("CIDADE", FieldType.String),
                new FieldBase("UF", FieldType.String),
                new FieldBase("CEP", FieldType.String),
                new FieldBase("TELEFONE", FieldType.String),
                new FieldBase("TIPO_OCORRENCIA", FieldType.String),
                new FieldBase("TATUAGEM", FieldType.String),
                new FieldBase("VULGO", FieldType.String),
                new FieldBase("CICATRIZES", FieldType.String),
                new FieldBase("OLHOS", FieldType.String),
                new FieldBase("COMPLEICAO_FISICA", FieldType.String),
                new FieldBase("CUTIS", FieldType.String),
                new FieldBase("ALTURA", FieldType.String),
                new FieldBase("CABELO", FieldType.String),
                new FieldBase("BARBA", FieldType.String),
                new FieldBase("SEXO", FieldType.String),
                new FieldBase("VIATURA", FieldType.String),
                new FieldBase("GUARNICAO", FieldType.String),
                new FieldBase("EQUIPE", FieldType.String),
                new FieldBase("OBSERVACOES", FieldType.String),
                new FieldBase("FOTO", FieldType.String));
        }
    }
}

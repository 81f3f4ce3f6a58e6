/*
 * Checks the data layer directly, without the site. Database.Dao.ToSql turns a form's text into a
 * SQL literal for each field type, and a DateField bound round-trips through it. A
 * GeneralDataProvider over tb_cod_ocorrencia pages its rows under two filters and validates a
 * required field. The constructor sets the pt-BR culture first, because the inputs use its number
 * and date notation.
 */
using System.Linq;
using COMPONENTS.Data;
using Xunit;
using zentatro.DataProviders;

namespace Gcm.Tests
{
    // The rules that the grids rest on: SQL literals, paging with its count, and required fields.
    public class DataLayerTests
    {
        public DataLayerTests() { zentatro.Utility.SetThreadCulture(); }

        /// <summary>
        /// In pt-BR "." groups thousands and "," marks decimals, so "1.234,5" becomes 1234.5.
        /// Quotes and backslashes are doubled, so the injected text stays inside one literal. A
        /// text that is no number stays quoted even for an Integer field. A day-first date comes
        /// out year-first.
        /// </summary>
        [Theory]
        [InlineData("D'ÁGUA", FieldType.String, "'D''ÁGUA'")]
        [InlineData("C:\\' OR 1=1 --", FieldType.Char, "'C:\\\\'' OR 1=1 --'")]
        [InlineData("1.234", FieldType.Long, "1234")]
        [InlineData("1.234,5", FieldType.Decimal, "1234.5")]
        [InlineData("%12%", FieldType.Integer, "'%12%'")]
        [InlineData("01/12/2026 08:30:00", FieldType.DateTime, "'2026-12-01 08:30:00'")]
        [InlineData("True", FieldType.Boolean, "1")]
        [InlineData(null, FieldType.Memo, "NULL")]
        public void ToSql_writes_each_kind_of_value_as_a_safe_literal(string value, FieldType type, string sql)
        {
            Assert.Equal(sql, Database.Dao.ToSql(value, type));
        }

        [Fact]
        public void A_date_bound_is_written_in_the_databases_format_whole_or_as_a_day()
        {
            // GetFormattedValue writes the date in Dao.DateFormat, and ToSql must read that text
            // back. A DateTime field gives the whole timestamp and a Date field gives only the
            // day.
            string bound = new DateField("", Database.Dao.DateFormat, new System.DateTime(2026, 12, 1, 8, 30, 0)).GetFormattedValue();
            Assert.Equal("'2026-12-01 08:30:00'", Database.Dao.ToSql(bound, FieldType.DateTime));
            Assert.Equal("'2026-12-01'", Database.Dao.ToSql(bound, FieldType.Date));
        }

        /// <summary>
        /// The provider is keyed on OCO_ID. OCO_CODIGO carries the Required message that Validate
        /// reports.
        /// </summary>
        static GeneralDataProvider Codes()
        {
            return new GeneralDataProvider(Database.Dao, "tb_cod_ocorrencia", "OCO_ID",
                new FieldBase("OCO_ID", FieldType.Long), new FieldBase("OCO_CODIGO", FieldType.String) { Required = "CODIGO não pode ser vazio!" });
        }

        [Fact]
        public void SelectItems_returns_one_page_of_the_rows_both_filters_leave_and_counts_them_all()
        {
            // Nine rows with ids 1 to 9; the other columns are filler.
            Database.Reset("tb_cod_ocorrencia", Enumerable.Range(1, 9).Select(i => i + ", 'C" + i + "', 'O', 'C', 'L'").ToArray());
            GeneralDataProvider codes = Codes();
            codes.InitialFilter = "OCO_ID > 1";
            codes.FiltroAtual = "OCO_ID < 9";
            int total;
            // The two filters together leave ids 2 to 8, which is seven rows. Page index 1 of size
            // 3 is zero-based, so it holds 5, 6 and 7. Total counts all seven rows, not only the
            // page.
            System.Data.DataTable page = codes.SelectItems(1, 3, out total);
            Assert.Equal(7, total);
            Assert.Equal(new long[] { 5, 6, 7 }, page.Rows.Cast<System.Data.DataRow>().Select(r => (long)r["OCO_ID"]));
        }

        [Fact]
        public void Validate_refuses_an_empty_required_field_with_its_message()
        {
            GeneralDataProvider codes = Codes();
            GeneralDataProviderItem item = codes.Item;
            // A lone space counts as empty for a required field.
            item.SetFieldValue(item["OCO_CODIGO"], " ");
            codes.Validate(item);
            Assert.Equal(new[] { "CODIGO não pode ser vazio!" }, item.Errors.Select(e => e.Value));
            item.SetFieldValue(item["OCO_CODIGO"], "C1");
            // The second Validate keeps no error from the first, so a valid code leaves Errors
            // empty.
            codes.Validate(item);
            Assert.Empty(item.Errors);
        }
    }
}

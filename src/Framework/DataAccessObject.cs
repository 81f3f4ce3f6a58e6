/*
 * Holds the MariaDB access layer and the field model. DataAccessObject opens a new connection for
 * each Query, Scalar or Execute call, switches it to MSSQL sql_mode, runs the command with
 * optional named parameters and disposes it. ToSql renders a culture-formatted value as a literal
 * for SQL built as text. FieldType groups its members into integer, decimal, boolean and date
 * kinds by range. FieldBase and DateField convert incoming values to those kinds, and a FieldBase
 * definition serves as a template that CreateField copies without its value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using MySqlConnector;

namespace COMPONENTS.Data
{
    /// <summary>
    /// The kind checks test ranges of this order (Integer..LongInt, Currency..Decimal), so a member
    /// inserted inside a range joins that kind; members outside every range are treated as text.
    /// </summary>
    public enum FieldType
    {
        AlphaNumerical, Char, VarChar, String, Text, Memo, Binary,
        Integer, Int, Long, LongInt,
        Currency, LFloat, Number, Decimal,
        Boolean, Bool,
        DateTime, Date
    }

    // Reaches the MariaDB database and writes values as SQL literals.
    public class DataAccessObject
    {
        readonly string connectionString;

        public DataAccessObject(string connectionString) { this.connectionString = connectionString; }

        /// <summary>
        /// Invariant layout used both to read a date exactly and to write DateTime literals;
        /// Date-typed values are written with the date part only.
        /// </summary>
        public string DateFormat { get { return "yyyy-MM-dd HH:mm:ss"; } }

        /// <summary>
        /// Quotes an identifier with backticks, doubling any inner backtick: a`b becomes `a``b`.
        /// </summary>
        public string PoeColAspas(string name) { return "`" + name.Replace("`", "``") + "`"; }

        internal static bool IsInteger(FieldType type) { return type >= FieldType.Integer && type <= FieldType.LongInt; }
        internal static bool IsDecimal(FieldType type) { return type >= FieldType.Currency && type <= FieldType.Decimal; }
        internal static bool IsBoolean(FieldType type) { return type == FieldType.Boolean || type == FieldType.Bool; }
        internal static bool IsDate(FieldType type) { return type == FieldType.DateTime || type == FieldType.Date; }

        // A value typed in the page's culture becomes a literal of its kind; what does not read as that kind is quoted as text.
        public string ToSql(string value, FieldType type)
        {
            if (value == null) return "NULL";
            CultureInfo culture = CultureInfo.CurrentCulture;
            long integer;
            decimal number;
            bool flag;
            DateTime date;
            // Thousands separators are accepted: where the group separator is '.', "1.234" becomes
            // 1234. Text that does not read as a number falls through and is quoted as a string.
            if (IsInteger(type) && long.TryParse(value, NumberStyles.Integer | NumberStyles.AllowThousands, culture, out integer))
                return integer.ToString(CultureInfo.InvariantCulture);
            if (IsDecimal(type) && decimal.TryParse(value, NumberStyles.Number, culture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            // Booleans accept 1 or 0 unchanged, or "true"/"false" in any case through
            // bool.TryParse, written as 1 or 0.
            if (IsBoolean(type) && (value == "1" || value == "0")) return value;
            if (IsBoolean(type) && bool.TryParse(value, out flag)) return flag ? "1" : "0";
            // The exact invariant layout is tried before the culture's parse, so a value written
            // in DateFormat reads back the same whatever the culture.
            if (IsDate(type) && (DateTime.TryParseExact(value, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                || DateTime.TryParse(value, culture, DateTimeStyles.None, out date)))
                return "'" + date.ToString(type == FieldType.Date ? "yyyy-MM-dd" : DateFormat, CultureInfo.InvariantCulture) + "'";
            // Text literal: backslashes are doubled for MariaDB's escape handling and quotes
            // doubled, so O'Brien becomes 'O''Brien'.
            return "'" + value.Replace("\\", "\\\\").Replace("'", "''") + "'";
        }

        /// <summary>
        /// All rows are loaded into the DataTable before connection, command and reader are
        /// disposed, so the result stays usable afterwards.
        /// </summary>
        public DataTable Query(string sql, IDictionary<string, object> parameters = null)
        {
            using (MySqlConnection connection = Open())
            using (MySqlCommand command = Command(connection, sql, parameters))
            using (MySqlDataReader reader = command.ExecuteReader())
            {
                DataTable table = new DataTable();
                table.Load(reader);
                return table;
            }
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query yields no row.
        /// </summary>
        public object Scalar(string sql)
        {
            using (MySqlConnection connection = Open())
                return Command(connection, sql, null).ExecuteScalar();
        }

        /// <summary>
        /// Returns the affected row count.
        /// </summary>
        public int Execute(string sql, IDictionary<string, object> parameters)
        {
            using (MySqlConnection connection = Open())
                return Command(connection, sql, parameters).ExecuteNonQuery();
        }

        MySqlConnection Open()
        {
            MySqlConnection connection = new MySqlConnection(connectionString);
            connection.Open();
            // MSSQL mode lets filters name columns in square brackets ("[ID_MAPA] = 5", Mapa_Forca_Aberto).
            new MySqlCommand("SET SESSION sql_mode = CONCAT(@@sql_mode, ',MSSQL')", connection).ExecuteNonQuery();
            return connection;
        }

        /// <summary>
        /// A null parameter value is sent as DBNull.Value, so it binds as SQL NULL.
        /// </summary>
        static MySqlCommand Command(MySqlConnection connection, string sql, IDictionary<string, object> parameters)
        {
            MySqlCommand command = new MySqlCommand(sql, connection);
            if (parameters != null)
                foreach (KeyValuePair<string, object> parameter in parameters)
                    command.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
            return command;
        }
    }

    /// <summary>
    /// A column definition (name, alias, type, required message) plus one current value held as
    /// object: long, decimal, DateTime, bool or string once SetValue has run.
    /// </summary>
    public class FieldBase
    {
        protected object Value;

        public FieldBase(string name, FieldType type)
        {
            Name = name;
            Alias = name;
            FieldType = type;
        }

        public string Name { get; private set; }
        public string Alias { get; set; }
        public FieldType FieldType { get; private set; }
        // The message that refuses the field when it is empty.
        public string Required { get; set; }

        public object GetValue() { return Value; }

        // Text is read in the page's culture; values from the database or the editors are converted to the field's kind.
        public void SetValue(object value)
        {
            string text = value as string;
            CultureInfo culture = CultureInfo.CurrentCulture;
            // Blank text clears a non-text field to null, while a text field keeps the blank
            // string. Integer text is parsed as decimal and the cast truncates toward zero, so
            // "12,7" in a comma-decimal culture gives 12. Text that Parse cannot read throws
            // FormatException, as does a boolean text other than 1, 0, true or false.
            if (value == null || value is DBNull || (text != null && text.Trim() == "" && !IsText()))
                Value = null;
            else if (DataAccessObject.IsInteger(FieldType))
                Value = text == null ? Convert.ToInt64(value) : (long)decimal.Parse(text, NumberStyles.Number, culture);
            else if (DataAccessObject.IsDecimal(FieldType))
                Value = text == null ? Convert.ToDecimal(value) : decimal.Parse(text, NumberStyles.Number, culture);
            else if (DataAccessObject.IsDate(FieldType))
                Value = text == null ? Convert.ToDateTime(value) : DateTime.Parse(text, culture);
            else if (DataAccessObject.IsBoolean(FieldType))
                Value = text == null ? Convert.ToBoolean(value) : text == "1" || (text != "0" && bool.Parse(text));
            else
                Value = text ?? Convert.ToString(value, culture);
        }

        bool IsText() { return !DataAccessObject.IsInteger(FieldType) && !DataAccessObject.IsDecimal(FieldType) && !DataAccessObject.IsDate(FieldType) && !DataAccessObject.IsBoolean(FieldType); }

        /// <summary>
        /// Numbers and dates use the current culture; a null value gives "" through
        /// Convert.ToString.
        /// </summary>
        public virtual string GetFormattedValue()
        {
            IFormattable formattable = Value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.CurrentCulture) : Convert.ToString(Value);
        }

        /// <summary>
        /// MemberwiseClone copies name, alias, type and Required, so each record gets its own field
        /// objects from the same definition, with Value reset.
        /// </summary>
        internal FieldBase CreateField()
        {
            FieldBase field = (FieldBase)MemberwiseClone();
            field.Value = null;
            return field;
        }
    }

    /// <summary>
    /// A DateTime field that formats with its own pattern when one was given.
    /// </summary>
    public class DateField : FieldBase
    {
        readonly string format;

        public DateField(string name, string format, DateTime? value) : base(name, FieldType.DateTime)
        {
            this.format = format;
            SetValue(value);
        }

        /// <summary>
        /// Without a format, GetFormattedValue falls back to the culture's default date text.
        /// </summary>
        public DateField(string name, string value) : base(name, FieldType.DateTime) { SetValue(value); }

        public override string GetFormattedValue() { return format == null ? base.GetFormattedValue() : GetFormattedValue(format); }

        /// <summary>
        /// A null value gives an empty string instead of failing on the cast.
        /// </summary>
        public string GetFormattedValue(string format) { return Value == null ? "" : ((DateTime)Value).ToString(format, CultureInfo.CurrentCulture); }
    }
}

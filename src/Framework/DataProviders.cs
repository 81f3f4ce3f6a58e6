/*
 * Implements the table access the pages work through. GeneralDataProvider builds SELECT, COUNT,
 * INSERT, UPDATE and DELETE statements for one table from its field definitions. It joins
 * InitialFilter and FiltroAtual into the WHERE clause, binds row values and keys as @v and @key
 * parameters, and keeps the current record in Item. GeneralGridProvider wraps a provider for a
 * grid's insert, update and delete, checking the page's permission, collecting failures in
 * PageErrors, and validating through the page on insert and update. GeneralPageProvider ties the
 * main provider to the page and serves look-up combos a page at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using COMPONENTS.Data;
using Telerik.Web.UI;
using zentatro.DataPages;

namespace zentatro.DataProviders
{
    public enum FormPositioningEnum
    {
        First,
        CurrentRecord
    }

    /// <summary>
    /// Pairs of key and message in the order added; the same key may appear more than once.
    /// </summary>
    public class ErrorCollection : List<KeyValuePair<string, string>>
    {
        public void Add(string key, string message) { Add(new KeyValuePair<string, string>(key, message)); }
        public void Add(ErrorCollection errors) { if (errors != null) AddRange(errors); }
    }

    // A record: its fields by alias, each field knowing its column name.
    public class GeneralDataProviderItem
    {
        public GeneralDataProviderItem(Dictionary<string, FieldBase> fields)
        {
            Fields = fields;
            Errors = new ErrorCollection();
        }

        public Dictionary<string, FieldBase> Fields { get; private set; }
        public ErrorCollection Errors { get; private set; }
        public FieldBase this[string fieldName] { get { return Fields[fieldName]; } }

        public void SetFieldValue(FieldBase field, object value) { field.SetValue(value); }

        /// <summary>
        /// Finds the dictionary key (alias) of the field with this column name; "" when no field
        /// has it.
        /// </summary>
        public string GetFieldAliasByFieldName(string fieldName)
        {
            return Fields.Where(f => f.Value.Name == fieldName).Select(f => f.Key).FirstOrDefault() ?? "";
        }
    }

    // One table: its fields and key, the filters (InitialFilter from the grid's columns, FiltroAtual from the page),
    // the order, and the current record (Item).
    public class GeneralDataProvider
    {
        readonly string table;
        readonly string[] keys;
        readonly FieldBase[] definitions;

        /// <summary>
        /// keys is a comma-separated list of key columns, e.g. "A,B" gives two keys, each matched
        /// in KeyFilter. Item starts as an empty record built from the definitions.
        /// </summary>
        public GeneralDataProvider(DataAccessObject dao, string table, string keys, params FieldBase[] fields)
        {
            Dao = dao;
            this.table = table;
            this.keys = keys.Split(',');
            definitions = fields;
            Item = new GeneralDataProviderItem(CreateItemFields());
        }

        public DataAccessObject Dao { get; private set; }
        public GeneralDataProviderItem Item { get; set; }
        public string InitialFilter { get; set; }
        public string FiltroAtual { get; set; }
        public string OrderBy { get; set; }

        /// <summary>
        /// Aliases must be unique: ToDictionary throws ArgumentException on a repeated alias.
        /// </summary>
        public Dictionary<string, FieldBase> CreateItemFields() { return definitions.ToDictionary(f => f.Alias, f => f.CreateField()); }

        public FieldBase GetFieldByName(Dictionary<string, FieldBase> fields, string name) { return fields.Values.FirstOrDefault(f => f.Name == name); }

        /// <summary>
        /// Blank filters are dropped and the rest are each parenthesised and ANDed: ("A=1", "",
        /// "B=2") gives " WHERE (A=1) AND (B=2)"; with none left it returns "" and the SQL has no
        /// WHERE.
        /// </summary>
        string Where(params string[] filters)
        {
            filters = filters.Where(f => !string.IsNullOrWhiteSpace(f)).ToArray();
            return filters.Length == 0 ? "" : " WHERE (" + string.Join(") AND (", filters) + ")";
        }

        /// <summary>
        /// Without OrderBy the key columns set the order, so LIMIT/OFFSET paging is repeatable;
        /// OrderBy is inserted as written.
        /// </summary>
        DataTable Select(string where, int offset, int count)
        {
            string order = string.IsNullOrEmpty(OrderBy) ? string.Join(", ", keys.Select(Dao.PoeColAspas)) : OrderBy;
            return Dao.Query("SELECT * FROM " + Dao.PoeColAspas(table) + where + " ORDER BY " + order + " LIMIT " + count + " OFFSET " + offset);
        }

        /// <summary>
        /// The count and the page use the same WHERE, so totalRows matches what paging walks.
        /// pageIndex is zero-based: page 2 of size 10 reads rows 20 to 29.
        /// </summary>
        public DataTable SelectItems(int pageIndex, int pageSize, out int totalRows)
        {
            string where = Where(InitialFilter, FiltroAtual);
            totalRows = Convert.ToInt32(Dao.Scalar("SELECT COUNT(*) FROM " + Dao.PoeColAspas(table) + where));
            return Select(where, pageIndex * pageSize, pageSize);
        }

        /// <summary>
        /// First reads offset 0; otherwise pageNumber is used directly as a row offset. Item
        /// becomes null when no row matches, and that null is returned.
        /// </summary>
        public GeneralDataProviderItem SelectItem(int pageNumber, FormPositioningEnum position)
        {
            DataTable rows = Select(Where(InitialFilter, FiltroAtual), position == FormPositioningEnum.First ? 0 : pageNumber, 1);
            Item = rows.Rows.Count == 0 ? null : ItemFromRow(rows.Rows[0]);
            return Item;
        }

        // The select and count commands start again from no filter.
        public void PrepareSelectCountCommands()
        {
            InitialFilter = "";
            FiltroAtual = "";
        }

        /// <summary>
        /// Builds a fresh item from a row already read, without querying.
        /// </summary>
        public void LocateRecordByRow(DataRow row) { Item = ItemFromRow(row); }

        // Makes the record with these key values (by column name or alias) the current one.
        public void FindRecord(IDictionary keyValues)
        {
            // Key values are bound as parameters; Item becomes null when no row has them.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            DataTable rows = Dao.Query("SELECT * FROM " + Dao.PoeColAspas(table) + Where(KeyFilter(keyValues, parameters)) + " LIMIT 1", parameters);
            Item = rows.Rows.Count == 0 ? null : ItemFromRow(rows.Rows[0]);
        }

        string KeyFilter(IDictionary keyValues, Dictionary<string, object> parameters)
        {
            return string.Join(" AND ", keys.Select(key =>
            {
                string alias = definitions.Where(d => d.Name == key).Select(d => d.Alias).FirstOrDefault() ?? key;
                parameters["@key" + parameters.Count] = keyValues.Contains(alias) ? keyValues[alias] : keyValues[key];
                return Dao.PoeColAspas(key) + " = @key" + (parameters.Count - 1);
            }).ToList());
        }

        /// <summary>
        /// Columns the row lacks leave their fields null, so a partial SELECT yields a partly
        /// filled item.
        /// </summary>
        GeneralDataProviderItem ItemFromRow(DataRow row)
        {
            GeneralDataProviderItem item = new GeneralDataProviderItem(CreateItemFields());
            foreach (FieldBase field in item.Fields.Values)
                if (row.Table.Columns.Contains(field.Name)) field.SetValue(row[field.Name]);
            return item;
        }

        /// <summary>
        /// Errors from an earlier run are cleared first. A required field is refused when its value
        /// converts to blank text, null included, and each error is keyed by the field's alias.
        /// </summary>
        public void Validate(GeneralDataProviderItem item)
        {
            item.Errors.Clear();
            foreach (FieldBase field in item.Fields.Values)
                if (field.Required != null && string.IsNullOrWhiteSpace(Convert.ToString(field.GetValue(), CultureInfo.CurrentCulture)))
                    item.Errors.Add(field.Alias, field.Required);
        }

        /// <summary>
        /// Only fields with a value are written, so the others take the column default; parameters
        /// are numbered by position in that filtered list.
        /// </summary>
        public void InsertItem(GeneralDataProviderItem item)
        {
            List<FieldBase> fields = item.Fields.Values.Where(f => f.GetValue() != null).ToList();
            Dao.Execute("INSERT INTO " + Dao.PoeColAspas(table) + " (" + string.Join(", ", fields.Select(f => Dao.PoeColAspas(f.Name)))
                + ") VALUES (" + string.Join(", ", fields.Select((f, i) => "@v" + i)) + ")", fields.Select((f, i) => new { f, i }).ToDictionary(p => "@v" + p.i, p => p.f.GetValue()));
        }

        public void UpdateItem(GeneralDataProviderItem item, IDictionary keyValues)
        {
            List<FieldBase> fields = item.Fields.Values.ToList();
            Dictionary<string, object> parameters = fields.Select((f, i) => new { f, i }).ToDictionary(p => "@v" + p.i, p => p.f.GetValue());
            Dao.Execute("UPDATE " + Dao.PoeColAspas(table) + " SET " + string.Join(", ", fields.Select((f, i) => Dao.PoeColAspas(f.Name) + " = @v" + i))
                + Where(KeyFilter(keyValues, parameters)), parameters);
        }

        public void DeleteItem(IDictionary keyValues)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            Dao.Execute("DELETE FROM " + Dao.PoeColAspas(table) + Where(KeyFilter(keyValues, parameters)), parameters);
        }
    }

    public class GeneralProvider
    {
        public GeneralProvider(GeneralDataProvider dataProvider) { DataProvider = dataProvider; }
        public GeneralDataProvider DataProvider { get; private set; }
    }

    // A grid's provider: GridData holds the grid's values of the row at hand, PageErrors what refused it (null when it passed).
    public class GeneralGridProvider : GeneralProvider
    {
        public GeneralGridProvider(GeneralDataProvider dataProvider) : base(dataProvider) { GridData = new Hashtable(); }

        public Hashtable GridData { get; private set; }
        public ErrorCollection PageErrors { get; private set; }
        public Dictionary<string, object> AliasVariables { get; private set; }
        /// <summary>
        /// Raised only through RaiseSetRelationFields; with no handler it does nothing.
        /// </summary>
        public event Action<GeneralGridProvider, GeneralDataProviderItem> SetRelationFields;

        public GeneralDataProviderItem GetDataProviderItem() { return new GeneralDataProviderItem(DataProvider.CreateItemFields()); }

        public void RaiseSetRelationFields(GeneralGridProvider provider, GeneralDataProviderItem item)
        {
            if (SetRelationFields != null) SetRelationFields(provider, item);
        }

        /// <summary>
        /// Keys are the alias plus "Field", e.g. ESTOQUE_ID becomes ESTOQUE_IDField, holding the
        /// item's current values; each call replaces the earlier map.
        /// </summary>
        public void InitializeAlias(GeneralDataProviderItem item)
        {
            AliasVariables = item.Fields.ToDictionary(f => f.Key + "Field", f => f.Value.GetValue());
        }

        public void Validate(GeneralDataProviderItem item) { DataProvider.Validate(item); }

        /// <summary>
        /// Item is cleared so no earlier record stays current while the new row is built and
        /// written. When CanInsert is false nothing is written and PageErrors carries the refusal.
        /// </summary>
        public void InsertItem(GeneralDataPage page, string gridId, Hashtable values)
        {
            Run(page.CanInsert, () =>
            {
                DataProvider.Item = null;
                Save(page, gridId, values, item => DataProvider.InsertItem(item));
            });
        }

        /// <summary>
        /// The stored record is made current before Save, so it is in place when the page builds
        /// the item; the write then targets the rows matching keys.
        /// </summary>
        public void UpdateItem(GeneralDataPage page, string gridId, Hashtable values, Hashtable keys)
        {
            Run(page.CanEdit, () =>
            {
                DataProvider.FindRecord(keys);
                Save(page, gridId, values, item => DataProvider.UpdateItem(item, keys));
            });
        }

        /// <summary>
        /// Unlike insert and update, nothing is validated: the values are only kept in GridData and
        /// the row is deleted by its keys.
        /// </summary>
        public void DeleteItem(GeneralDataPage page, string gridId, Hashtable values, Hashtable keys)
        {
            Run(page.CanDelete, () =>
            {
                GridData = values;
                DataProvider.DeleteItem(keys);
            });
        }

        // Makes the row that FiltroAtual selects the current record; that filter served the selection and leaves the grid's list whole.
        public void SelectItem(GeneralDataPage page, string gridId, Hashtable data)
        {
            GridData = data;
            DataProvider.SelectItem(0, FormPositioningEnum.First);
            DataProvider.FiltroAtual = null;
        }

        // The page copies GridData into the item and validates it; a valid item is written.
        void Save(GeneralDataPage page, string gridId, Hashtable values, Action<GeneralDataProviderItem> write)
        {
            // GridData is set before the page is asked for the item, since the page copies the
            // row's values from it. A refused item is not written, and its errors become
            // PageErrors.
            GridData = values;
            GeneralDataProviderItem item = page.LoadItemFromGridControl(true, gridId);
            if (item.Errors.Count > 0) PageErrors = item.Errors;
            else write(item);
        }

        /// <summary>
        /// PageErrors starts null on each run. A refusal or any exception from the operation
        /// becomes a single "Error" entry with its message, so a null PageErrors afterwards means
        /// the operation completed.
        /// </summary>
        void Run(bool allowed, Action operation)
        {
            PageErrors = null;
            try
            {
                if (allowed) operation();
                else throw new InvalidOperationException("Operação não permitida: entre no sistema.");
            }
            catch (Exception ex)
            {
                PageErrors = new ErrorCollection();
                PageErrors.Add("Error", ex.Message);
            }
        }
    }

    // The page's providers: MainProvider over the page's table, and the page's alias variables.
    public class GeneralPageProvider
    {
        /// <summary>
        /// The page's PageShow selects from the DataProvider set here, and the MainProvider wrapper
        /// shares that same instance.
        /// </summary>
        public GeneralPageProvider(GeneralDataPage page, GeneralDataProvider mainProvider)
        {
            MainProvider = new GeneralProvider(mainProvider);
            page.DataProvider = mainProvider;
            AliasVariables = new Dictionary<string, object>();
        }

        public GeneralProvider MainProvider { get; private set; }
        public Dictionary<string, object> AliasVariables { get; set; }

        public GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider provider)
        {
            return new GeneralDataProviderItem(provider.CreateItemFields());
        }

        public void Validate(GeneralDataProviderItem item) { MainProvider.DataProvider.Validate(item); }

        /// <summary>
        /// Rows per combo request; one extra row is fetched to tell whether more remain.
        /// </summary>
        const int ComboPageSize = 10;

        // A look-up combo's items: a page of the table's rows after the first numberOfItems, narrowed by the
        // typed text when the combo allows it; true when no row is left.
        protected bool FillCombo(RadComboBox combo, string table, string valueField, string textExpression, int numberOfItems, string text, bool allowFilter)
        {
            DataAccessObject dao = MainProvider.DataProvider.Dao;
            // Without allowFilter or typed text there is no WHERE; otherwise the text becomes
            // '%text%' through ToSql, with its quotes and backslashes escaped.
            string where = allowFilter && !string.IsNullOrEmpty(text) ? " WHERE " + textExpression + " LIKE " + dao.ToSql("%" + text + "%", FieldType.String) : "";
            // Example: numberOfItems 20 reads up to 11 rows from offset 20 and adds at most 10. If
            // 11 come back, more remain and it returns false; if 7 come back, it adds 7 and
            // returns true.
            DataTable rows = dao.Query("SELECT " + dao.PoeColAspas(valueField) + ", " + textExpression + " AS DISPLAY_FIELD FROM " + dao.PoeColAspas(table)
                + where + " ORDER BY DISPLAY_FIELD LIMIT " + (ComboPageSize + 1) + " OFFSET " + numberOfItems);
            foreach (DataRow row in rows.Rows.Cast<DataRow>().Take(ComboPageSize))
                combo.Items.Add(new RadComboBoxItem(row["DISPLAY_FIELD"].ToString(), row[valueField].ToString()));
            return rows.Rows.Count <= ComboPageSize;
        }

        // The look-up row of a value, with its DISPLAY_FIELD; null when there is none.
        protected DataRow GetComboItem(string table, string valueField, string textExpression, string value)
        {
            // The value is bound as @value, and only the first matching row is returned.
            DataAccessObject dao = MainProvider.DataProvider.Dao;
            DataTable rows = dao.Query("SELECT " + dao.PoeColAspas(valueField) + ", " + textExpression + " AS DISPLAY_FIELD FROM " + dao.PoeColAspas(table)
                + " WHERE " + dao.PoeColAspas(valueField) + " = @value", new Dictionary<string, object> { { "@value", value } });
            return rows.Rows.Count == 0 ? null : rows.Rows[0];
        }
    }
}

// Stand-in for Telerik's RadGrid (Telerik.Web.UI is a commercial suite that cannot be had here).
// Written from the pages' calls, it does the real work without AJAX: it raises NeedDataSource and binds
// the DataSource, renders header, filter row, rows and pager, sorts, filters and pages, and edits,
// inserts and deletes rows through ItemCommand and the Update/Insert/DeleteCommand events.
// Its state (page, sort, filters, edited row and the shown rows) lasts across postbacks in ViewState.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum GridKnownFunction { NoFilter, Contains, DoesNotContain, StartsWith, EndsWith, EqualTo, NotEqualTo, GreaterThan, LessThan, GreaterThanOrEqualTo, LessThanOrEqualTo, Between, NotBetween, IsEmpty, NotIsEmpty, IsNull, NotIsNull, Custom }
    public enum GridCommandItemDisplay { None, Top, Bottom, TopAndBottom }
    public enum GridSortOrder { None, Ascending, Descending }

    public delegate void GridNeedDataSourceEventHandler(object sender, GridNeedDataSourceEventArgs e);
    public delegate void GridItemEventHandler(object sender, GridItemEventArgs e);
    public delegate void GridCommandEventHandler(object sender, GridCommandEventArgs e);

    /// <summary>
    /// This is empty in the stub. Telerik's args carry a RebindReason that tells the handler why
    /// the data is needed.
    /// </summary>
    public class GridNeedDataSourceEventArgs : EventArgs { }

    public class GridItemEventArgs : EventArgs
    {
        public GridItemEventArgs(GridItem item) { Item = item; }
        public GridItem Item { get; private set; }
    }

    public class GridCommandEventArgs : CommandEventArgs
    {
        public GridCommandEventArgs(GridItem item, string commandName, object argument) : base(commandName, argument) { Item = item; }
        public GridItem Item { get; private set; }
        public bool Canceled { get; set; }
    }

    public class GridSortExpression
    {
        public string FieldName { get; set; }
        public GridSortOrder SortOrder { get; set; }
        public string SortOrderAsString() { return SortOrder == GridSortOrder.Descending ? "DESC" : "ASC"; }
    }

    public class GridSortExpressionCollection : List<GridSortExpression> { }

    public class GridFilterMenuItem
    {
        public string Text { get; set; }
        public string Value { get; set; }
    }

    public class GridFilterMenu
    {
        public GridFilterMenu()
        {
            Items = Enum.GetNames(typeof(GridKnownFunction)).Select(n => new GridFilterMenuItem { Text = n, Value = n }).ToList();
        }
        public List<GridFilterMenuItem> Items { get; private set; }
    }

    public class GridExportSettings
    {
        public bool IgnorePaging { get; set; }
        public bool OpenInNewWindow { get; set; }
    }

    [ParseChildren(true)]
    public class GridTableView
    {
        internal int EditIndex = -1;

        internal GridTableView(RadGrid owner)
        {
            OwnerGrid = owner;
            Columns = new GridColumnCollection();
            Items = new GridDataItemCollection();
            SortExpressions = new GridSortExpressionCollection();
            DataKeyNames = new string[0];
            // Defaults to Top in this stub, so the "add new" row shows unless a page sets
            // otherwise. In Telerik's grid CommandItemDisplay defaults to None.
            CommandItemDisplay = GridCommandItemDisplay.Top;
        }

        public RadGrid OwnerGrid { get; private set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridColumnCollection Columns { get; private set; }
        public GridDataItemCollection Items { get; private set; }
        public GridSortExpressionCollection SortExpressions { get; private set; }
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames { get; set; }
        public GridCommandItemDisplay CommandItemDisplay { get; set; }
        public bool IsItemInserted { get; set; }
        /// <summary>
        /// Only a plain property here: filter commands set the columns' CurrentFilterFunction and
        /// CurrentFilterValue but never write this. Telerik's grid builds FilterExpression from the
        /// columns' filters.
        /// </summary>
        public string FilterExpression { get; set; }

        public void ClearEditItems() { EditIndex = -1; }
        public GridColumn GetColumn(string uniqueName) { return Columns.FindByUniqueName(uniqueName); }
        public void ExtractValuesFromItem(IDictionary values, GridEditableItem item) { item.ExtractValues(values); }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadGrid : WebControl, INamingContainer, IPostBackEventHandler
    {
        public const string InitInsertCommandName = "InitInsert", EditCommandName = "Edit", UpdateCommandName = "Update",
            PerformInsertCommandName = "PerformInsert", CancelCommandName = "Cancel", DeleteCommandName = "Delete",
            SortCommandName = "Sort", PageCommandName = "Page", FilterCommandName = "Filter", ExpandCollapseCommandName = "ExpandCollapse",
            ExportToWordCommandName = "ExportToWord", ExportToPdfCommandName = "ExportToPdf",
            ExportToExcelCommandName = "ExportToExcel", ExportToCsvCommandName = "ExportToCsv";

        readonly GridTableView master;
        GridItem header, filtering, command, pager;
        GridDataInsertItem insertItem;
        bool bound, restored;

        public RadGrid()
        {
            master = new GridTableView(this);
            FilterMenu = new GridFilterMenu();
            ExportSettings = new GridExportSettings();
            PageSize = 10;
            // Paging is on by default in this stub, unlike Telerik's RadGrid, where AllowPaging
            // defaults to false.
            AllowPaging = true;
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableView MasterTableView { get { return master; } }
        public GridColumnCollection Columns { get { return master.Columns; } }
        public GridDataItemCollection Items { get { return master.Items; } }
        public GridFilterMenu FilterMenu { get; private set; }
        public GridExportSettings ExportSettings { get; private set; }
        public int CurrentPageIndex { get; set; }
        public int PageSize { get; set; }
        public bool AllowPaging { get; set; }
        public bool AllowSorting { get; set; }
        public bool AllowFilteringByColumn { get; set; }
        public int VirtualItemCount { get; set; }
        public object DataSource { get; set; }

        public event GridNeedDataSourceEventHandler NeedDataSource;
        public event GridItemEventHandler ItemCreated, ItemDataBound;
        public event GridCommandEventHandler ItemCommand, UpdateCommand, InsertCommand, DeleteCommand;

        /// <summary>
        /// The page count comes from VirtualItemCount even without custom paging. For example, 25
        /// items at PageSize 10 give (25 + 9) / 10 = 3 pages, and 0 items still give 1 page.
        /// Telerik's grid uses VirtualItemCount only with AllowCustomPaging and otherwise counts
        /// the bound rows.
        /// </summary>
        int PageCount { get { return AllowPaging ? Math.Max(1, (VirtualItemCount + PageSize - 1) / PageSize) : 1; } }

        public void Rebind()
        {
            bound = true;
            if (NeedDataSource != null) NeedDataSource(this, new GridNeedDataSourceEventArgs());
            IListSource source = DataSource as IListSource;
            BuildItems(source != null ? source.GetList() : (IEnumerable)DataSource ?? new object[0], null);
        }

        protected override void OnPreRender(EventArgs e)
        {
            if (!bound && !restored) Rebind();
            base.OnPreRender(e);
        }

        // Creates the rows from the data source (binding) or, on a postback, from the rows kept in ViewState.
        void BuildItems(IEnumerable data, IList kept)
        {
            Controls.Clear();
            Items.Clear();
            header = Create(new GridHeaderItem(), "h", null);
            filtering = AllowFilteringByColumn ? Create(new GridFilteringItem(), "f", null) : null;
            command = Create(new GridCommandItem(), "c", null);
            insertItem = master.IsItemInserted ? Create(new GridDataInsertItem { Editing = true }, "ins", null) : null;
            int index = 0;
            // Every row of the source becomes an item in the order given, with no sorting,
            // filtering or paging applied. The NeedDataSource handler must hand over just the rows
            // to show. Telerik's grid applies sort, filter and page to the DataSource itself
            // unless custom paging is on.
            foreach (object row in data ?? kept)
            {
                GridDataItem item = new GridDataItem { ItemIndex = index, Editing = index == master.EditIndex };
                item.Values = data != null ? ValuesOf(row) : (Hashtable)row;
                Items.Add(item);
                Create(item, "r" + index++, data != null ? row : null);
            }
            pager = AllowPaging ? Create(new GridPagerItem(), "p", null) : null;
            if (data != null)
                foreach (GridItem item in Controls.OfType<GridItem>())
                {
                    item.DataBind();
                    if (ItemDataBound != null) ItemDataBound(this, new GridItemEventArgs(item));
                }
        }

        T Create<T>(T item, string id, object dataItem) where T : GridItem
        {
            item.ID = id;
            item.OwnerTableView = master;
            item.DataItem = dataItem;
            if (item is GridPagerItem)
            {
                TableCell cell = new TableCell();
                cell.Controls.Add(new Label { ID = "ChangePageSizeLabel", Text = "Tamanho da página:" });
                // This box gets no items and the grid never reads it back, so the page size cannot
                // be changed from the pager as it can in Telerik's grid.
                cell.Controls.Add(new RadComboBox { ID = "PageSizeComboBox", Text = PageSize.ToString() });
                item.Cells.Add(cell);
            }
            else
                foreach (GridColumn column in Columns)
                {
                    TableCell cell = new TableCell();
                    item.Cells.Add(cell);
                    column.InitializeCell(cell, item);
                }
            Controls.Add(item);
            if (ItemCreated != null) ItemCreated(this, new GridItemEventArgs(item));
            GridEditableItem editable = item as GridEditableItem;
            if (editable != null && editable.Editing)
                foreach (GridEditableColumn column in Columns.OfType<GridEditableColumn>())
                    column.FillEditor(editable);
            return item;
        }

        Hashtable ValuesOf(object row)
        {
            Hashtable values = new Hashtable();
            DataRowView view = row as DataRowView;
            foreach (GridEditableColumn column in Columns.OfType<GridEditableColumn>())
                if (!string.IsNullOrEmpty(column.DataField) && view != null && view.Row.Table.Columns.Contains(column.DataField))
                    column.DataType = view.Row.Table.Columns[column.DataField].DataType;
            foreach (string field in Columns.OfType<GridEditableColumn>().Select(c => c.DataField).Concat(master.DataKeyNames))
                if (!string.IsNullOrEmpty(field))
                {
                    object value = view != null ? (view.Row.Table.Columns.Contains(field) ? view[field] : null) : DataBinder.GetPropertyValue(row, field);
                    values[field] = value is DBNull ? null : value;
                }
            return values;
        }

        protected override object SaveViewState()
        {
            ArrayList columns = new ArrayList(), sorts = new ArrayList(), rows = new ArrayList();
            foreach (GridColumn c in Columns) columns.Add(new Triplet(c.CurrentFilterFunction.ToString(), c.CurrentFilterValue, c.DataType.FullName));
            foreach (GridSortExpression s in master.SortExpressions) sorts.Add(new Pair(s.FieldName, s.SortOrder.ToString()));
            foreach (GridDataItem i in Items) rows.Add(i.Values);
            return new object[] { base.SaveViewState(), CurrentPageIndex, VirtualItemCount, master.EditIndex, master.IsItemInserted, columns, sorts, rows };
        }

        protected override void LoadViewState(object savedState)
        {
            object[] state = (object[])savedState;
            base.LoadViewState(state[0]);
            CurrentPageIndex = (int)state[1];
            VirtualItemCount = (int)state[2];
            master.EditIndex = (int)state[3];
            master.IsItemInserted = (bool)state[4];
            ArrayList columns = (ArrayList)state[5];
            for (int i = 0; i < columns.Count && i < Columns.Count; i++)
            {
                Triplet t = (Triplet)columns[i];
                Columns[i].CurrentFilterFunction = (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), (string)t.First);
                Columns[i].CurrentFilterValue = (string)t.Second;
                Columns[i].DataType = Type.GetType((string)t.Third);
            }
            foreach (Pair p in (ArrayList)state[6])
                master.SortExpressions.Add(new GridSortExpression { FieldName = (string)p.First, SortOrder = (GridSortOrder)Enum.Parse(typeof(GridSortOrder), (string)p.Second) });
            BuildItems(null, (ArrayList)state[7]);
            restored = true;
        }

        // Arguments: "<command>$<row index>", "ins" for the insert row, "Sort$<field>", "Page$<n|First|Prev|Next|Last>",
        // "Filter$<column>" (function and value posted by the filter row) or "Filter$<column>$<function>$<value>".
        public void RaisePostBackEvent(string eventArgument)
        {
            string[] parts = eventArgument.Split(new[] { '$' }, 2);
            string name = parts[0], argument = parts.Length > 1 ? parts[1] : "";
            GridItem item;
            object commandArgument = "";
            int index;
            if (name == SortCommandName) { item = header; commandArgument = argument; }
            else if (name == PageCommandName) { item = pager; commandArgument = argument; }
            else if (name == FilterCommandName)
            {
                string[] filter = argument.Split(new[] { '$' }, 3);
                string function = filter.Length > 1 ? filter[1] : Page.Request.Form[UniqueID + "$fn$" + filter[0]];
                item = filtering;
                commandArgument = new Pair(function ?? "NoFilter", filter[0]);
                if (filter.Length > 2) argument = filter[2];
                else
                {
                    TextBox box = filtering == null ? null : filtering.FindControl("FilterTextBox_" + filter[0]) as TextBox;
                    argument = box == null ? "" : box.Text;
                }
            }
            else if (name == InitInsertCommandName) item = command;
            else if (argument == "ins") item = insertItem;
            else item = int.TryParse(argument, out index) && index >= 0 && index < Items.Count ? Items[index] : null;
            if (item == null) return;

            GridCommandEventArgs e = new GridCommandEventArgs(item, name, commandArgument);
            if (ItemCommand != null) ItemCommand(this, e);
            if (e.Canceled) return;
            switch (name)
            {
                case EditCommandName:
                    master.EditIndex = item.ItemIndex;
                    break;
                case CancelCommandName:
                    if (item == insertItem) master.IsItemInserted = false; else master.EditIndex = -1;
                    break;
                case InitInsertCommandName:
                    master.IsItemInserted = true;
                    break;
                case UpdateCommandName:
                    if (Raise(UpdateCommand, e)) return;
                    master.EditIndex = -1;
                    break;
                case PerformInsertCommandName:
                    if (Raise(InsertCommand, e)) return;
                    master.IsItemInserted = false;
                    break;
                case DeleteCommandName:
                    if (Raise(DeleteCommand, e)) return;
                    break;
                case SortCommandName:
                    Sort(argument);
                    break;
                case PageCommandName:
                    CurrentPageIndex = argument == "First" ? 0 : argument == "Prev" ? CurrentPageIndex - 1 : argument == "Next" ? CurrentPageIndex + 1
                        : argument == "Last" ? PageCount - 1 : int.TryParse(argument, out index) ? index : CurrentPageIndex;
                    CurrentPageIndex = Math.Max(0, Math.Min(CurrentPageIndex, PageCount - 1));
                    break;
                case FilterCommandName:
                    GridColumn column = Columns.FindByUniqueName((string)((Pair)commandArgument).Second);
                    column.CurrentFilterFunction = (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), (string)((Pair)commandArgument).First);
                    column.CurrentFilterValue = column.CurrentFilterFunction == GridKnownFunction.NoFilter ? "" : argument;
                    CurrentPageIndex = 0;
                    break;
                // Other commands, the export and ExpandCollapse ones included, only reach
                // ItemCommand. No file is written and the grid is not rebound, whereas Telerik's
                // grid writes the export to the response.
                default:
                    return;
            }
            Rebind();
        }

        // Raises an Update/Insert/Delete command; true when a handler cancelled it (the row stays open as posted).
        bool Raise(GridCommandEventHandler handler, GridCommandEventArgs e)
        {
            GridCommandEventArgs command = new GridCommandEventArgs(e.Item, e.CommandName, e.CommandArgument);
            if (handler != null) handler(this, command);
            return command.Canceled;
        }

        void Sort(string field)
        {
            GridSortExpression sort = master.SortExpressions.FirstOrDefault(s => s.FieldName == field);
            master.SortExpressions.Clear();
            if (sort == null) master.SortExpressions.Add(new GridSortExpression { FieldName = field, SortOrder = GridSortOrder.Ascending });
            else if (sort.SortOrder == GridSortOrder.Ascending) { sort.SortOrder = GridSortOrder.Descending; master.SortExpressions.Add(sort); }
        }

        internal string Link(string text, string argument, string confirm)
        {
            string onclick = string.IsNullOrEmpty(confirm) ? "" : " onclick=\"return confirm('" + HttpUtility.JavaScriptStringEncode(confirm) + "');\"";
            return "<a href=\"" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackClientHyperlink(this, argument)) + "\"" + onclick + ">" + HttpUtility.HtmlEncode(text) + "</a> ";
        }

        internal string FilterSelect(GridColumn column)
        {
            string html = "<select name=\"" + UniqueID + "$fn$" + column.UniqueName + "\" onchange=\""
                + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, "Filter$" + column.UniqueName)) + "\">";
            foreach (GridFilterMenuItem option in FilterMenu.Items)
                html += "<option value=\"" + option.Value + "\"" + (option.Value == column.CurrentFilterFunction.ToString() ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(option.Text) + "</option>";
            return html + "</select>";
        }

        protected override void Render(HtmlTextWriter writer)
        {
            List<GridColumn> visible = Columns.Where(c => c.Visible).ToList();
            writer.Write("<div id=\"" + ClientID + "\" class=\"RadGrid\"><table class=\"rgMasterTable\">");
            foreach (GridItem item in Controls.OfType<GridItem>())
            {
                if (item is GridCommandItem)
                {
                    if (master.CommandItemDisplay != GridCommandItemDisplay.None)
                        writer.Write("<tr class=\"rgCommandRow\"><td colspan=\"" + visible.Count + "\">" + Link("Adicionar novo registro", InitInsertCommandName, null) + "</td></tr>");
                    continue;
                }
                writer.Write("<tr class=\"" + item.GetType().Name + "\">");
                if (item is GridPagerItem)
                {
                    writer.Write("<td colspan=\"" + visible.Count + "\">");
                    writer.Write(Link("«", "Page$First", null) + Link("‹", "Page$Prev", null));
                    for (int p = 0; p < PageCount; p++)
                        writer.Write(p == CurrentPageIndex ? "<b>" + (p + 1) + "</b> " : Link((p + 1).ToString(), "Page$" + p, null));
                    writer.Write(Link("›", "Page$Next", null) + Link("»", "Page$Last", null));
                    writer.Write(" Página " + (CurrentPageIndex + 1) + " de " + PageCount + ", " + VirtualItemCount + " itens ");
                    foreach (Control control in item.Cells[0].Controls) control.RenderControl(writer);
                    writer.Write("</td>");
                }
                else
                    for (int i = 0; i < Columns.Count; i++)
                    {
                        GridColumn column = Columns[i];
                        if (!column.Visible) continue;
                        string tag = item is GridHeaderItem ? "th" : "td";
                        writer.Write("<" + tag + (item is GridHeaderItem && !column.HeaderStyle.Width.IsEmpty ? " style=\"width:" + column.HeaderStyle.Width + "\"" : "") + ">");
                        writer.Write(column.CellHtml(item, this));
                        foreach (Control control in item.Cells[i].Controls) control.RenderControl(writer);
                        writer.Write("</" + tag + ">");
                    }
                writer.Write("</tr>");
            }
            writer.Write("</table></div>");
        }
    }
}

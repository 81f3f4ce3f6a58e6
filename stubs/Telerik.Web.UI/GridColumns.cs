// Stand-in for Telerik's grid columns, rows and editors (part of the RadGrid stand-in, see RadGrid.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class GridColumnCollection : Collection<GridColumn>
    {
        /// <summary>
        /// Gives null when no column has the name, unlike Telerik's FindByUniqueName, which throws;
        /// in Telerik only FindByUniqueNameSafe returns null.
        /// </summary>
        public GridColumn FindByUniqueName(string uniqueName) { return this.FirstOrDefault(c => c.UniqueName == uniqueName); }
    }

    public abstract class GridColumn
    {
        protected GridColumn()
        {
            Visible = true;
            HeaderStyle = new TableItemStyle();
            DataType = typeof(string);
            CurrentFilterValue = "";
        }

        public string UniqueName { get; set; }
        public string HeaderText { get; set; }
        public bool Visible { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle HeaderStyle { get; private set; }
        public string ColumnType { get { return GetType().Name; } }
        public GridKnownFunction CurrentFilterFunction { get; set; }
        public string CurrentFilterValue { get; set; }
        public Type DataType { get; set; }

        internal virtual void InitializeCell(TableCell cell, GridItem item) { }

        internal virtual string CellHtml(GridItem item, RadGrid grid)
        {
            return item is GridHeaderItem ? HttpUtility.HtmlEncode(HeaderText) : "";
        }
    }

    public abstract class GridEditableColumn : GridColumn
    {
        public string DataField { get; set; }
        public string DataFormatString { get; set; }

        public string GetActiveDataField() { return DataField; }

        internal virtual GridColumnEditorBase CreateEditor() { return new GridTextBoxColumnEditor(new TextBox()); }

        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            if (item is GridFilteringItem)
                cell.Controls.Add(new TextBox { ID = "FilterTextBox_" + UniqueName, Text = CurrentFilterValue });
            GridEditableItem editable = item as GridEditableItem;
            if (editable != null && editable.Editing)
            {
                GridColumnEditorBase editor = CreateEditor();
                editor.Control.ID = "TB_" + UniqueName;
                cell.Controls.Add(editor.Control);
                editable.EditManager.Editors[UniqueName] = editor;
            }
        }

        internal void FillEditor(GridEditableItem item)
        {
            GridColumnEditorBase editor = item.EditManager.GetColumnEditor(UniqueName);
            if (editor != null && item.Values.ContainsKey(DataField)) editor.Value = item.Values[DataField];
        }

        internal override string CellHtml(GridItem item, RadGrid grid)
        {
            if (item is GridHeaderItem)
            {
                if (!grid.AllowSorting || string.IsNullOrEmpty(DataField)) return base.CellHtml(item, grid);
                GridSortExpression sort = item.OwnerTableView.SortExpressions.FirstOrDefault(s => s.FieldName == DataField);
                return grid.Link(HeaderText, "Sort$" + DataField, null) + (sort == null ? "" : sort.SortOrder == GridSortOrder.Ascending ? "&#9650;" : "&#9660;");
            }
            if (item is GridFilteringItem) return grid.FilterSelect(this);
            GridEditableItem editable = item as GridEditableItem;
            if (editable == null || editable.Editing) return "";
            object value = editable.Values[DataField ?? ""];
            return HttpUtility.HtmlEncode(value == null ? "" : string.IsNullOrEmpty(DataFormatString)
                ? Convert.ToString(value, CultureInfo.CurrentCulture) : string.Format(CultureInfo.CurrentCulture, DataFormatString, value));
        }
    }

    public class GridBoundColumn : GridEditableColumn { }

    // Its cells hold its templates: ItemTemplate in a row, EditItemTemplate in a row being edited, FilterTemplate in the filter row.
    public class GridTemplateColumn : GridEditableColumn
    {
        [TemplateContainer(typeof(GridItem)), PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate ItemTemplate { get; set; }
        [TemplateContainer(typeof(GridItem)), PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate EditItemTemplate { get; set; }
        [TemplateContainer(typeof(GridItem)), PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate FilterTemplate { get; set; }

        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            GridEditableItem editable = item as GridEditableItem;
            ITemplate template = item is GridFilteringItem ? FilterTemplate : editable == null ? null : editable.Editing ? EditItemTemplate ?? ItemTemplate : ItemTemplate;
            if (template != null) template.InstantiateIn(cell);
        }

        internal override string CellHtml(GridItem item, RadGrid grid)
        {
            return item is GridHeaderItem ? base.CellHtml(item, grid) : "";
        }
    }

    public class GridEditCommandColumn : GridColumn
    {
        internal override string CellHtml(GridItem item, RadGrid grid)
        {
            // The link labels here and below are fixed Portuguese text, whereas Telerik's column
            // takes them from its EditText, UpdateText, InsertText and CancelText properties,
            // which this stub lacks.
            if (item is GridDataInsertItem) return grid.Link("Inserir", "PerformInsert$ins", null) + grid.Link("Cancelar", "Cancel$ins", null);
            GridEditableItem editable = item as GridEditableItem;
            if (editable == null) return base.CellHtml(item, grid);
            return editable.Editing ? grid.Link("Atualizar", "Update$" + item.ItemIndex, null) + grid.Link("Cancelar", "Cancel$" + item.ItemIndex, null)
                : grid.Link("Editar", "Edit$" + item.ItemIndex, null);
        }
    }

    public class GridButtonColumn : GridColumn
    {
        public string CommandName { get; set; }
        public string Text { get; set; }
        public string ConfirmText { get; set; }

        internal override string CellHtml(GridItem item, RadGrid grid)
        {
            if (item is GridDataInsertItem) return "";
            return item is GridDataItem ? grid.Link(Text, CommandName + "$" + item.ItemIndex, ConfirmText) : base.CellHtml(item, grid);
        }
    }

    public class GridTableRow : TableRow { }

    public abstract class GridItem : GridTableRow, INamingContainer, IDataItemContainer
    {
        protected GridItem() { ItemIndex = -1; }
        public GridTableView OwnerTableView { get; internal set; }
        public int ItemIndex { get; internal set; }
        public object DataItem { get; set; }
        public int DataItemIndex { get { return ItemIndex; } }
        public int DisplayIndex { get { return ItemIndex; } }
        public virtual bool IsInEditMode { get { return false; } }
        public bool Expanded { get; set; }
    }

    public class GridHeaderItem : GridItem { }
    public class GridFilteringItem : GridItem { }
    public class GridCommandItem : GridItem { }
    public class GridPagerItem : GridItem { }

    public class GridEditableItem : GridItem
    {
        internal Hashtable Values = new Hashtable();
        internal bool Editing;

        public GridEditableItem() { EditManager = new GridEditManager(); }
        public override bool IsInEditMode { get { return Editing; } }
        public GridEditManager EditManager { get; private set; }

        public object GetDataKeyValue(string keyName) { return Values[keyName]; }

        // Telerik's ExtractValuesFromItem: the editors' values of a row in edit mode, else the row's own values.
        public void ExtractValues(IDictionary values)
        {
            foreach (GridEditableColumn column in OwnerTableView.Columns.OfType<GridEditableColumn>())
            {
                if (string.IsNullOrEmpty(column.DataField)) continue;
                GridColumnEditorBase editor = EditManager.GetColumnEditor(column.UniqueName);
                if (!Editing) values[column.DataField] = Values[column.DataField];
                else if (editor != null) values[column.DataField] = editor.Value;
            }
        }
    }

    public class GridDataItem : GridEditableItem
    {
        public TableCell this[GridColumn column] { get { return Cells[OwnerTableView.Columns.IndexOf(column)]; } }
    }

    public interface IGridInsertItem { }
    public class GridDataInsertItem : GridDataItem, IGridInsertItem { }

    public class GridDataItemCollection : List<GridDataItem> { }

    public class GridEditManager
    {
        internal readonly Dictionary<string, GridColumnEditorBase> Editors = new Dictionary<string, GridColumnEditorBase>();
        public GridColumnEditorBase GetColumnEditor(string uniqueName)
        {
            GridColumnEditorBase editor;
            return Editors.TryGetValue(uniqueName, out editor) ? editor : null;
        }
    }

    public abstract class GridColumnEditorBase
    {
        internal abstract WebControl Control { get; }
        internal abstract object Value { get; set; }
    }

    public class GridTextBoxColumnEditor : GridColumnEditorBase
    {
        internal GridTextBoxColumnEditor(TextBox textBox) { TextBoxControl = textBox; }
        public TextBox TextBoxControl { get; private set; }
        internal override WebControl Control { get { return TextBoxControl; } }
        internal override object Value
        {
            get { return TextBoxControl.Text == "" ? null : TextBoxControl.Text; }
            set { TextBoxControl.Text = Convert.ToString(value, CultureInfo.CurrentCulture); }
        }
    }
}

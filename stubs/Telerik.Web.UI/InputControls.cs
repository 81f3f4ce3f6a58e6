// Stand-ins for Telerik's input controls (Telerik.Web.UI cannot be had): RadTextBox and RadLabel are the
// plain TextBox and Label; the date pickers are a text box that shows and reads the date in the page's culture.
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadTextBox : TextBox { }

    public class RadLabel : Label { }

    public class RadDateInput : TextBox { }

    public class RadDatePicker : WebControl, INamingContainer
    {
        public RadDatePicker() : base(HtmlTextWriterTag.Span)
        {
            DateInput = new RadDateInput { ID = "dateInput" };
            Controls.Add(DateInput);
        }

        public RadDateInput DateInput { get; private set; }
        protected virtual string DateFormat { get { return "dd/MM/yyyy"; } }

        // The date the box holds (posted back with the form), or null when it holds none.
        public DateTime? SelectedDate
        {
            get
            {
                DateTime date;
                return DateTime.TryParse(DateInput.Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
            }
            set { DateInput.Text = value == null ? "" : value.Value.ToString(DateFormat, CultureInfo.CurrentCulture); }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!Width.IsEmpty) DateInput.Width = Width;
            base.RenderContents(writer);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            foreach (string key in Attributes.Keys) writer.AddAttribute(key, Attributes[key]);
        }
    }

    public class RadDateTimePicker : RadDatePicker
    {
        protected override string DateFormat { get { return "dd/MM/yyyy HH:mm"; } }
    }

    public class GridDateTimeColumn : GridBoundColumn
    {
        internal override GridColumnEditorBase CreateEditor() { return new GridDateTimeColumnEditor(new RadDatePicker()); }
    }

    public class GridDateTimeColumnEditor : GridColumnEditorBase
    {
        internal GridDateTimeColumnEditor(RadDatePicker picker) { PickerControl = picker; }
        public RadDatePicker PickerControl { get; private set; }
        internal override WebControl Control { get { return PickerControl; } }
        internal override object Value
        {
            get { return PickerControl.SelectedDate; }
            set { PickerControl.SelectedDate = value as DateTime?; }
        }
    }
}

// Stand-in for Telerik's RadComboBox (Telerik.Web.UI cannot be had). Without AJAX it asks for its items
// (ItemsRequested) each time it is shown: with the typed text, a page at a time ("Mais" asks for the next
// one, until EndOfItems). It posts back its text and the chosen item's value; OnClientSelectedIndexChanged
// names a script function that is called with the chosen value.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public delegate void RadComboBoxItemsRequestedEventHandler(object sender, RadComboBoxItemsRequestedEventArgs e);

    public class RadComboBoxItemsRequestedEventArgs : EventArgs
    {
        internal RadComboBoxItemsRequestedEventArgs(string text, int numberOfItems, IDictionary<string, object> context)
        {
            Text = text;
            NumberOfItems = numberOfItems;
            Context = context;
        }

        public string Text { get; private set; }
        public int NumberOfItems { get; private set; }
        public IDictionary<string, object> Context { get; private set; }
        public bool EndOfItems { get; set; }
    }

    public class RadComboBoxItem
    {
        readonly Style style = new Style();

        public RadComboBoxItem(string text) : this(text, "") { }
        public RadComboBoxItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }
        public string Value { get; set; }
        public FontInfo Font { get { return style.Font; } }
    }

    public class RadComboBox : WebControl, IPostBackDataHandler, IPostBackEventHandler
    {
        bool typed, more;
        int pages = 1;

        public RadComboBox() : base(HtmlTextWriterTag.Span) { Items = new List<RadComboBoxItem>(); }

        /// <summary>
        /// A plain List in this stub, whereas Telerik's RadComboBox exposes its items as a
        /// RadComboBoxItemCollection.
        /// </summary>
        public List<RadComboBoxItem> Items { get; private set; }
        public string Text { get { return (string)ViewState["Text"] ?? ""; } set { ViewState["Text"] = value; } }
        public string SelectedValue { get { return (string)ViewState["SelectedValue"] ?? ""; } set { ViewState["SelectedValue"] = value; } }
        public string OnClientSelectedIndexChanged { get; set; }
        public event RadComboBoxItemsRequestedEventHandler ItemsRequested;

        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            Text = postCollection[UniqueID] ?? Text;
            SelectedValue = postCollection[UniqueID + "$value"] ?? SelectedValue;
            int.TryParse(postCollection[UniqueID + "$pages"], out pages);
            pages = Math.Max(1, pages);
            // This always reports no change, so RaisePostDataChangedEvent is never called and no
            // server change event follows a postback. Telerik's RadComboBox raises
            // SelectedIndexChanged and TextChanged when the posted selection or text differs.
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        // "text": the text was typed and narrows the items; "more": one page of items more.
        public void RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument == "text") typed = true;
            if (eventArgument == "more") pages++;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Items.Clear();
            bool end = ItemsRequested == null;
            for (int page = 0; page < pages && !end; page++)
            {
                RadComboBoxItemsRequestedEventArgs request = new RadComboBoxItemsRequestedEventArgs(Text, Items.Count, new Dictionary<string, object>
                {
                    { "ItemsCount", Items.Count }, { "AllowFilter", typed }, { "IsRefresh", false }
                });
                ItemsRequested(this, request);
                end = request.EndOfItems;
            }
            more = !end;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            string id = HttpUtility.JavaScriptStringEncode(UniqueID);
            writer.Write("<input type=\"text\" name=\"" + UniqueID + "\" value=\"" + HttpUtility.HtmlAttributeEncode(Text) + "\" onchange=\""
                + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, "text")) + "\" />");
            writer.Write("<select name=\"" + UniqueID + "$value\" onchange=\"this.form['" + id + "'].value = this.options[this.selectedIndex].text;"
                + (string.IsNullOrEmpty(OnClientSelectedIndexChanged) ? "" : HttpUtility.HtmlAttributeEncode(OnClientSelectedIndexChanged) + "(this.value);") + "\">");
            List<RadComboBoxItem> options = Items.ToList();
            if (SelectedValue != "" && options.All(i => i.Value != SelectedValue)) options.Insert(0, new RadComboBoxItem(Text, SelectedValue));
            foreach (RadComboBoxItem item in options)
                writer.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(item.Value) + "\"" + (item.Value == SelectedValue ? " selected=\"selected\"" : "")
                    + (item.Font.Bold ? " style=\"font-weight:bold\"" : "") + ">" + HttpUtility.HtmlEncode(item.Text) + "</option>");
            writer.Write("</select>");
            if (more)
                writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackClientHyperlink(this, "more")) + "\">Mais</a>");
            writer.Write("<input type=\"hidden\" name=\"" + UniqueID + "$pages\" value=\"" + pages + "\" />");
        }
    }
}

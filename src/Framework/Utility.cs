using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;

namespace zentatro
{
    public static class Utility
    {
        public static void SetThreadCulture()
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("pt-BR");
        }

        // Enter in the control moves to the next field instead of sending the form (TabOnEnter in site/Scripts/gcm.js).
        public static void SetControlTabOnEnter(WebControl control)
        {
            control.Attributes["onkeydown"] = "return TabOnEnter(event);";
        }

        public static bool CheckAllowView(zentatro.DataPages.GeneralDataPage page) { return page.CanView; }

        // Sends a visitor who has not signed in to the sign-in page, which brings him back here; the page shows him nothing.
        public static void CheckAuthentication(System.Web.UI.Page page, bool redirectToLogin)
        {
            if (!redirectToLogin || page.User.Identity.IsAuthenticated) return;
            page.Response.Redirect(FormsAuthentication.LoginUrl + "?ReturnUrl=" + HttpUtility.UrlEncode(page.Request.RawUrl), false);
            page.Visible = false;
        }
    }

    public static class EnvironmentVariable
    {
        public static System.DateTime ActualDateTime { get { return System.DateTime.Now; } }
    }

    public static class Mask
    {
        // Marks the control with its mask ("@!" capitals, "9" digits, date patterns) for the client script (site/Scripts/gcm.js).
        public static void SetMask(WebControl control, string mask, int maxLength, bool numeric)
        {
            control.Attributes["data-mask"] = mask;
            if (numeric) control.Attributes["data-numeric"] = "true";
            TextBox textBox = control as TextBox;
            if (textBox != null) textBox.MaxLength = maxLength;
            else control.Attributes["maxlength"] = maxLength.ToString();
        }

        // A value as its mask shows it: "@!" in capitals; otherwise the digits take the mask's 9s, a NUMBER's from the right.
        public static string ApplyMask(string value, string mask, string kind)
        {
            if (mask == "@!") return value.ToUpper();
            string digits = new string(value.Where(char.IsDigit).ToArray());
            if (digits.Length == 0) return value;
            bool number = kind == "NUMBER";
            if (number)
            {
                digits = new string(digits.Reverse().ToArray());
                mask = new string(mask.Reverse().ToArray());
            }
            StringBuilder shown = new StringBuilder();
            int next = 0;
            foreach (char place in mask)
            {
                if (next == digits.Length) break;
                shown.Append(place == '9' ? digits[next++] : place);
            }
            return number ? new string(shown.ToString().Reverse().ToArray()) : shown.ToString();
        }
    }

    public static class Crypt
    {
        // The larger program's decryption of a look-up's text, whose key is not here; no page here asks for it
        // (every PrepareCombo passes AutoCryptDecript false).
        public static string Decripta(string text)
        {
            throw new System.NotSupportedException("A decriptação pertence ao programa maior.");
        }
    }
}

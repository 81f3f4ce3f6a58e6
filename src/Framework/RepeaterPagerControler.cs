/*
 * Works out the page count from the provider's row total, clamps the requested page, and labels
 * and shows the pager's buttons. It then fetches only that page's rows, so the provider is queried
 * twice per call.
 */
using System;
using System.Web.UI.WebControls;
using zentatro.DataPages;
using zentatro.DataProviders;

namespace zentatro
{
    public static class RepeaterPagerControler
    {
        // The pager's buttons are __<pager>__Button1 to 9: first ("F"), previous ("P"), buttonCount numbered pages,
        // next ("N") and last ("L"). Keeps the page in range (-1 is the last), sets the buttons and returns the page's rows.
        public static object ControlPagesButtons(Panel pager, int buttonCount, int pageSize, ref int currentPage, bool showFirstLast, bool showPreviousNext, GeneralDataProvider provider)
        {
            int total;
            // Called with 0, 0 only to learn total; its return value is dropped.
            provider.SelectItems(0, 0, out total);
            // pageSize must be positive, since zero divides by zero. For example, 23 rows at 10
            // per page give (23 + 9) / 10 = 3 pages, and 0 rows still give 1.
            int pages = Math.Max(1, (total + pageSize - 1) / pageSize);
            if (currentPage < 0 || currentPage >= pages) currentPage = pages - 1;
            // Centres the numbered buttons: with 20 pages, 5 buttons and page 10 this is min(8,
            // 15) = 8, showing 9 to 13; on page 19 it is min(17, 15) = 15, showing 16 to 20.
            int first = Math.Max(0, Math.Min(currentPage - buttonCount / 2, pages - buttonCount));
            Button(pager, 1, "«", "F", showFirstLast && currentPage > 0);
            Button(pager, 2, "‹", "P", showPreviousNext && currentPage > 0);
            for (int i = 0; i < buttonCount; i++)
                Button(pager, 3 + i, (first + i + 1).ToString(), (first + i).ToString(), first + i < pages).Enabled = first + i != currentPage;
            Button(pager, 3 + buttonCount, "›", "N", showPreviousNext && currentPage < pages - 1);
            Button(pager, 4 + buttonCount, "»", "L", showFirstLast && currentPage < pages - 1);
            return provider.SelectItems(currentPage, pageSize, out total);
        }

        static Button Button(Panel pager, int number, string text, string argument, bool visible)
        {
            // A missing button gives null and fails on the next line. A Panel is not a naming
            // container, so FindControl searches the panel's naming container.
            Button button = (Button)pager.FindControl("__" + pager.ID + "__Button" + number);
            button.Text = text;
            button.CommandArgument = argument;
            button.Visible = visible;
            return button;
        }
    }
}

/*
 * Tests the pager on Pager.aspx through the hosted ASP.NET runtime, with the row count passed in
 * the query string. Open gets the first page. Click posts back the previous response's form with
 * the named button, so each response must be passed into the next click to carry the page's state.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace JalvoVan.Tests
{
    public class UMCustomPagerTests
    {
        private static HostResponse Open(int rows)
        {
            return AspNetHost.Instance.Send("Pager.aspx", "rows=" + rows, null);
        }

        private static HostResponse Click(HostResponse page, int rows, string button)
        {
            return AspNetHost.Instance.Send("Pager.aspx", "rows=" + rows, page.PostBack(button));
        }

        private static void AssertOnPage(HostResponse page, int number, int count)
        {
            // The label's current page number sits inside a span, hence the regex rather than
            // plain text.
            Assert.Matches("Pág. <span[^>]*>" + number + "</span> de " + count, page.Body);
            // The check expects one row per page, so page N shows the row "linha N".
            Assert.Contains("<td>linha " + number + "</td>", page.Body);
        }

        [Fact]
        public void PagingButtonsMoveTheGridsPage()
        {
            HostResponse page = Open(25);
            AssertOnPage(page, 1, 25);

            page = Click(page, 25, "page_3");
            AssertOnPage(page, 3, 25);
            page = Click(page, 25, "pageseg");
            AssertOnPage(page, 4, 25);
            // From page 4 the next-window button lands on 11, the start of the second window.
            page = Click(page, 25, "pagenf");
            AssertOnPage(page, 11, 25);
            // This button's name carries the last page's number.
            page = Click(page, 25, "pageff_25");
            AssertOnPage(page, 25, 25);
        }

        [Fact]
        public void NextWindowButtonStaysWithinThePagesWhenTheyFillTheLastWindow()
        {
            // With 20 pages the second window, 11 to 20, ends on the last page.
            HostResponse page = Click(Open(20), 20, "pagenf");
            AssertOnPage(page, 11, 20);
            // The markup encodes apostrophes as &#39;, so they are decoded before the postback
            // references are searched. Page 20's button is there and no further next-window button
            // is.
            Assert.Contains("$page_20'", page.Body.Replace("&#39;", "'"));
            Assert.DoesNotContain("$pagenf'", page.Body.Replace("&#39;", "'"));
        }
    }
}

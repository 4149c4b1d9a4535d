/*
 * Starts the web program in-process with WebApplicationFactory once for the whole class and
 * requests its pages for the year that TestData's assembly initializer seeds. The calendar test
 * checks the twelve month headers, the per-month cells, HTML encoding and popup links. The event
 * test checks the quoted object text and the 404 responses.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace EventCalendar.TestHarness
{
    /// <summary>
    /// The calendar page and the Event page, through the program as it starts itself, on the
    /// harness's own year.
    /// </summary>
    [TestClass()]
    public class WebPagesTest
    {
        private static WebApplicationFactory<Program> factory;

        [ClassInitialize()]
        public static void StartProgram(TestContext context)
        {
            // One factory is shared by both tests and is disposed in StopProgram.
            factory = new WebApplicationFactory<Program>();
        }

        [ClassCleanup()]
        public static void StopProgram()
        {
            factory.Dispose();
        }

        [TestMethod()]
        public void CalendarPageTest()
        {
            // Result blocks until the page arrives; the seeded year is 1900, as in the expected
            // strings.
            string html = factory.CreateClient().GetStringAsync("/?year=" + TestData.Year).Result;

            string[] monthNames = { "January", "February", "March", "April", "May", "June", "July",
                "August", "September", "October", "November", "December" };
            CollectionAssert.AreEqual(monthNames, Regex.Matches(html, "<th>(\\w+)</th>").Select(m => m.Groups[1].Value).ToArray());
            // cells[n] holds the events of month n.
            string[] cells = html.Split("class=\"eventCont\"");
            // Splitting on the marker gives the text before the first month plus one piece per
            // month, so 12 months give 13 pieces.
            Assert.AreEqual(13, cells.Length);
            StringAssert.Contains(cells[3], "popup('event=12 March&month=3&year=1900')\"> 12 March</a></strong>" +
                "<p>Launch &lt;b&gt; &amp; &quot;quotes&quot; &#39;x&#39;</p>");
            // The event with an empty description is expected to link without an event parameter.
            StringAssert.Contains(cells[3], "popup('month=3&year=1900')\"> 20 March</a>");
            StringAssert.Contains(cells[7], "popup('event=4 July&month=7&year=1900')\"> 4 July</a></strong><p>Picnic</p>");
            // Exactly three popup calls, one per seeded event.
            Assert.AreEqual(3, Regex.Matches(html, "popup\\('").Count);
        }

        [TestMethod()]
        public void EventPageTest()
        {
            HttpClient client = factory.CreateClient();
            string popup = client.GetStringAsync("/Event?event=12%20March&month=3&year=" + TestData.Year).Result;

            Assert.AreEqual(@"{'title':'Launch \u003cb\u003e \u0026 \""quotes\"" \'x\'', 'date':'12 March', " +
                "'details':'Details of 12 March', 'link':'https://example.org/3', 'image':'/images/3.png'}", popup);
            // No event with that date in the month, and no such month: no object, so popup opens nothing.
            foreach (string query in new[] { "event=13%20March&month=3", "event=12%20March&month=13" })
                Assert.AreEqual(HttpStatusCode.NotFound, client.GetAsync("/Event?" + query + "&year=" + TestData.Year).Result.StatusCode);
        }
    }
}

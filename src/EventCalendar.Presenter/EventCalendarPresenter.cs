/*
 * Builds an HTML table showing one year's twelve months and their events, and hands it to the
 * view. UpdateView reads the year from the view and passes a Calendar to
 * GenerateHTMLCodeForaCalendar. That method lays the months out as three header rows of four
 * names, each followed by a row of event cells. EventsInaMonth fills each event cell, running
 * event text through HtmlEncode and JsEncode before embedding it. The result leaves only through
 * the view's HTMLCode setter.
 */
using System.Linq;
using System.Text;
using EventCalendar.Business.Events;
using System.Collections;

namespace EventCalendar.Presenter
{
    public class EventCalendarPresenter
    {
        /// <summary>
        /// Supplies the selected year and receives the finished markup. It is assigned once in the
        /// constructor.
        /// </summary>
        private IEventCalendarView _view;

        public EventCalendarPresenter(IEventCalendarView view)
        {
            _view = view;
        }

        /// <summary>
        /// Rebuilds the whole table on every call; nothing is cached between calls.
        /// </summary>
        public void UpdateView()
        {
            Calendar cal = new Calendar();
            cal.Year = _view.SelectedYear;
            _view.HTMLCode = GenerateHTMLCodeForaCalendar(cal);
        }

        private string GenerateHTMLCodeForaCalendar(Calendar cal)
        {
            StringBuilder htmlCode = new StringBuilder();
            htmlCode.Append("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" class=\"tableEvents\">");
            // Advances once per event cell, so row i covers months 4i+1 to 4i+4. For example, row
            // 1 holds months 5 to 8, matching header indices 4 to 7.
            byte monthCount = 1;
            // Index k holds month k+1's name, followed by an empty cell that lines up with the
            // spacer cell after each event column.
            ArrayList months = new ArrayList();
            for (int monthId=0; monthId < 12; monthId++)
                {
                    Month month = cal.Months.Find(m => m.MonthID == monthId + 1);
                    months.Add( "<th>" + month.MonthName + "</th><td></td>");
                }

            // Each pass emits a header row for four months, then the matching row of event cells.
            for (int i = 0; i < 3; i++)
            {
                if (i == 0)
                {
                    htmlCode.Append("<tr class=\"head\">");
                    htmlCode.Append(months[0]);
                    htmlCode.Append(months[1]);
                    htmlCode.Append(months[2]);
                    htmlCode.Append(months[3]);
                    htmlCode.Append("</tr>");
                }
                else if (i == 1)
                {
                    htmlCode.Append("<tr class=\"head\">");
                    htmlCode.Append(months[4]);
                    htmlCode.Append(months[5]);
                    htmlCode.Append(months[6]);
                    htmlCode.Append(months[7]);
                    htmlCode.Append("</tr>");
                }
                else
                {
                    htmlCode.Append("<tr class=\"head\">");
                    htmlCode.Append(months[8]);
                    htmlCode.Append(months[9]);
                    htmlCode.Append(months[10]);
                    htmlCode.Append(months[11]);
                    htmlCode.Append("</tr>");
                }

                htmlCode.Append("<tr>");
                for (int j = 0; j < 4; j++)
                {
                    htmlCode.Append("<td class=\"eventCont\"><div class=\"scroll-pane\"><div>");
                    Month month = cal.Months.Find(m => m.MonthID == monthCount);
                    htmlCode.Append(EventsInaMonth(month));
                    // This spacer cell mirrors the empty td that follows each header.
                    htmlCode.Append("</div></div></td><td>&nbsp;</td>");
                    monthCount++;
                }
                htmlCode.Append("</tr>");
            }
            htmlCode.Append("</table>");
            return htmlCode.ToString();
        }

        private string EventsInaMonth(Month month)
        {
            StringBuilder eventHTML = new StringBuilder();
            eventHTML.Append("<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
            foreach (Event thisEvent in month.Events)
            {
                eventHTML.Append("<tr>");
                eventHTML.Append("<td><strong>");
                eventHTML.Append("<a href=\"#");
                // An event with a non-empty description opens a popup keyed by its date; otherwise
                // the popup receives only the month and year. The date is JS-escaped first because
                // it sits inside a single-quoted script string. It is then HTML-encoded because
                // that script lives in an attribute, which the browser entity-decodes before
                // running it.
                if (thisEvent.Description != "")
                    eventHTML.Append("\" onclick=\"popup('event=" + HtmlEncode(JsEncode(thisEvent.Date)) + "&month=" + month.MonthID + "&year=" + month.Year + "')\"> ");
                else
                    eventHTML.Append("\" onclick=\"popup('month=" + month.MonthID + "&year=" + month.Year + "')\"> ");

                eventHTML.Append(HtmlEncode(thisEvent.Date));
                eventHTML.Append("</a>");

                eventHTML.Append("</strong>");
                eventHTML.Append("<p>");

                eventHTML.Append(HtmlEncode(thisEvent.Description));
                eventHTML.Append("</p></td></tr>");
            }
            eventHTML.Append("</table>");
            return eventHTML.ToString();
        }

        /// <summary>
        /// Replaces &amp; first so the entities added by later replacements are not re-encoded;
        /// "&lt;" becomes "&amp;lt;", not "&amp;amp;lt;". Null or empty input is returned
        /// unchanged.
        /// </summary>
        private static string HtmlEncode(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")
                .Replace("\"", "&quot;").Replace("'", "&#39;");
        }

        private static string JsEncode(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\' || c == '\'' || c == '"')
                    sb.Append('\\').Append(c);
                else if (c < ' ' || c == '<' || c == '>' || c == '&')
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }

}

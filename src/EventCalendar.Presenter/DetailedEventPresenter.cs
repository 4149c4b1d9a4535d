/*
 * Builds a single-quoted, JSON-like object describing one calendar event for a detail view.
 * UpdateView loads the calendar for the view's selected year and looks for the month matching the
 * view's month ID, then for that month's event matching the view's date. It writes the encoded
 * fields to JSONstring, or null when either lookup fails.
 */
using System;
using System.Collections.Generic;
using System.Text;
using EventCalendar.Business.Events;

namespace EventCalendar.Presenter
{
    public class DetailedEventPresenter
    {
        private IDetailedEventView _view;
        /// <summary>
        /// Replaced with the selected year's months on each UpdateView call.
        /// </summary>
        private List<Month> _months;

        public DetailedEventPresenter(IDetailedEventView view)
        {
            _view = view;
            _months = new List<Month>();
        }

        public void UpdateView()
        {
            Calendar cal = new Calendar();
            cal.Year = _view.SelectedYear;
            _months = cal.Months;
            // month and selectedEvent are null when nothing matches the view's month ID and date;
            // the view then gets no object.
            Month month = _months.Find(m => m.MonthID == _view.monthid);
            Event selectedEvent = month == null ? null : month.Events.Find(e => e.Date == _view.date);
            if (selectedEvent == null)
            {
                _view.JSONstring = null;
                return;
            }
            // Values are quoted with single quotes, which JsEncode escapes. Convert.ToString turns
            // null into an empty string.
            string json = "{'title':'" + JsEncode(selectedEvent.Description)+"', 'date':'"+JsEncode(selectedEvent.Date)+"', 'details':'"+JsEncode(selectedEvent.Details)+"', 'link':'"+JsEncode(selectedEvent.Link)+"', 'image':'"+JsEncode(selectedEvent.Image)+"'}";
            _view.JSONstring = json;
        }

        private static string JsEncode(object value)
        {
            string text = Convert.ToString(value);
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

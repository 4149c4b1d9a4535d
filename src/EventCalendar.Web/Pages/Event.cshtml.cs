/*
 * Exposes the year, event and month query-string values through the view properties, runs
 * DetailedEventPresenter's UpdateView, then returns whatever JSONstring holds.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using EventCalendar.Presenter;

namespace EventCalendar.Web.Pages
{
    /// <summary>
    /// The event view: answers popup(query) with the object that DetailedEventPresenter writes,
    /// or 404 when no event matches.
    /// </summary>
    public class EventModel : PageModel, IDetailedEventView
    {
        public string SelectedYear
        {
            get { return Request.Query["year"]; }
        }

        public string date
        {
            get { return Request.Query["event"]; }
        }

        public int monthid
        {
            // Convert.ToInt32 throws FormatException when the month value is non-numeric, such as
            // "abc".
            get { return Convert.ToInt32(Request.Query["month"].ToString()); }
        }

        public string JSONstring { get; set; }

        public IActionResult OnGet()
        {
            new DetailedEventPresenter(this).UpdateView();
            // Only null means not found, so an empty JSONstring still returns 200 with empty
            // content.
            if (JSONstring == null)
                return NotFound();
            return Content(JSONstring, "text/plain");
        }
    }
}

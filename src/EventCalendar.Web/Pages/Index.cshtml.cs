/*
 * Razor page model that OnGet passes to a new EventCalendarPresenter before calling UpdateView.
 */
using System;
using Microsoft.AspNetCore.Mvc.RazorPages;
using EventCalendar.Presenter;

namespace EventCalendar.Web.Pages
{
    /// <summary>
    /// The calendar view: the query's year, else the current one.
    /// </summary>
    public class IndexModel : PageModel, IEventCalendarView
    {
        public string SelectedYear
        {
            get
            {
                string year = Request.Query["year"];
                // A missing or empty year, as in "/?year=", falls back to the current year; other
                // text passes through unchecked.
                return string.IsNullOrEmpty(year) ? DateTime.Now.Year.ToString() : year;
            }
        }

        public string HTMLCode { get; set; }

        public void OnGet()
        {
            new EventCalendarPresenter(this).UpdateView();
        }
    }
}

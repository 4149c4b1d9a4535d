/*
 * Lets the presenter read the chosen year and push generated HTML.
 */
namespace EventCalendar.Presenter
{
    public interface IEventCalendarView
    {
        string SelectedYear { get;}
        string HTMLCode { set;}
    }
}

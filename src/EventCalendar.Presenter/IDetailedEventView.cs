/*
 * Year, date and month inputs, plus a write-only JSON output.
 */
namespace EventCalendar.Presenter
{
    public interface IDetailedEventView
    {
        string SelectedYear { get; }
        string JSONstring { set; }
        string date { get; }
        int monthid { get;}
    }
}

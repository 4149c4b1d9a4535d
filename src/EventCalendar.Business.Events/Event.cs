namespace EventCalendar.Business.Events
{
    /// <summary>
    /// Plain holder for one calendar entry. Date is kept as text as read from the row. Month.Events
    /// fills all five fields from the event procedure's row.
    /// </summary>
    public class Event
    {
        private string date;
        private string description;
        private string link;
        private string details;
        private string image;
        public Event()
        { }
        public string Date
        {
            get { return date; }
            set { date = value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        public string Link
        {
            get { return link; }
            set { link = value; }
        }
        public string Details
        {
            get { return details; }
            set { details = value; }
        }
        public string Image
        {
            get { return image; }
            set { image = value; }
        }
    }
}

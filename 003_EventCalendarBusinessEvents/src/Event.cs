namespace EventCalendar.Business.Events
{
    /// <summary>
    /// Plain holder for one calendar entry. Date is kept as text as read from the row. Month.Events
    /// fills only Date, Description and Link, so Details and Image stay null there.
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

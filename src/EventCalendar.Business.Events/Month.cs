/*
 * Loads the events for one month of one year in two database calls. A parameterized query first
 * turns the Year text into a numeric year id, then the event stored procedure named in app
 * settings runs with that id and MonthID, and each returned row becomes an Event. Year and MonthID
 * must be set before Events is read, and Calendar.Months sets both on each Month it builds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;

using EventCalendar.DataAccessLayer;

namespace EventCalendar.Business.Events
{
    public class Month
    {
        private byte monthID;
        private string monthName;
        private string year;

        public Month()
        { }

        public Month(byte monthID)
        {
            MonthID = monthID;
        }

        public byte MonthID
        {
            get { return monthID; }
            set { monthID = value; }
        }
        public string MonthName
        {
            get { return monthName; }
            set { monthName = value; }
        }
        public string Year
        {
            get { return year; }
            set { year = value; }
        }
        /// <summary>
        /// Nothing is cached, so every read of Events repeats both database calls.
        /// </summary>
        public List<Event> Events
        {
            get
            {
                // get the selected year ID, based on the passed-in year 
                DatabaseGateway gw = new DatabaseGateway();
                
                System.Collections.Hashtable queryParams = new System.Collections.Hashtable();
                queryParams.Add("@Year", Year);

                DataTable resultsTable = gw.ExecuteQuery("SELECT YearId FROM YEAR WHERE Year = @Year", queryParams);
                // Only the first row is used; if no YEAR row matches, Rows[0] throws, and
                // Convert.ToInt16 throws OverflowException for an id above 32767 before the value
                // widens to int.
                int yearId =  Convert.ToInt16(resultsTable.Rows[0][0]);
                
                // get a list of events for the selected year and month
                string spName = ConfigurationManager.AppSettings["DataAccessLayer.spEventQuery"];
                
                gw = new DatabaseGateway();
                
                queryParams = new System.Collections.Hashtable();
                queryParams.Add("@yearId", yearId);
                queryParams.Add("@monthId", this.MonthID);
                                
                // The procedure is expected to return Date, Description, Link, Details and Image
                // columns; a missing column throws when the row is read.
                DataTable monthEvents = gw.ExecuteStoredProcedure(spName, queryParams);
                List<Event> eventList = new List<Event>();

                // One Event per row in the order the procedure returns them; no rows gives an
                // empty list, not null.
                for (int i = 0; i < monthEvents.Rows.Count; i++)
                {
                    Event thisEvent = new Event();

                    // Convert.ToString turns a DBNull column into an empty string, so null fields
                    // come back as "" rather than throwing.
                    thisEvent.Date = Convert.ToString(monthEvents.Rows[i]["Date"]);
                    thisEvent.Description = Convert.ToString(monthEvents.Rows[i]["Description"]);
                    thisEvent.Link = Convert.ToString(monthEvents.Rows[i]["Link"]);
                    thisEvent.Details = Convert.ToString(monthEvents.Rows[i]["Details"]);
                    thisEvent.Image = Convert.ToString(monthEvents.Rows[i]["Image"]);
                    
                    eventList.Add(thisEvent);
                }

                return eventList;
            }

        }

    }
}

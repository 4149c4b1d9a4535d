/*
 * Lists the months for a year by running the month stored procedure named in app settings and
 * turning each returned row into a Month stamped with this calendar's Year. Each Month can then
 * load its own events, so Year must be set before Months is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;

using EventCalendar.DataAccessLayer;

namespace EventCalendar.Business.Events
{
    public class Calendar
    {
        private string year;

        public Calendar()
        { }
        
        public string Year
        {
            get { return year; }
            set { year = value; }
        }
        
        public List<Month> Months
        {
            get
            {
                // The procedure name is read from AppSettings on every get, so each access to
                // Months queries the database again and returns a new list.
                string spName = ConfigurationManager.AppSettings["DataAccessLayer.spMonthQuery"];
                
                DatabaseGateway gw = new DatabaseGateway();
                DataTable resultsTable = gw.ExecuteStoredProcedure(spName);

                List<Month> monthList = new List<Month>();
                for (int i = 0; i < resultsTable.Rows.Count;i++ )
                {
                    Month thisMonth = new Month();
                    thisMonth.MonthID = Convert.ToByte(resultsTable.Rows[i]["MonthId"]);
                    thisMonth.MonthName = Convert.ToString(resultsTable.Rows[i]["Month"]);
                    // Month.Events looks up its year id from this text, so a Year left unset here
                    // reaches that lookup unset.
                    thisMonth.Year = this.Year;

                    monthList.Add(thisMonth);
                }

                return monthList;
            }

        }
    }
}

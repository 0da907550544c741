/*
 * Keeps per-trip log entries in memory and orders them by date, with no database access. Log
 * collects LogEntry objects in an untyped ArrayList, and Sort uses LogComparer to put them in
 * ascending date order.
 */
using System;
using System.Collections;
using System.Data.Common;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.Model;

namespace BELNETEC.LORVORIX.DataAccess
{
    public class LogComparer : IComparer
    {
        public int Compare(Object x, Object y)
        {
            // Both arguments must be LogEntry objects; any other type throws InvalidCastException.
            LogEntry log1 = (LogEntry)x;
            LogEntry log2 = (LogEntry)y;

            return log1.logEntryDate.CompareTo(log2.logEntryDate);
        }
    }

    public class LogEntry
    {
        public DateTime logEntryDate;
        public int tripNumber;
        public double latitude;
        public double longitude;
        public string username;
        public string description;

        public LogEntry(DateTime date, int trip, string description)
        {
            this.logEntryDate = date;
            this.tripNumber = trip;
            this.latitude = 0;
            this.longitude = 0;
            this.username = "";
            this.description = description;
        }
    }

    public class Log
    {
        public ArrayList logEntries;
        public int tripNumber;
    
        public Log()
        {
            logEntries = new ArrayList();
            // -1 until a trip number is assigned.
            tripNumber = -1;
        }

        public void Sort()
        {
            // Sorts in place, earliest first. ArrayList.Sort is not stable, so entries with equal
            // dates may swap places.
            logEntries.Sort(new LogComparer());
        }
    }


}

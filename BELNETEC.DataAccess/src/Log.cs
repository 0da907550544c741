/*
 * Holds trip log records, each with a timestamp, trip number, coordinates, username and
 * description, and a Log that gathers them in an ArrayList and orders them by timestamp through
 * LogComparer.
 */
using System;
using System.Collections;

namespace BELNETEC.DataAccess
{
	public class LogComparer : IComparer    
	{
		public int Compare(Object x, Object y)
		{
			// Items that are not LogEntry throw InvalidCastException, and a null item throws
			// NullReferenceException when its date is read.
			LogEntry entry1 = (LogEntry)x;
			LogEntry entry2 = (LogEntry)y;

			return entry1.logEntryDate.CompareTo(entry2.logEntryDate);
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

		/// <summary>
		/// Coordinates start at zero and the username starts empty.
		/// </summary>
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
			tripNumber = -1;
		}

		public void Sort()
		{
			logEntries.Sort(new LogComparer());
		}
	}
}

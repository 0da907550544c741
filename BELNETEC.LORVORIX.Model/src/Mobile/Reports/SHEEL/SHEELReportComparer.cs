using System;
using System.Collections;

namespace BELNETEC.Mobile.Reports.SHEEL
{
	/// <summary>
	/// Summary description for SHEELReportComparer.
	/// </summary>
	public class SHEELReportComparer : IComparer
	{
		/// <summary>
		/// IComparer
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public int Compare(Object x, Object y)
		{
			// Orders reports by date, oldest first; DateTime.MinValue defaults sort before
			// everything else.
			SHEELReport r1 = (SHEELReport)x;
			SHEELReport r2 = (SHEELReport)y;
			return r1.date.CompareTo(r2.date);
		}

	}
}

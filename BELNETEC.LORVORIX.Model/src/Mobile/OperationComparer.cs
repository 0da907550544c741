/*
 * Orders stock operations by date, earliest first; both arguments must be StockOperation_OLD or
 * the casts throw InvalidCastException.
 */
using System;
using System.Collections;


namespace BELNETEC.Mobile
{
	public class OperationComparer : IComparer
	{
        public int Compare(Object x, Object y)
        {
            StockOperation_OLD a = (StockOperation_OLD)x;
            StockOperation_OLD b = (StockOperation_OLD)y;
            return a.date.CompareTo(b.date);
        }
	}
}

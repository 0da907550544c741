/*
 * Signals a failed string-to-day-of-week conversion, keeping the underlying error as the inner
 * exception.
 */
using System;

namespace BELNETEC.LORVORIX.Model.GIS
{
    public class ConvertStringToDayOfWeekException : ApplicationException
    {
        public ConvertStringToDayOfWeekException(Exception innerException) : base(Resources.ConvertStringToDayOfWeekException, innerException) { }
    }
}

/*
 * Exception carrying the OperationReportedWithoutFinishedException resource text as its message,
 * with no other data.
 */
using System;

namespace BELNETEC.LORVORIX.Model.Events
{
    public class OperationReportedWithoutFinishedException : ApplicationException
    {
        public OperationReportedWithoutFinishedException() : base(Resources.OperationReportedWithoutFinishedException) { }
    }
}

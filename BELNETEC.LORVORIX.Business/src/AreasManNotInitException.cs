/*
 * Fixed-message exception that AreasManager throws when used before Initialize succeeds.
 */
using System;

namespace BELNETEC.LORVORIX.Business
{
    public class AreasManNotInitException : ApplicationException
    {
        public AreasManNotInitException() : base ("Areas Manager not initialized.")
        {
        }
    }
}

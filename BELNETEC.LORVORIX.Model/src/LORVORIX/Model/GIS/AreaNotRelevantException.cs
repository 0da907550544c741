using System;

namespace BELNETEC.LORVORIX.Model.GIS
{
    /// <summary>
    /// Represents the exception thrown when a given area is not relevant.
    /// </summary>
    public class AreaNotRelevantException : ApplicationException
    {
        /// <summary>
        /// The message text comes from the GIS resources, so it follows the resource culture.
        /// </summary>
        public AreaNotRelevantException() : base(Resources.AreaNotRelevantException) { }
    }
}

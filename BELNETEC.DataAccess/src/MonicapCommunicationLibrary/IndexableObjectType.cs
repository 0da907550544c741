using System;

namespace MonicapCommunicationLibrary
{
    /// <summary>
    /// Type of parameter for the Indexable
    /// </summary>
    internal enum IndexableObjectType
    {
        /// <summary>
        /// Index is an Integer
        /// </summary>
        Int,

        /// <summary>
        /// Index is an outgoing message
        /// </summary>
        MonicapOutMessage
    }
}

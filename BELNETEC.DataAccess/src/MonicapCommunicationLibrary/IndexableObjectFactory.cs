/*
 * Builds an object from a type tag and argument array: an int unboxed from the first argument, or
 * a MonicapOutMessage given all arguments; other tags yield null.
 */
#region

using System;

#endregion

namespace MonicapCommunicationLibrary
{
    internal class IndexableObjectFactory
    {
        public static Object CreateIndexableObject(IndexableObjectType type, Object[] arguments)
        {
            switch (type)
            {
                case IndexableObjectType.Int:
                {
                    // Throws if arguments is empty or its first element is not a boxed int.
                    return (int)arguments[0];
                }
                case IndexableObjectType.MonicapOutMessage:
                {
                    return new MonicapOutMessage(arguments);
                }
                default:
                {
                    return null;
                }
            }
        }
    }
}

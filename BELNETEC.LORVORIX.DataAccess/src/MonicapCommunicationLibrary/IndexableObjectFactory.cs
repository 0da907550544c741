/*
 * Builds an object by kind: either the first argument unboxed as an int, or a MonicapOutMessage
 * built from all the arguments.
 */
namespace MonicapCommunicationLibrary
{
    internal class IndexableObjectFactory
    {
        public static object CreateIndexableObject(IndexableObjectType type, object[] arguments)
        {
            switch (type)
            {
                case IndexableObjectType.Int:
                    return (int)arguments[0];
                case IndexableObjectType.MonicapOutMessage:
                    return new MonicapOutMessage(arguments);
            }

            // Any other enum value yields null.
            return null;
        }
    }
}

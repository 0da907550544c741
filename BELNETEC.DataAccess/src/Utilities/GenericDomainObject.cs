using System.Reflection;

namespace BELNETEC.Utilities
{
    /// <summary>
    /// Written from its caller, AbstractMapper.ShallowCopy, for objects that are no IGenericDomainObject.
    /// </summary>
    public static class GenericDomainObject
    {
        /// <summary>
        /// Shallow copy of every public property that the destination can write and that exists, with the same name, in the source.
        /// </summary>
        public static void CopyProperties(object source, object destination)
        {
            foreach (PropertyInfo dest in destination.GetType().GetProperties())
            {
                PropertyInfo src = source.GetType().GetProperty(dest.Name);
                if (src != null && src.CanRead && dest.CanWrite && dest.GetIndexParameters().Length == 0
                    && dest.PropertyType.IsAssignableFrom(src.PropertyType))
                    dest.SetValue(destination, src.GetValue(source, null), null);
            }
        }
    }
}

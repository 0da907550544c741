using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// This class gets all Classes that come from inside the assembly through reflection
    /// and creates the overrides needed for the XMLSerializer to work.
    /// 
    /// This class also returns all the types (classes, that is) that are on the protocol.model
    /// </summary>
    public static class PrepareProtocolModelToXMLSerialization
    {
        public static XmlAttributeOverrides GetOAttFromProtocolTypesToXmlSerializer()
        {
            XmlAttributeOverrides attr = new XmlAttributeOverrides();
            foreach (Type type in GetAllProtocolModelTypes())
            {
                foreach (PropertyInfo prop in type.GetProperties())
                {
                    // Each public property gets an override with XmlIgnore set to false, and it
                    // replaces that property's own attributes, so [XmlIgnore] properties on these
                    // types get serialized.
                    System.Xml.Serialization.XmlAttributes atrs = new XmlAttributes();
                    atrs.XmlIgnore = false;
                    attr.Add(type, prop.Name, atrs);
                }
            }
            return attr;
        }

        /// <summary>
        /// Returns all typeof() from all classes on this protocol.model assembly.
        /// </summary>
        /// <returns></returns>
        public static Type[] GetAllProtocolModelTypes()
        {
            // Only types whose direct base is DomainObject are picked up; deeper subclasses, such
            // as reports built on Report, are skipped.
            Type[] protocolModelTypes = Assembly.GetExecutingAssembly().GetTypes();
            List<Type> types = new List<Type>();
            foreach (Type protocolModelType in protocolModelTypes)
            {
                if ((protocolModelType.Namespace == "BELNETEC.LORVORIX.Protocol.Model")
                    && (protocolModelType.BaseType == typeof(Base.DomainObject)))
                {
                    types.Add(protocolModelType);
                }
            }
            // The base type is added by hand because it does not match the BaseType test above.
            types.Add(typeof(Base.DomainObject));
            return types.ToArray();
        }
    }
}

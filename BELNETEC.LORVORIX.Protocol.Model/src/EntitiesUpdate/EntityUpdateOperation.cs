/*
 * Describes one change to send for an entity: the kind of modification, the entity itself, and its
 * concrete type. EntityType is excluded from XML, so the XML form carries the type as its
 * full-name string instead. The constructor rejects a null entity and a plain DomainObject, and
 * the parameterless constructor lets serializers build an empty instance.
 */
using System;
using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Protocol.Model.EntitiesUpdate
{
    [Serializable()]
    public class EntityUpdateOperation
    {
        public ModificationType ModificationType { get; set; }

        [XmlIgnore]
        public Type EntityType { get; set; }

        public string EntityTypeAsString
        {
            get { return EntityType.FullName; }
            // During XML deserialization, Type.GetType turns the stored full name back into
            // EntityType.
            set { EntityType = Type.GetType(value); }
        }

        public DomainObject Entity { get; set; }

        public EntityUpdateOperation()
        {
        }

        public EntityUpdateOperation(ModificationType modificationType, DomainObject entity)
        {
            if (entity == null)
            {
                throw new System.ArgumentNullException("entity");
            }
            if (entity.GetType() == typeof(DomainObject))
            {
                throw new System.ArgumentException("entity param must be from a specific domain object type (not from generic DomainObject Type).", "entity");
            }
            ModificationType = modificationType;
            EntityType = entity.GetType();
            Entity = entity;
        }
    }
}

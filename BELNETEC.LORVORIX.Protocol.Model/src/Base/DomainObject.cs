/*
 * Supplies the runtime side of DomainObject: it raises PropertyChanged through EventsUtils,
 * exposes the int ID through the untyped IDomainObject.ID, and holds the two backup snapshots used
 * by the BeginEdit/EndEdit/CancelEdit and CommitEdit/RollBackEdit methods. Change-tracking state
 * is created lazily, so it also exists after binary deserialization. Static helpers convert any
 * serializable graph to and from bytes, strip PropertyChanged subscribers from an object graph
 * found by reflection, and compare two domain objects by ID.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Utilities;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    public partial class DomainObject: ICloneable, IEditableObject, IDomainObjectIntID, INotifyPropertyChanged,
        IGenericDomainObject, IUnsubscribePropertyChangedEvent
    {
        /// <summary>
        /// The field: target puts NonSerialized on the compiler-generated delegate field, so
        /// subscribers are not pulled into binary serialization with the object.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected so derived types can raise the event; the delegate and its (sender, args) pair
        /// go to EventsUtils.RaiseEventOnUIThread as one object array.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            EventsUtils.RaiseEventOnUIThread(PropertyChanged, new object[] { this, new PropertyChangedEventArgs(propertyName) });
        }

        #region IUnsubscribePropertyChangedEvent Members

        /// <summary>
        /// Unsubscribe all Property Changed Event Handlers. This can be used in cleanup by the 'users' of this class to avoid memory leaks ('black-holes').
        /// </summary>
        public void UnsubscribeAllPropertyChangedEventsHandlers()
        {
            // The event field is null when nothing is subscribed, and calling GetInvocationList on
            // null would throw.
            if (this.PropertyChanged != null)
            {
                // GetInvocationList returns an array, so removing handlers inside the loop does
                // not disturb the enumeration.
                foreach (var item in this.PropertyChanged.GetInvocationList())
                {
                    this.PropertyChanged -= item as PropertyChangedEventHandler;
                }
            }
        }

        #endregion

        #region IDomainObjectIntID Members

        /// <summary>
        /// Always typeof(int), matching the int ID property declared in the editing part of the
        /// class.
        /// </summary>
        public Type IDType
        {
            get { return typeof(int); }
        }

        /// <summary>
        /// Explicit implementation that maps the untyped ID onto the int ID; the setter's unboxing
        /// cast needs a boxed int, so a boxed long such as 5L throws InvalidCastException.
        /// </summary>
        object IDomainObject.ID
        {
            get { return this.ID; }
            set { this.ID = (int)value; }
        }

        #endregion

        #region IEditableObject Members
        //Code to support edition using the Begin/EndEdit/CancelEdit pattern

        bool inEdit = false;
        /// <summary>
        /// Snapshot cloned by BeginEdit when no edit is open; CancelEdit copies it back and EndEdit
        /// drops it.
        /// </summary>
        DomainObject backup;

        /// <summary>
        /// Outer level: BeginEdit takes this second snapshot only when no transaction is open, and
        /// EndEdit never closes it, so it spans several edit cycles until CommitEdit or
        /// RollBackEdit.
        /// </summary>
        bool inTransaction = false;
        DomainObject backupTrans;

        #endregion

        #region IGenericDomainObject Members

        /// <summary>
        /// NonSerialized, and deserialization runs no field initializers, so after a round trip
        /// this is null until the getter below recreates it. MemberwiseClone snapshots share this
        /// same ObjectState instance.
        /// </summary>
        [NonSerialized]
        private ObjectState state = new ObjectState();

        /// <summary>
        /// Browsable(false) hides the property from designers and property grids.
        /// </summary>
        [Browsable(false)]
        public ObjectState DomainObjectState
        {
            get
            {
                // A recreated state starts with Added true and Updated and Deleted false.
                if (state == null)
                {
                    state = new ObjectState();
                }
                return state;
            }
        }

        /// <summary>
        /// The as cast yields null for an implementation that is not a DomainObject, so the typed
        /// CopyFrom throws ArgumentNullException. A DomainObject of another runtime type throws
        /// InvalidDomainObjectType.
        /// </summary>
        public void CopyFrom(IGenericDomainObject obj)
        {
            CopyFrom(obj as DomainObject);
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Serialize a DomainObject into a stream of bytes.
        /// The objecto to serialize can me any
        /// </summary>
        /// <param name="objectToSerialize"></param>
        /// <returns>byte[]</returns>
        public static byte[] SerializeObject(object objectToSerialize)
        {
            if (objectToSerialize == null)
            {
                throw new System.ArgumentNullException();
            }

            // BinaryFormatter walks the whole object graph, and any reachable type that is not
            // marked Serializable raises a SerializationException.
            BinaryFormatter serializer = new BinaryFormatter();
            byte[] serializationResult;
            using (MemoryStream m = new MemoryStream())
            {
                serializer.Serialize(m, objectToSerialize);
                // ToArray copies only the bytes written, not the stream's spare buffer capacity.
                serializationResult = m.ToArray();
            }
            return serializationResult;
        }

        /// <summary>
        /// Inverse of SerializeObject; the caller must cast the returned graph to the expected
        /// type.
        /// </summary>
        public static object DeserializeObject(byte[] serializedData)
        {
            if (serializedData == null)
            {
                throw new System.ArgumentNullException();
            }

            BinaryFormatter serializer = new BinaryFormatter();

            object deserializationResult;
            // Passing false makes the stream read-only over the caller's array.
            using (MemoryStream m = new MemoryStream(serializedData, false))
            {
                deserializationResult = serializer.Deserialize(m);
            }
            return deserializationResult;
        }

        #endregion
        #region Unsubscribe PropertyChanged Event

        /// <summary>
        /// Starts the recursive sweep at depth 0.
        /// </summary>
        public static void UnsubscribePropertyChangedEventHandlers(object obj)
        {
            UnsubscribePropertyChangedEventHandlers(obj, 0);
        }

        /// <summary>
        /// This code is to be used in cleanup by the users of this class to avoid memory leaks ('black-holes').
        /// </summary>
        /// <param name="obj">Object to unsubscribe PropertyChanged event</param>
        /// <param name="level">search recusion level</param>
        public static void UnsubscribePropertyChangedEventHandlers(object obj, int level)
        {
            // Levels 0 to 6 are processed and anything deeper is ignored. This also ends reference
            // cycles such as A.B.A, which the self-reference check below does not catch.
            if (level > 6)
                return;

            if (obj == null)
                return;

            //unsubscribe this object events
            EventInfo eventInfo = obj.GetType().GetEvent("PropertyChanged");
            // Returns an empty array when no backing field or list entry is found, so the loop
            // below does nothing for objects without the event.
            Delegate[] delegates = GetEventSubscribers(obj, "PropertyChanged");

            foreach (Delegate item in delegates)
            {
                // Removes each handler through the event's own remove accessor.
                eventInfo.RemoveEventHandler(obj, item);
            }

            //searching on each object property to unsubscribe property change events
            foreach (var property in obj.GetType().GetProperties())
            {
                // Primitive-typed properties are skipped, and so are indexers, because GetValue
                // with a null index list cannot read them.
                if (!property.PropertyType.IsPrimitive && property.GetIndexParameters().Length == 0)
                {
                    // Reading every property runs its getter. DomainObjectState, for example,
                    // creates a state object if none exists.
                    var childObj = property.GetValue(obj, null);
                    // The This property returns the object itself, and this identity check keeps
                    // the sweep from re-entering the same object.
                    if (childObj != null && childObj != obj)
                    {
                        // For a collection, only its elements are visited at the next level;
                        // handlers on the collection object itself are not removed here.
                        if (childObj is IEnumerable)
                        {
                            foreach (var childObjInCollection in (childObj as IEnumerable))
                            {
                                UnsubscribePropertyChangedEventHandlers(childObjInCollection, level + 1);
                            }
                        }
                        else
                        {
                            UnsubscribePropertyChangedEventHandlers(childObj, level + 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the delegate behind an event. A field-like event is stored in a private field with
        /// the event's name. An event stored in an EventHandlerList is found by walking that list's
        /// private linked entries. The first non-empty invocation list found is returned.
        /// </summary>
        public static Delegate[] GetEventSubscribers(object target, string eventName)
        {
            Type t = target.GetType();
            EventInfo eventInfo = t.GetEvent(eventName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);

            do
            {
                // GetFields without DeclaredOnly still omits private fields of base types, so each
                // level of the hierarchy is searched through the BaseType step below.
                foreach (var fieldInfo in t.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static))
                {
                    if (fieldInfo.Name == eventName)
                    {
                        Delegate d = fieldInfo.GetValue(target) as Delegate;
                        if (d != null)
                        {
                            return d.GetInvocationList();
                        }
                    }
                    else if (fieldInfo.FieldType == typeof(EventHandlerList))
                    {
                        EventHandlerList eventHandlerList = fieldInfo.GetValue(target) as EventHandlerList;
                        if (eventHandlerList == null)
                            continue;
                        FieldInfo fieldInfoHeadDelegate = GetListField(eventHandlerList.GetType(), "head");
                        object eventHandlerListOwner = eventHandlerList;
                        while (fieldInfoHeadDelegate != null)
                        {
                            object eventHandlerListEntry = fieldInfoHeadDelegate.GetValue(eventHandlerListOwner);
                            if (eventHandlerListEntry == null)
                                break;

                            //lets see if the key for this item is the event we want to retrieve
                            FieldInfo fieldInfoKeyForEvent = GetListField(eventHandlerListEntry.GetType(), "handler");
                            if (fieldInfoKeyForEvent != null)
                            {
                                Delegate del = fieldInfoKeyForEvent.GetValue(eventHandlerListEntry) as Delegate;
                                // Entries are matched by delegate type rather than by key. The
                                // first entry whose handler type equals the event's type wins, and
                                // when the event does not exist every entry is skipped.
                                if (del == null || eventInfo == null || del.GetType() != eventInfo.EventHandlerType)
                                {
                                    // Moves to the next entry: the next field is read from the
                                    // current entry on the following pass.
                                    fieldInfoHeadDelegate = GetListField(eventHandlerListEntry.GetType(), "next");
                                    eventHandlerListOwner = eventHandlerListEntry;
                                }
                                else
                                {
                                    return del.GetInvocationList();
                                }
                            }
                        }

                    }
                }

                // Moves up one level, so private fields declared on base classes are searched too.
                t = t.BaseType;

            } while (t != null);

            return new Delegate[] { };
        }

        // EventHandlerList's private fields are head, next and handler on .NET Framework, and
        // _head, _next and _handler under Mono.
        private static FieldInfo GetListField(Type t, string name)
        {
            // Returns null when neither spelling exists, which ends the walk of the list.
            return t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic) ??
                   t.GetField("_" + name, BindingFlags.Instance | BindingFlags.NonPublic);
        }

        // a better solution would been to have this method as a FindMatch in a ObjectList but not much possible to antecipate a priory requirements
        public static bool AreTheSameDomainObject(DomainObject obj1, DomainObject obj2)
        {
            // Two nulls count as the same object, and a single null never matches.
            if (obj1 == null && obj2 == null)
            {
                return true;
            }
            if (obj1 == null || obj2 == null)
            {
                return false;
            }
            // Only IDs are compared, not types. A ControlPoint and a MARStateType both with ID 3
            // match, and so do two unsaved objects that both still have ID 0.
            return obj1.ID == obj2.ID;
        }
        #endregion

    }
}

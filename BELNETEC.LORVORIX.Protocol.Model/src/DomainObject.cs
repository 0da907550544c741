using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using BELNETEC.Utilities;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable]
    public class DomainObject : ICloneable, IEditableObject, IDomainObjectIntID
    {
        #region Fields

        private Boolean inEdit = false;
        private Boolean inTransaction = false;
        private DomainObject backup = null;
        private DomainObject backupTrans = null;

        /// <summary>
        /// The state is not binary-serialized, so after deserialization it is null until
        /// DomainObjectState rebuilds it as a fresh Added state.
        /// </summary>
        [NonSerialized]
        private ObjectState state = new ObjectState();

        #endregion

        #region Properties

        /// <summary>
        /// ID property
        /// </summary>
        [XmlIgnore]
        public virtual int ID { get; set; }

        /// <summary>
        /// Returns a reference to the instance itself
        /// </summary>
        [XmlIgnore]
        public object This { get { return this; } }

        /// <summary>
        /// Returns the domain object in a string format
        /// </summary>
        [XmlIgnore]
        public string AsString { get { return ToString(); } }


        [Browsable(false)]
        public ObjectState DomainObjectState
        {
            get
            {
                // Needed because deserialization skips field initializers for the non-serialized
                // state field.
                if (state == null) { state = new ObjectState(); }
                return state;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Implementation of ICloneable interface.
        /// </summary>        
        public object Clone()
        {
            // Shallow copy: reference-typed fields, including the state object and any backups,
            // are shared with the clone.
            return MemberwiseClone();
        }

        #endregion

        #region IEditableObject

        /// <summary>
        /// Implementation of IEditableObject interface.
        /// </summary>
        public virtual void BeginEdit()
        {
            // An edit and a transaction each take their own snapshot on the first BeginEdit;
            // nested calls keep the earliest snapshot, so cancel or rollback restore the state
            // before the first call.
            if (!inEdit)
            {
                backup = (DomainObject)Clone();
                inEdit = true;
            }
            if (!inTransaction)
            {
                backupTrans = (DomainObject)Clone();
                inTransaction = true;
            }
        }
        /// <summary>
        /// Cancels the changes made in edit mode (not in transaction).
        /// </summary>
        public virtual void CancelEdit()
        {
            if (inEdit)
            {
                // Restores only public readable and writable properties; private fields with no
                // such property keep their edited values.
                CopyFrom(backup);
                inEdit = false;
                // Cancelling marks the object as not updated even if an earlier committed edit had
                // set Updated.
                DomainObjectState.Updated = false;
            }
        }

        /// <summary>
        /// Ends the edit mode and discards the edit backup.
        /// </summary>
        public virtual void EndEdit()
        {
            if (inEdit)
            {
                backup = null;
                inEdit = false;
                // EndEdit closes only the edit level; the transaction stays open until CommitEdit
                // or RollBackEdit.
                DomainObjectState.Updated = true;
            }
        }

        /// <summary>
        /// Copy the properties passed to this domain object. Will only do
        /// the copy if the properties are readable and writable.
        /// </summary>
        /// <param name="obj"></param>
        public virtual void CopyFrom(DomainObject obj)
        {
            if (obj == null) { throw new ArgumentNullException("obj"); }
            // Requires the exact same runtime type, so a base-type or derived-type source is
            // rejected.
            if (obj.GetType() != this.GetType()) { throw new InvalidDomainObjectType(); }

            // Includes ID, so copying also overwrites this object's ID with the source's.
            PropertyInfo[] properties = GetType().GetProperties();
            foreach (PropertyInfo p in properties)
            {
                if (p.CanRead && p.CanWrite)
                {
                    // Read-only properties such as Description, This and AsString are skipped by
                    // the CanWrite test.
                    p.SetValue(this, p.GetValue(obj, null), null);
                }
            }
        }

        /// <summary>
        /// Made the actual changes permanent.
        /// </summary>
        public void CommitEdit()
        {

            if (inTransaction)
            {
                backupTrans = null;
                inTransaction = false;
                DomainObjectState.Updated = true;
            }
        }

        /// <summary>
        /// Removes the actual changes.
        /// </summary>
        public void RollBackEdit()
        {
            if (inTransaction)
            {
                // Rolls back to the snapshot taken at the first BeginEdit of the transaction,
                // undoing any edits ended in between, but leaves an open edit level open.
                CopyFrom(backupTrans);
                inTransaction = false;
                DomainObjectState.Updated = false;
            }
        }

        #endregion

        #region I18N Methods

        /// <summary>
        /// Gets the value of a string property (with the given property name) associated with
        /// the CultureInfo used at the moment in the <see cref="Thread"/> object.
        /// The property will be a property with the two character ISO language code as the 
        /// suffix for this domain object. If any exception (such as <see cref="ArgumentNullException"/>, 
        /// <see cref="ArgumentException"/>) is generated, they are propagated.
        /// </summary>
        /// <exception cref="ArgumentNullException">If the property name is null or empty string</exception>
        /// <exception cref="ArgumentException">If the property with the given name and two character 
        /// ISO language suffix (for the current CultureInfo in the UI) cannot be found in this domain object</exception>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public string GetStringPropertyForCurrentUICulture(string propertyName)
        {
            return GetStringPropertyForCurrentUICulture(propertyName,"PT");
        }

        public string GetStringPropertyForCurrentUICulture(string propertyName, string defaultTwoLetterISOLanguageName)
        {
            // test if the property name is null
            if (string.IsNullOrEmpty(propertyName)) { throw new ArgumentNullException("propertyName"); }

            // test if that property exists
            PropertyInfo propertyInfo = GetType().GetProperty(propertyName);
            if (propertyInfo == null)
            {
                throw new ArgumentException(
                    string.Format("Couldn't find this property {0} in this class {1}", propertyName, GetType().ToString())
                );
            }

            // The culture of the calling thread decides the language, so the same object can
            // return different text on different threads.
            String uiTwoLetterISOLanguageName = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            // Upper-casing turns the code "pt" into "PT" to match suffixes such as Description_PT.
            uiTwoLetterISOLanguageName = uiTwoLetterISOLanguageName.ToUpper();
            String fullPropertyName = propertyName + "_" + uiTwoLetterISOLanguageName;

            PropertyInfo p = GetType().GetProperty(fullPropertyName);

            // A missing culture-specific property is not an error; it simply falls through to the
            // default language.
            if (p != null)
            {
                string text = (string)p.GetValue(this, null);

                // if the value is not empty or null, return this value
                if (!string.IsNullOrEmpty(text))
                {
                    return text;
                }
            }

            // or return the content associated with the default language
            uiTwoLetterISOLanguageName = defaultTwoLetterISOLanguageName.ToUpper();
            fullPropertyName = propertyName + "_" + uiTwoLetterISOLanguageName;

            p = GetType().GetProperty(fullPropertyName);

            // Only the default-language property must exist; its value is returned even when null
            // or empty.
            if (p == null) { throw new ArgumentException("Couldn't find property for default UI culture info"); }

            return (string)p.GetValue(this, null);

        }
        #endregion

        #region IDomainObject members

        public Type IDType { get { return typeof(int); } }

        object IDomainObject.ID
        {
            get { return ID; }
            // Throws InvalidCastException when the value is not a boxed int.
            set { ID = (int)value; }
        }

        /// <summary>
        /// Copy-method by using an interface
        /// </summary>
        /// <param name="obj"></param>
        public void CopyFrom(IGenericDomainObject obj)
        {
            // A source that is not a DomainObject becomes null here and raises
            // ArgumentNullException.
            CopyFrom(obj as DomainObject);
        }

        #endregion

        #region Static methods

        public static Boolean AreTheSameDomainObject(DomainObject obj1, DomainObject obj2)
        {
            if (obj1 == null && obj2 == null) { return true; }
            if (obj1 == null || obj2 == null) { return false; }
            // Matches by ID only, so two distinct unsaved objects that both have the default ID 0
            // count as the same.
            return obj1.ID == obj2.ID;
        }
        #endregion
    }

    /// <summary>
    /// Exception for invalid domain objects.
    /// </summary>
    public class InvalidDomainObjectType : ArgumentException
    {
        public InvalidDomainObjectType()
            : base("Argument obj type is different from this type.")
        {
        }
    }
}

namespace BELNETEC.Utilities
{
    #region Interfaces

    /// <summary>
    /// Interface for all the domain classes that can track their state and be copied
    /// </summary>
    public interface IGenericDomainObject
    {
        /// <summary>
        /// Gets the state of the domain object
        /// </summary>
        [Browsable(false)]
        ObjectState DomainObjectState { get; }

        /// <summary>
        /// Copy the properties of the given object to this one
        /// </summary>
        /// <param name="obj"></param>
        void CopyFrom(IGenericDomainObject obj);
    }

    /// <summary>
    /// Interface for all the domain classes that have an ID
    /// </summary>
    public interface IDomainObject : IGenericDomainObject
    {
        /// <summary>
        /// Gets the type of the ID property
        /// </summary>
        Type IDType { get; }

        /// <summary>
        /// Get or set the ID property
        /// </summary>
        object ID { get; set; }
    }

    /// <summary>
    /// Interface for all the dominio classes that have ID with type Int
    /// </summary>
    public interface IDomainObjectIntID : IDomainObject, IGenericDomainObject
    {
        /// <summary>
        /// Get or set the ID property
        /// </summary>
        new int ID { get; set; }
    }

    /// <summary>
    /// Interface for all the dominio classes that have ID with type Int64
    /// </summary>
    public interface IDomainObjectLongID : IDomainObject, IGenericDomainObject
    {
        /// <summary>
        /// Get or set the ID property
        /// </summary>
        new long ID { get; set; }
    }

    /// <summary>
    /// Interface for all the dominio classes that have ID with type Guid
    /// </summary>
    public interface IDomainObjectGuidID : IDomainObject, IGenericDomainObject
    {
        /// <summary>
        /// Get or set the ID property
        /// </summary>
        new Guid ID { get; set; }
    }

    #endregion
}

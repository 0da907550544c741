using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    [Serializable()]
    public partial class DomainObject : ICloneable, IEditableObject, IDomainObjectIntID, INotifyPropertyChanged, IGenericDomainObject
    {
        [XmlIgnore]
        public virtual int ID { get; set; }

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// When the 'current' object is a sub object from obj, CopyFrom should been overrided. 
        /// Example: current is StructureA (explanation for A) which is subclass of Structure, parameter obj is anothere instance of StructureA
        /// </summary>
        /// <param name="obj"></param>
        public virtual void CopyFrom(DomainObject obj)
        {
            if (obj == null)
            {
                throw new System.ArgumentNullException("obj");
            }
            if (obj.GetType() != this.GetType())
            {
                throw new InvalidDomainObjectType();
            }

            foreach (PropertyInfo pi in this.GetType().GetProperties())
            {
                if (pi.CanRead && pi.CanWrite)
                {
                    pi.SetValue(this, pi.GetValue(obj, null), null);
                }
            }
        }

        #region Standard edition code

        [NonSerialized]
        private bool backupUpdated;

        [NonSerialized]
        private bool backupTransUpdated;

        public virtual void BeginEdit()
        {
            if (!inEdit)
            {
                backup = (DomainObject)this.Clone();
                backupUpdated = this.DomainObjectState.Updated;
                inEdit = true;
            }
            if (!inTransaction)
            {
                backupTrans = (DomainObject)this.Clone();
                backupTransUpdated = this.DomainObjectState.Updated;
                inTransaction = true;
            }
        }

        public virtual void CancelEdit()
        {
            if (inEdit == true)
            {
                this.CopyFrom(backup);
                inEdit = false;
                this.DomainObjectState.Updated = backupUpdated;
            }
        }

        public virtual void EndEdit()
        {
            if (inEdit == true)
            {
                backup = null;
                inEdit = false;
                this.DomainObjectState.Updated = true;
            }
        }

        public void CommitEdit()
        {
            if (inTransaction == true)
            {
                backupTrans = null;
                inTransaction = false;
                this.DomainObjectState.Updated = true;
            }
        }

        public void RollBackEdit()
        {
            if (inTransaction == true)
            {
                this.CopyFrom(backupTrans);
                inTransaction = false;
                this.DomainObjectState.Updated = backupTransUpdated;
            }
        }

        public string GetStringPropertyForCurrentUICulture(string propertyName)
        {
            return this.GetStringPropertyForCurrentUICulture(propertyName, "PT");
        }

        /// <summary>
        /// Call propertyName (which should be a string) for this respective culture (taked from Thread.CurrentThread.CurrentUICulture). If propertyName is a string for culture with empty string then it calls propertyName for defaultTwoLetterISOLanguageName.
        /// </summary>
        /// <param name="propertyName">string property name (Ex.: Name, Description)</param>
        /// <param name="defaultTwoLetterISOLanguageName">language used when the current UI culture has no value</param>
        /// <returns></returns>
        public string GetStringPropertyForCurrentUICulture(string propertyName, string defaultTwoLetterISOLanguageName)
        {
            if (String.IsNullOrEmpty(propertyName))
            {
                throw new System.ArgumentNullException("propertyName");
            }
            System.Type t = this.GetType();

            if (t.GetProperty(propertyName) == null)
            {
                throw new System.ArgumentException(string.Format("Couldn't find this property {0} in this class {1}", propertyName, this.GetType().ToString()));
            }

            string cultureTwoLetter = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            cultureTwoLetter = cultureTwoLetter.ToUpper();
            string propertyNameForCurrentUICulture = propertyName + "_" + cultureTwoLetter;
            System.Reflection.PropertyInfo pi = t.GetProperty(propertyNameForCurrentUICulture);
            if (pi != null)
            {
                //got a property, lets check if it's null
                string value = (string)pi.GetValue(this, null);
                if (!String.IsNullOrEmpty(value))
                {
                    //ok, value isn't null, we can return it.
                    return value;
                }
            }

            //didn't find the property for the current culture or it was empty, lets see for the default culture
            cultureTwoLetter = defaultTwoLetterISOLanguageName.ToUpper();
            propertyNameForCurrentUICulture = propertyName + "_" + cultureTwoLetter;
            pi = t.GetProperty(propertyNameForCurrentUICulture);
            if (pi == null)
            {
                throw new ArgumentException("Couldn't find property for default UI culture info");
            }
            return (string)pi.GetValue(this, null);
        }

        #endregion

        #region Properties

        [XmlIgnore]
        public string AsString
        {
            get { return this.ToString(); }
        }

        [XmlIgnore]
        public object This
        {
            get { return this; }
        }

        #endregion

    }
}

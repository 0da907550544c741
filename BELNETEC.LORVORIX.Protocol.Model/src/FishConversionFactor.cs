/*
 * Holds a conversion factor for one species, preservation state and presentation type. The factor
 * is scoped either to a report destination entity group or to one entity, and the two Is*
 * properties classify that scope from which of the two references are set.
 */
using System;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable()]
    public class FishConversionFactor : DomainObject
    {
        #region Properties

        private ReportDestinationEntityGroup _reportDestinationEntityGroup;
        public ReportDestinationEntityGroup ReportDestinationEntityGroup
        {
            get { return _reportDestinationEntityGroup; }
            set { _reportDestinationEntityGroup = value; }
        }

        private ReportDestinationEntity _reportDestinationEntity;
        public ReportDestinationEntity ReportDestinationEntity
        {
            get { return _reportDestinationEntity; }
            set { _reportDestinationEntity = value; }
        }

        private FishPreservationState _fishPreservationState;
        public FishPreservationState FishPreservationState
        {
            get { return _fishPreservationState; }
            set { _fishPreservationState = value; }
        }

        private FAOSpecie _FAOSpecie;
        public FAOSpecie FAOSpecie
        {
            get { return _FAOSpecie; }
            set { _FAOSpecie = value; }
        }

        private FishPresentationType _fishPresentationType;
        public FishPresentationType FishPresentationType
        {
            get { return _fishPresentationType; }
            set { _fishPresentationType = value; }
        }

        /// <summary>
        /// No range is enforced; any double, including zero or a negative value, is stored as
        /// given.
        /// </summary>
        private double _conversionFactor;
        public double ConversionFactor
        {
            get { return _conversionFactor; }
            set { _conversionFactor = value; }
        }

        /// <summary>
        /// True when ReportDestinationEntityGroup is set and ReportDestinationEntity is not
        /// </summary>
        public bool IsForEntityGroup
        {
            // Only the case with the group set and the entity null counts as group scope. A factor
            // with both set, only the entity set, or neither set is not a group factor.
            get { return ReportDestinationEntityGroup != null && ReportDestinationEntity == null; }
        }
        /// <summary>
        /// True when the factor is not for an entity group
        /// </summary>
        public bool IsForIndividualEntity
        {
            // Plain negation, so this is also true when neither ReportDestinationEntityGroup nor
            // ReportDestinationEntity is set, not only when an entity is present.
            get { return !this.IsForEntityGroup; }
        }
        #endregion
    }
}

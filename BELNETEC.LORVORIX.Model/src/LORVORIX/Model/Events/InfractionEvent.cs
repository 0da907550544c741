/*
 * Models an infraction as an event that is always created active and at high priority, optionally
 * carrying a description and the area where it happened. The constructors chain to the
 * parameterless one, so state and priority are set before the description or area.
 */
using BELNETEC.LORVORIX.Model.GIS;

namespace BELNETEC.LORVORIX.Model.Events
{
    /// <summary>
    /// Generated when the TMU detects an infraction event
    /// </summary>
    public class InfractionEvent : Event
    {
        public InfractionEvent()
        {
            this.EventState = EventState.Active;
            this.Priority = EventPriority.High;
        }

        public InfractionEvent(string description) : this()
        {
            this.Description = description;
        }

        public InfractionEvent(string description, Area area) : this(description)
        {
            this.Area = area;
        }

        public override EventType EventType
        {
            get { return EventType.Infraction; }
        }

        public Area Area { get; set; }

        public override string DetailedParams
        {
            get
            {
                // With no area the result is an empty string, not null.
                if (Area != null)
                    return "Infracção na Área: " + Area.Name;

                return "";
            }
        }
    }
}

/*
 * Records one geographic event: the kind of boundary crossing, the numeric ID of the area or port
 * involved, and the position where it happened. ToString turns the kind and ID into a Portuguese
 * label for display.
 */
namespace BELNETEC.Geometry
{
    public class GeoEvent
    {
        /// <summary>
        /// Min and Max entry and exit come in pairs per area, while Port and Area events have their
        /// own entry and exit values.
        /// </summary>
        public enum GeoEventType
        {
            MinEntry,
            MaxEntry,
            MinExit,
            MaxExit,
            PortEntry,
            PortExit,
            AreaEntry,
            AreaExit
        }

        public GeoEventType type;
        /// <summary>
        /// For PortEntry and PortExit this holds the port's ID, since ToString labels it as a port.
        /// </summary>
        public int areaID;
        public double latitude;
        public double longitude;

        public GeoEvent(GeoEventType eventType, int areaID, double latitude, double longitude)
        {
            this.type = eventType;
            this.areaID = areaID;
            this.latitude = latitude;
            this.longitude = longitude;
        }

        public override string ToString()
        {
            switch (type)
	        {
                case GeoEventType.MinEntry:         return "Entrada (Min) na área " + areaID.ToString();
                case GeoEventType.MaxEntry:         return "Entrada (Max) na área " + areaID.ToString();
                case GeoEventType.MinExit:          return "Saída (Min) na área " + areaID.ToString();
                case GeoEventType.MaxExit:          return "Saída (Max) na área " + areaID.ToString();
                case GeoEventType.PortEntry:        return "Entrada no porto " + areaID.ToString();
                case GeoEventType.PortExit:         return "Saída do porto " + areaID.ToString();
                case GeoEventType.AreaEntry:        return "Entrada nada área " + areaID.ToString();
                case GeoEventType.AreaExit:         return "Saída da área " + areaID.ToString();
		        // Only reached when type holds an integer outside the declared enum values.
		        default: return "GeoEvent";
	        }
        }
    }
}

/*
 * Four picker controls that differ only in the type of area they list. Each constructor fills the
 * inherited AreasData with AreasManager.Instance.GetTopAreasList for its own AreaType. The list is
 * therefore read when each control is constructed.
 */
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model.GIS;

namespace BELNETEC.LORVORIX.UIControls
{
    /// <summary>
    /// The area pickers of RelevantAreaPickerControl, each listing one type of area of the
    /// entities database.
    /// </summary>
    public class AreaFishingZonePickerControl : AreaPickerGenericControl
    {
        public AreaFishingZonePickerControl()
        {
            // This runs in the constructor, so the area list is loaded every time the control is
            // created, including when the Windows Forms designer creates it.
            this.AreasData = AreasManager.Instance.GetTopAreasList(AreaType.FRO);
        }
    }

    public class AreaEffortZonePickerControl : AreaPickerGenericControl
    {
        public AreaEffortZonePickerControl()
        {
            this.AreasData = AreasManager.Instance.GetTopAreasList(AreaType.EffortZone);
        }
    }

    public class AreaEconomicZonePickerControl : AreaPickerGenericControl
    {
        public AreaEconomicZonePickerControl()
        {
            this.AreasData = AreasManager.Instance.GetTopAreasList(AreaType.EconomicZone);
        }
    }

    public class AreaStatisticalRectanglePickerControl : AreaPickerGenericControl
    {
        public AreaStatisticalRectanglePickerControl()
        {
            this.AreasData = AreasManager.Instance.GetTopAreasList(AreaType.StatisticalRectangle);
        }
    }
}

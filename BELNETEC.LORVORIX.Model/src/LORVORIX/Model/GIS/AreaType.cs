using System;

namespace BELNETEC.LORVORIX.Model.GIS
{
    /// <summary>
    /// Type of geo area.
    /// </summary>
    public enum AreaType
    {
        /// <summary>
        /// Unspecified.
        /// </summary>
        None,

        /// <summary>
        /// Generic type - used for Canadian type regulated areas.
        /// </summary>
        Other,
        
        /// <summary>
        /// Country area type.
        /// </summary>
        Country,

        /// <summary>
        /// Type for Fro Areas.
        /// </summary>
        FRO,
        
        /// <summary>
        /// Port area type.
        /// </summary>
        Port,

        /// <summary>
        /// EffortZone area type.
        /// </summary>
        EffortZone,

        /// <summary>
        /// Statistical rectangle area type.
        /// </summary>
        StatisticalRectangle,

        /// <summary>
        /// Economic Zone rectangle area type.
        /// </summary>
        EconomicZone,

        /// <summary>
        /// Fisheries and static gear fishing areas, which the navigation counts as relevant areas.
        /// </summary>
        Fisheries,
        StaticGearFishing,

        /// <summary>
        /// Every area type; used by checks that cover all kinds at once.
        /// </summary>
        All,
    }
}

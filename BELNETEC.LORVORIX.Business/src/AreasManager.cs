/*
 * Keeps one shared in-memory copy of every kind of geographic area, loaded once by Initialize
 * through the area data mappers. The kinds are economic zones, effort zones, FRO areas, ports,
 * countries, statistical rectangles and other areas. For each kind it holds a full list for lookup
 * by ID and a sorted list of the top nodes of each tree, both exposed read-only. FishingZones and
 * Countries are built from these lists during Initialize. Query methods check the init flag and
 * throw AreasManNotInitException until Initialize has run without failure. The validity checks
 * find a report destination entity's group and test whether each referenced area lists that group
 * in its ValidReportDestinationEntityGroups.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using BELNETEC.LORVORIX.DataAccess;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model.GIS;


namespace BELNETEC.LORVORIX.Business
{
    //  trans IN24360 => Correcção da ordenação de áreas para as CAPTURAS com LUGAR de DESEMBARQUE
    public class AreasManager
    {
        /// <summary>
        /// Created by Instance on first access; every caller shares this one object and its lists.
        /// </summary>
        private static AreasManager instance;
        /// <summary>
        /// Set at the start of Initialize rather than at the end, and reset to false if loading
        /// throws.
        /// </summary>
        private bool init = false;

        #region static private methods
        /// <summary>
        /// Orders two ports by Name with String.Compare, which compares using the current culture;
        /// a null name sorts before any other name.
        /// </summary>
        private static int ComparePorts(Port p1, Port p2)
        {
            return String.Compare(p1.Name, p2.Name);
        }

        #endregion static private methods


        #region init
        /// <summary>
        /// Top-node lists: each holds only the areas whose IsTopNode is true, is filled and then
        /// sorted by Initialize, and backs the matching read-only property.
        /// </summary>
        private List<AreaEconomicZone> economicZoneAreas = new List<AreaEconomicZone>();
        private List<AreaEffortZone> effortZoneAreas = new List<AreaEffortZone>();
        private List<AreaFRO> froAreas = new List<AreaFRO>();
        private List<AreaPort> portAreas = new List<AreaPort>();
        private List<AreaCountry> countryAreas = new List<AreaCountry>();
        private List<AreaStatisticalRectangle> statRectAreas = new List<AreaStatisticalRectangle>();
        private List<AreaOther> otherAreas = new List<AreaOther>();

        // Used when searching for a specific area.
        private List<AreaEconomicZone> allEconomicZoneAreas = new List<AreaEconomicZone>();
        private List<AreaEffortZone> allEffortZoneAreas = new List<AreaEffortZone>();
        private List<AreaFRO> allFROAreas = new List<AreaFRO>();
        private List<AreaPort> allPortAreas = new List<AreaPort>();
        private List<AreaCountry> allCountryAreas = new List<AreaCountry>();
        private List<AreaStatisticalRectangle> allStatRectAreas = new List<AreaStatisticalRectangle>();
        private List<AreaOther> allOtherAreas = new List<AreaOther>();

        /// <summary>
        /// Top FRO, effort zone, statistical rectangle and economic zone areas, appended once by
        /// Initialize in that order.
        /// </summary>
        private List<Area> fishingZones = new List<Area>();
        private List<Port> ports = new List<Port>();
        /// <summary>
        /// Country objects built from the top country areas during Initialize; GetCountry looks
        /// here before building a new one.
        /// </summary>
        private List<Country> countries = new List<Country>();
        #endregion init


        /// <summary>
        /// Protected, so callers reach the manager through Instance rather than creating separate
        /// managers.
        /// </summary>
        protected AreasManager()
        {
        }

        /// <summary>
        /// Creates the manager on first access; Initialize must still be called before the query
        /// methods work.
        /// </summary>
        public static AreasManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AreasManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Each property wraps the live list in a ReadOnlyCollection, so callers see later changes
        /// but can't add or remove items; the lists stay empty until Initialize fills them.
        /// </summary>
        public ReadOnlyCollection<AreaEconomicZone> EconomicZoneAreas
        {
            get
            {
                return economicZoneAreas.AsReadOnly();
            }
        }

        public ReadOnlyCollection<AreaEffortZone> EffortZoneAreas
        {
            get
            {
                return effortZoneAreas.AsReadOnly();
            }
        }

        public ReadOnlyCollection<AreaFRO> FROAreas
        {
            get
            {
                return froAreas.AsReadOnly();
            }
        }

        public ReadOnlyCollection<AreaCountry> CountryAreas
        {
            get
            {
                return countryAreas.AsReadOnly();
            }
        }

        public ReadOnlyCollection<AreaPort> PortAreas
        {
            get
            {
                return portAreas.AsReadOnly();
            }
        }

        public ReadOnlyCollection<AreaStatisticalRectangle> StatisticalRectangleAreas
        {
            get
            {
                return statRectAreas.AsReadOnly();
            }
        }

        public ReadOnlyCollection<AreaOther> OtherAreas
        {
            get
            {
                return otherAreas.AsReadOnly();
            }
        }

        public ReadOnlyCollection<Area> FishingZones
        {
            get
            {
                return fishingZones.AsReadOnly();
            }
        }



        public ReadOnlyCollection<Country> Countries
        {
            get
            {
                return countries.AsReadOnly();
            }
        }


        /// <summary>
        /// Loads every area kind, picks out the top nodes, sorts them and their children, then
        /// builds FishingZones and Countries; a call after a successful one returns at once and
        /// loads nothing twice.
        /// </summary>
        public void Initialize()
        {
            if (init)
            {
                return;
            }
            // Set before loading because GetTopAreasList returns an empty list while init is false
            // and GetCountry throws, so the calls further down would otherwise leave FishingZones
            // and Countries unfilled.
            init = true;

            try
            {

                AreaPointsMapper.Instance.LoadAll();
                AreaDelimitationMapper.Instance.LoadAll();

                // The full lists hold every area of the kind, top nodes and children alike, since
                // the loops below pick the top nodes out of them.
                allEconomicZoneAreas = AreaEconomicZoneMapper.Instance.LoadAllAreas();
                allEffortZoneAreas = AreaEffortZoneMapper.Instance.LoadAllAreas();
                allFROAreas = AreaFROMapper.Instance.LoadAllAreas();
                allPortAreas = AreaPortMapper.Instance.LoadAllAreas();
                allStatRectAreas = AreaStatisticalRectangleMapper.Instance.LoadAllAreas();
                allCountryAreas = AreaCountryMapper.Instance.LoadAllAreas();
                allOtherAreas = AreaOtherMapper.Instance.LoadAllAreas();

                // The same pattern repeats for each kind: top nodes are copied to the public list,
                // and any area that has children gets its Children list sorted by their default
                // ordering.
                foreach (AreaEconomicZone area in allEconomicZoneAreas)
                {
                    if (area.IsTopNode)
                    {
                        economicZoneAreas.Add(area);
                    }
                    if (!area.IsBottomNode)
                    {
                        area.Children.Sort();
                    }
                }

                foreach (AreaEffortZone area in allEffortZoneAreas)
                {
                    if (area.IsTopNode)
                    {
                        effortZoneAreas.Add(area);
                    }
                    if (!area.IsBottomNode)
                    {
                        area.Children.Sort();
                    }
                }

                foreach (AreaFRO area in allFROAreas)
                {
                    if (area.IsTopNode)
                    {
                        froAreas.Add(area);
                    }
                    if (!area.IsBottomNode)
                    {
                        area.Children.Sort();
                    }
                }

                foreach (AreaPort area in allPortAreas)
                {
                    if (area.IsTopNode)
                    {
                        portAreas.Add(area);
                    }
                    if (!area.IsBottomNode)
                    {
                        area.Children.Sort();
                    }
                }

                foreach (AreaStatisticalRectangle area in allStatRectAreas)
                {   
                    if (area.IsTopNode)
                    {
                        statRectAreas.Add(area);
                    }
                    if (!area.IsBottomNode)
                    {
                        area.Children.Sort();
                    }
                }

                foreach (AreaCountry area in allCountryAreas)
                {
                    if (area.IsTopNode)
                    {
                        countryAreas.Add(area);
                    }
                    if (!area.IsBottomNode)
                    {
                        area.Children.Sort();
                    }
                }

                foreach (AreaOther area in allOtherAreas)
                {
                    if (area.IsTopNode)
                    {
                        otherAreas.Add(area);
                    }
                    if (!area.IsBottomNode)
                    {
                        area.Children.Sort();
                    }
                }

                // Added before the sorts below, so inside FishingZones each kind keeps its loaded
                // order; Country, Port and Other areas are left out.
                fishingZones.AddRange(GetTopAreasList(AreaType.FRO));
                fishingZones.AddRange(GetTopAreasList(AreaType.EffortZone));
                fishingZones.AddRange(GetTopAreasList(AreaType.StatisticalRectangle));
                fishingZones.AddRange(GetTopAreasList(AreaType.EconomicZone));

                // Sorted by the area types' default ordering, which sets the order seen through
                // the public properties and by the country loop below.
                froAreas.Sort();
                economicZoneAreas.Sort();
                effortZoneAreas.Sort();
                statRectAreas.Sort();
                countryAreas.Sort();
                portAreas.Sort();
                otherAreas.Sort();

                // Walks the sorted top country areas; for an ID not yet in countries, GetCountry
                // builds a Country from the area, and IDs that yield null are skipped.
                foreach (Area area in countryAreas)
                {
                    Country c = GetCountry(area.ID);
                    if (c != null)
                    {
                        countries.Add(c);
                    }
                }

            }
            catch (Exception)
            {
                // Clears the flag so a later Initialize tries again, and rethrows the original
                // exception with its stack trace.
                init = false;
                throw;
            }
        }

        /// <summary>
        /// Searches the full list of the kind, children included, and returns the first area whose
        /// ID matches. It returns null when nothing matches or when the kind has no list, such as
        /// All. Each call goes through GetAllAreasList, which builds a new converted list, so a
        /// lookup costs one pass over every area of that kind. Example: GetArea(12, AreaType.Port)
        /// scans all port areas and returns the one whose ID is 12.
        /// </summary>
        public Area GetArea(int id, AreaType type)
        {
            if (!init)
            {
                throw new AreasManNotInitException();
            }
            IList areaList = GetAllAreasList(type);

            if (areaList != null)
            {
                foreach (Area area in areaList)
                {
                    if (area.ID == id)
                    {
                        return area;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Collects the areas the relevant area refers to, always in the order FRO, economic zone,
        /// effort zone, statistical rectangle. An ID that matches no area is skipped without error,
        /// unlike the validity checks, which throw. Example: FRO 3 present plus an effort zone ID
        /// that matches nothing gives a list holding only the FRO area.
        /// </summary>
        public List<Area> GetAreas(RelevantArea relevantArea)
        {
            if (!init)
            {
                throw new AreasManNotInitException();
            }
            if (relevantArea == null)
            {
                throw new ArgumentNullException("relevantArea");
            }

            List<Area> areaList = new List<Area>();

            if (relevantArea.HasFRO)
            {
               Area area = GetArea(relevantArea.FROID, AreaType.FRO);
                if (area != null)
                {
                    areaList.Add(area);
                }
            }

            // Begin IN23601 (Part III)
            if (relevantArea.HasEconomicalZone)
            {
                Area area = GetArea(relevantArea.EconomicalZoneID
                  , AreaType.EconomicZone);
                if (area != null)
                {
                    areaList.Add(area);
                }
            }
            // End IN23601 (Part III)

            if (relevantArea.HasEffortZone)
            {
                Area area = GetArea(relevantArea.EffortZoneID, AreaType.EffortZone);
                if (area != null)
                {
                    areaList.Add(area);
                }
            }
            if (relevantArea.HasStatisticalRectangle)
            {
                Area area = GetArea(relevantArea.StatisticalRectangleID
                  , AreaType.StatisticalRectangle);
                if (area != null)
                {
                    areaList.Add(area);
                }
            }
            return areaList;
        }

        /// <summary>
        /// Builds a new Port on each call, copying ID and Name from the port area and putting its
        /// Code into UNLOCCODE; returns null when no port area has the ID. Non-top port areas are
        /// found too, because GetArea searches the full list.
        /// </summary>
        public Port GetPort(int id)
        {
            if (!init)
            {
                throw new AreasManNotInitException();
            }
            Area a = GetArea(id, AreaType.Port);

            if (a == null)
            {
                return null;
            }

            Port p = new Port(a.ID, a.Name);

            p.UNLOCCODE = a.Code;

            return p;
        }

        /// <summary>
        /// Returns the entry in countries that has the ID. Otherwise it builds a new Country from
        /// the country area, copying ID and Code and putting Name_EN and Name_PT into
        /// Description_EN and Description_PT. That new Country is not stored, so non-top country
        /// areas give a fresh object on each call. Returns null when no country area has the ID.
        /// </summary>
        public Country GetCountry(int id)
        {
            if (!init)
            {
                throw new AreasManNotInitException();
            }
            Country country = countries.Find(delegate(Country c) { return c.ID == id; });
            if (country != null)
            {
                return country;
            }
            
            Area area = GetArea(id, AreaType.Country);

            if (area == null)
            {
                return null;
            }

            country = new Country();

            country.ID = area.ID;
            country.Code = area.Code;
            country.Description_EN = area.Name_EN;
            country.Description_PT = area.Name_PT;

            return country;
        }

        /// <summary>
        /// True when the destination entity's group, found by GroupID, is among the area's
        /// ValidReportDestinationEntityGroups; throws ApplicationException when no group is found.
        /// </summary>
        public bool IsAreaValidForReportDestEntity(Area area, ReportDestinationEntity repDestEnt)
        {
            if (!init)
            {
                throw new AreasManNotInitException();
            }
            if (area == null)
            {
                throw new ArgumentNullException("area");
            }
            if (repDestEnt == null)
            {
                throw new ArgumentNullException("repDestEnt");
            }

            ReportDestinationEntityGroup repDestEntGroup
              = ReportDestinationEntityGroupsMapper.Instance.Find(
                   repDestEnt.GroupID);

            if (repDestEntGroup == null)
            {
                throw new ApplicationException(
                   "Report DestinationEntity without Group.");
            }

            return area.ValidReportDestinationEntityGroups.Contains(repDestEntGroup);
        }

        /// <summary>
        /// Uses AreaType.All, so every area the relevant area refers to must accept the entity's
        /// group.
        /// </summary>
        public bool IsRelevantAreaValidForReportDestEntity(
              RelevantArea relArea, ReportDestinationEntity repDestEnt)
        {
            return IsRelevantAreaValidForReportDestEntity(relArea, repDestEnt
                  , AreaType.All);
        }

        /// <summary>
        /// Resolves every referenced area before looking at areaType, so an unknown ID of any kind
        /// throws even when areaType selects another kind. With All, each present kind must be
        /// valid and absent kinds are ignored. With a single kind, the result is that kind's flag,
        /// which stays false when the relevant area lacks that kind.
        /// </summary>
        public bool IsRelevantAreaValidForReportDestEntity(
              RelevantArea relArea, ReportDestinationEntity repDestEnt
              , AreaType areaType)
        {
            if (!init)
            {
                throw new AreasManNotInitException();
            }
            if (relArea == null)
            {
                throw new ArgumentNullException("relArea");
            }
            if (repDestEnt == null)
            {
                throw new ArgumentNullException("repDestEnt");
            }

            if (!relArea.HasAnyArea)
            {
                throw new ApplicationException(
                   "RelevantArea don't have any area id defined.");
            }
            
            ReportDestinationEntityGroup repDestEntGroup
              = ReportDestinationEntityGroupsMapper.Instance.Find(
                   repDestEnt.GroupID);

            if (repDestEntGroup == null)
            {
                throw new ApplicationException(
                   "Report DestinationEntity without Group.");
            }

            // One flag per kind, left false unless the kind is present and its area lists the
            // group.
            bool froValid = false; 
            bool ezValid = false;
            bool eZoneValid = false;
            bool sRectValid = false;

            if (relArea.HasFRO)
            {
                Area fro = GetArea(relArea.FROID, AreaType.FRO);

                if (fro == null)
                {
                    throw new ApplicationException(
                      "Area FRO (id: " + relArea.FROID 
                      + ") not found.");
                }
               
                froValid
                  = fro.ValidReportDestinationEntityGroups.Contains(repDestEntGroup);
            }
            
            // Begin IN23601 (Part III)
            if (relArea.HasEconomicalZone)
            {
                Area eZone = GetArea(relArea.EconomicalZoneID
                  , AreaType.EconomicZone);

                if (eZone == null)
                {
                    throw new ApplicationException(
                      "Area Economic Zone (id: " + relArea.EconomicalZoneID
                      + ") not found.");
                }

                eZoneValid
                  = eZone.ValidReportDestinationEntityGroups.Contains(repDestEntGroup);
            }
            // End IN23601 (Part III)

            if (relArea.HasEffortZone)
            {
               Area ez = GetArea(relArea.EffortZoneID, AreaType.EffortZone);
               
               if (ez == null)
               {
                   throw new ApplicationException(
                     "Area Effort Zone (id: " + relArea.EffortZoneID
                     + ") not found.");
               }

               ezValid 
                 = ez.ValidReportDestinationEntityGroups.Contains(repDestEntGroup);
            }
            if (relArea.HasStatisticalRectangle)
            {
                Area sRect = GetArea(relArea.StatisticalRectangleID
                  , AreaType.StatisticalRectangle);

                if (sRect == null)
                {
                   throw new ApplicationException(
                     "Area Statistical Rectangle (id: " 
                     + relArea.StatisticalRectangleID + ") not found.");
                }

                sRectValid
                  = sRect.ValidReportDestinationEntityGroups.Contains(repDestEntGroup);
            }

            bool valid = false;

            switch (areaType)
            {
                case AreaType.All:
                    // Example: FRO and effort zone are present, the FRO area accepts the group and
                    // the effort zone area does not, so the four terms give true, true, false,
                    // true and the result is false.
                    valid =
                         (!(relArea.HasFRO) || froValid)
                      && (!(relArea.HasEconomicalZone) || eZoneValid)
                      && (!(relArea.HasEffortZone) || ezValid)
                      && (!(relArea.HasStatisticalRectangle) || sRectValid);
                    break;
                case AreaType.FRO:
                    valid = froValid;
                    break;
                case AreaType.EffortZone:
                    valid = ezValid;
                    break;
                case AreaType.EconomicZone:
                    valid = eZoneValid;
                    break;
                case AreaType.StatisticalRectangle:
                    valid = sRectValid;
                    break;
                // None, Country, Port, Other, Fisheries and StaticGearFishing are not supported for this check.
                default:
                    throw new ApplicationException(
                      "Invalid Relevant Area Type.");
            }

            return valid;
        }

        /// <summary>
        /// Looks the entity up by ID through TripManager, then delegates; if that lookup returns
        /// null, the called overload throws ArgumentNullException for repDestEnt.
        /// </summary>
        public bool IsRelevantAreaValidForReportDestEntity(
              RelevantArea relArea, int repDestEntID, AreaType areaType)
        {
            if (!init)
            {
                throw new AreasManNotInitException();
            }

            ReportDestinationEntity repDestEnt
              = TripManager.GetReportDestinationEntity(repDestEntID);

            return IsRelevantAreaValidForReportDestEntity(relArea, repDestEnt
               , areaType);
        }

        /// <summary>
        /// Same lookup by ID, then the check with AreaType.All.
        /// </summary>
        public bool IsRelevantAreaValidForReportDestEntity(
              RelevantArea relArea, int repDestEntID)
        {
            if (!init)
            {
                throw new AreasManNotInitException();
            }

            ReportDestinationEntity repDestEnt
              = TripManager.GetReportDestinationEntity(repDestEntID);

            return IsRelevantAreaValidForReportDestEntity(relArea, repDestEnt);
        }

       /// <summary>
       /// Returns an empty list before Initialize and null for kinds without a list, such as All.
       /// </summary>
       public ReadOnlyCollection<Area> GetTopAreasList(AreaType type)
       {
          if (!init)
          {
             return new List<Area>().AsReadOnly();
          }
          // The converted list is new on each call, and the read-only wrapper keeps callers from
          // changing it.
          List<Area> res = GetTopAreasListP(type);
          if (res != null)
          {
             return res.AsReadOnly();
          }

          return null;
          
       }

       /// <summary>
       /// Unlike GetTopAreasList this has no init check; before Initialize the full lists are
       /// empty, so supported kinds give an empty collection and the rest give null.
       /// </summary>
       public ReadOnlyCollection<Area> GetAllAreasList(AreaType type)
       {
         List<Area> res = GetAllAreasListP(type);
         if (res != null)
         {
            return res.AsReadOnly();
         }

         return null;

      }


      /// <summary>
      /// Each case converts a typed top-node list into a new List&lt;Area&gt; with that type's
      /// ThisToArea converter; kinds without a case, such as All, give null.
      /// </summary>
      private List<Area> GetTopAreasListP(AreaType type)
      {
        switch (type)
        {
           case AreaType.Country:
              return countryAreas.ConvertAll<Area>(AreaCountry.ThisToArea);

           case AreaType.EconomicZone:
              return economicZoneAreas.ConvertAll<Area>(
                 AreaEconomicZone.ThisToArea);

            case AreaType.EffortZone:
                return effortZoneAreas.ConvertAll<Area>(AreaEffortZone.ThisToArea);

            case AreaType.FRO:
                return froAreas.ConvertAll<Area>(AreaFRO.ThisToArea);

            case AreaType.Port:
                return portAreas.ConvertAll<Area>(AreaPort.ThisToArea);

            case AreaType.StatisticalRectangle:
                return statRectAreas.ConvertAll<Area>
                   (AreaStatisticalRectangle.ThisToArea);

            case AreaType.Other:
               return otherAreas.ConvertAll<Area>(AreaOther.ThisToArea);

            default:
               return null;
        }
      }

      /// <summary>
      /// Same conversion over the full lists, children included; GetArea relies on its null result
      /// for kinds without a case.
      /// </summary>
      public List<Area> GetAllAreasListP(AreaType type)
      {
         switch (type)
         {
            case AreaType.Country:
               return allCountryAreas.ConvertAll<Area>(AreaCountry.ThisToArea);

            case AreaType.EconomicZone:
               return allEconomicZoneAreas.ConvertAll<Area>(
                  AreaEconomicZone.ThisToArea);

            case AreaType.EffortZone:
               return allEffortZoneAreas.ConvertAll<Area>(AreaEffortZone.ThisToArea);

            case AreaType.FRO:
               return allFROAreas.ConvertAll<Area>(AreaFRO.ThisToArea);

            case AreaType.Port:
               return allPortAreas.ConvertAll<Area>(AreaPort.ThisToArea);

            case AreaType.StatisticalRectangle:
               return allStatRectAreas.ConvertAll<Area>
                  (AreaStatisticalRectangle.ThisToArea);

            case AreaType.Other:
               return allOtherAreas.ConvertAll<Area>(AreaOther.ThisToArea);

            default:
               return null;
         }
      }

    }

}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// Data structure for holding a list of Species and having methods for grouping 
    /// </summary>
    [Serializable]
    public class SpecieGroup
    {
        /// <summary>
        /// Public getter and setter for the Species list
        /// </summary>
        public List<Specie> Species
        {
            // The list is shared, not copied: the grouping methods hand their own buckets to this
            // setter, so edits here change the caller's list too.
            get { return mSpecies; }
            set { mSpecies = value; }
        }
        /// <summary>
        /// Holds the list of species
        /// </summary>
        private List<Specie> mSpecies =
            new List<Specie>();
        /// <summary>
        /// Holds the weight conversion factor
        /// </summary>
        private float mWeigthConversionFactor;

        /// <summary>
        /// Gets the FARM FAO Specie for this group
        /// </summary>
        public FAOSpecie FAOSpecie
        {
            get
            {
                // An empty group has no FAO specie, so null is returned.
                if (mSpecies.Count == 0)
                    return null;

                // The first entry is the reference; the loop below also checks it against itself,
                // so a null first entry returns null before its ID is read.
                FAOSpecie firstSpecieFao = mSpecies[0].FAOSpecie;
                foreach (Specie specie in mSpecies)
                {
                    // A single entry without an FAO specie makes the whole group report no common
                    // specie.
                    if (specie.FAOSpecie == null)
                        return null;
                    // Entries are compared by ID only, so two distinct FAOSpecie instances with
                    // equal IDs count as the same specie.
                    if (specie.FAOSpecie.ID != firstSpecieFao.ID)
                        return null;
                }
                // Reached only when every entry has a non-null FAO specie with the first entry's
                // ID.
                return firstSpecieFao;
            }
        }

        /// <summary>
        /// Accumulated Weight of Fish Kg
        /// </summary>
        public int WeightOfFishKg
        {
            get
            {
                // Plain int sums with no overflow check, and negative entries lower the total; for
                // example 120 and -20 give 100.
                int accWeightOfFishKg = 0;
                foreach (Specie specie in mSpecies)
                    accWeightOfFishKg += specie.WeightOfFishKg;
                return accWeightOfFishKg;
            }
        }

        /// <summary>
        /// Accumulated Number of Fish
        /// </summary>
        public int NumberOfFish
        {
            get
            {
                int accNumberOfFish = 0;
                foreach (Specie specie in mSpecies)
                    accNumberOfFish += specie.NumberOfFish;
                return accNumberOfFish;
            }
        }

        /// <summary>
        /// Accumulated  Weight Held In Nets Kg
        /// </summary>
        public int WeightHeldInNetsKg
        {
            get
            {
                int accWeightHeldInNetsKg = 0;
                foreach (Specie specie in mSpecies)
                    accWeightHeldInNetsKg += specie.WeightHeldInNetsKg;
                return accWeightHeldInNetsKg;
            }
        }

        /// <summary>
        /// Accumulated Number Held In Nets
        /// </summary>
        public int NumberHeldInNets
        {
            get
            {
                int accNumberHeldInNets = 0;
                foreach (Specie specie in mSpecies)
                    accNumberHeldInNets += specie.NumberHeldInNets;
                return accNumberHeldInNets;
            }
        }

        /// <summary>
        /// Gets the relevant area for this specie
        /// </summary>
        public RelevantArea RelevantArea
        {
            get
            {
                // Same rule as FAOSpecie: an empty group has no common area.
                if (mSpecies.Count == 0)
                    return null;

                RelevantArea firstSpecieRelevantArea = mSpecies[0].RelevantArea;
                foreach (Specie specie in mSpecies)
                {
                    // Areas are compared with RelevantArea.Equals, which compares only the
                    // sub-areas that are set, not the XOR key used for grouping.
                    if ((specie.RelevantArea == null)||(!specie.RelevantArea.Equals(firstSpecieRelevantArea)))
                        return null;
                }
                return firstSpecieRelevantArea;
            }
        }

        /// <summary>
        /// Gets the fish processing for this specie
        /// </summary>
        public FishProcessing FishProcessing
        {
            get
            {
                // Same rule as FAOSpecie: null for an empty group or for any mismatch in
                // processing ID.
                if (mSpecies.Count == 0)
                    return null;

                FishProcessing firstSpecieFp = mSpecies[0].FishProcessing;
                foreach (Specie specie in mSpecies)
                {
                    if (specie.FishProcessing == null)
                        return null;
                    if (specie.FishProcessing.ID != firstSpecieFp.ID)
                        return null;
                }
                return firstSpecieFp;
            }
        }

        /// <summary>
        /// Accumulated Weight of Fish + Accumulated Weight Held in nets Kg
        /// </summary>
        [XmlIgnore]
        public int WeightOfFishTotalKg
        {
            get
            {
                // For example 300 kg on board plus 50 kg held in nets gives 350.
                return this.WeightOfFishKg + this.WeightHeldInNetsKg;
            }
        }
        /// <summary>
        /// Accumulated Number of Fish + Accumulated Number held in nets
        /// </summary>
        [XmlIgnore]
        public int NumberOfFishTotal
        {
            get
            {
                return this.NumberOfFish + this.NumberHeldInNets;
            }
        }

        /// <summary>
        /// Accumulated Packing Units Number
        /// </summary>
        public int NumberOfPackingUnits
        {
            get
            {
                int accNumberOfPackingUnits = 0;
                foreach (Specie specie in mSpecies)
                    accNumberOfPackingUnits += specie.NumberOfPackingUnits;
                return accNumberOfPackingUnits;
            }
        }

        /// <summary>
        /// Gets the gear type associated to this specie
        /// </summary>
        public FAOGearType FAOGearType
        {
            get
            {
                // Same rule as FAOSpecie: null unless every entry shares the first entry's gear
                // type ID.
                if (mSpecies.Count == 0)
                    return null;

                FAOGearType firstSpecieGt = mSpecies[0].FAOGearType;
                foreach (Specie specie in mSpecies)
                {
                    if (specie.FAOGearType == null)
                        return null;
                    if (specie.FAOGearType.ID != firstSpecieGt.ID)
                        return null;
                }
                return firstSpecieGt;
            }
        }

        /// <summary>
        /// Returns true if this specie has no fish
        /// </summary>
        public bool HasNoFish
        {
            // All four sums must be zero; packing units are not checked, so a group holding only
            // packing units still counts as having no fish.
            get { return NumberHeldInNets == 0 && NumberOfFish == 0 && WeightHeldInNetsKg == 0 && WeightOfFishKg == 0; }
        }

        /// <summary>
        /// Inner classe used for keeping Specie IDs on a composite object for TreeMap structures
        /// </summary>
        private class SpecieGroupKeys
        {
            /// <summary>
            /// Composite dictionary key; Equals and GetHashCode must cover the same five fields, or
            /// equal keys would land in different buckets.
            /// </summary>
            private int mFAOSpecieID;
            private int mAreaID;
            private int mGearTypeID;
            private int mProcessingID;
            private float mWeightConversionFactor;

            /// <summary>
            /// Inner classe constructor
            /// </summary>
            /// <param name="FAOSpecieID"></param>
            /// <param name="AreaID"></param>
            /// <param name="GearTypeID"></param>
            /// <param name="WeightConversionFactor"></param>
            public SpecieGroupKeys(int FAOSpecieID, int AreaID, int GearTypeID, float WeightConversionFactor)
            {
                mFAOSpecieID = FAOSpecieID;
                mAreaID = AreaID;
                mGearTypeID = GearTypeID;
                this.mWeightConversionFactor = WeightConversionFactor;
            }

            /// <summary>
            /// Inner classe constructor2
            /// </summary>
            /// <param name="FAOSpecieID"></param>
            /// <param name="AreaID"></param>
            /// <param name="GearTypeID"></param>
            /// <param name="ProcessingID"></param>
            /// <param name="WeightConversionFactor"></param>
            public SpecieGroupKeys(int FAOSpecieID, int AreaID, int GearTypeID, int ProcessingID, float WeightConversionFactor)
                : this(FAOSpecieID, AreaID, GearTypeID, WeightConversionFactor)
            {
                // The four-argument constructor leaves the processing ID at 0, the same value used
                // when processing is ignored or missing.
                mProcessingID = ProcessingID;
            }

            /// <summary>
            /// Inner classe PROPERTY for FAOSpecieID
            /// </summary>
            public int FAOSpecieID
            {
                get { return mFAOSpecieID; }
                set { mFAOSpecieID = value; }
            }

            /// <summary>
            /// Inner classe PROPERTY for AreaID
            /// </summary>
            public int AreaID
            {
                get { return mAreaID; }
                set { mAreaID = value; }
            }

            /// <summary>
            /// Inner classe PROPERTY for GearTypeID
            /// </summary>
            public int GearTypeID
            {
                get { return mGearTypeID; }
                set { mGearTypeID = value; }
            }

            /// <summary>
            /// Inner classe PROPERTY for ProcessingID
            /// </summary>
            public int ProcessingID
            {
                get { return mProcessingID; }
                set { mProcessingID = value; }
            }


            /// <summary>
            /// Inner classe PROPERTY for WeightConversionFactorID
            /// </summary>
            public float WeightConversionFactor
            {
                get { return this.mWeightConversionFactor; }
                set { mWeightConversionFactor = value; }
            }

            /// <summary>
            /// Inner classe Equals method
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public override bool Equals(object obj)
            {
                // The type is read without a null check, so Equals(null) throws instead of
                // returning false.
                if (obj.GetType() != typeof(SpecieGroupKeys))
                    return false;
                return 
                    (mFAOSpecieID == ((SpecieGroup.SpecieGroupKeys)obj).FAOSpecieID)
                    && (AreaID == ((SpecieGroup.SpecieGroupKeys)obj).AreaID)
                    && (GearTypeID == ((SpecieGroup.SpecieGroupKeys)obj).GearTypeID)
                    && (ProcessingID == ((SpecieGroup.SpecieGroupKeys)obj).ProcessingID)
                    && (WeightConversionFactor == ((SpecieGroup.SpecieGroupKeys)obj).WeightConversionFactor);
            }

            /// <summary>
            /// Inner classe GetHashCode method. 
            /// THIS METHOD WILL ALWAYS RETURN THE SAME HASH for the same values
            /// </summary>
            /// <returns></returns>
            public override int GetHashCode()
            {
                // Summing the hashes lets different keys collide, for example specie 1 with area 2
                // and specie 2 with area 1; Equals still keeps such keys apart.
                return FAOSpecieID.GetHashCode()
                    + AreaID.GetHashCode()
                    + GearTypeID.GetHashCode()
                    + ProcessingID.GetHashCode()
                    + WeightConversionFactor.GetHashCode();
            }
        }

        /// <summary>
        /// Public Property for the WeigthConversionFactor used on the landing report
        /// </summary>
        public float WeigthConversionFactor
        {
            get { return this.mWeigthConversionFactor; }
            set { mWeigthConversionFactor = value; }
        }

        /// <summary>
        /// Creates groups of species by FAO specie, area, gear, processing and conversion factor
        /// </summary>
        public static List<SpecieGroup> CreateGroupsByFaoSpecieAreaGearAndProcessing(List<Specie> species)
        {
            // Processing is part of the key, so the same specie split across two processings ends
            // up in two groups.
            return CreateGroupByFaoSpecieAreaGearProcessingConversionFactor(species, false); 
        }

        /// <summary>
        /// Creates groups of species by FAO specie, area, gear and conversion factor, ignoring processing
        /// </summary>
        public static List<SpecieGroup> CreateGroupsByFaoSpecieAreaAndGear(List<Specie> species)
        {
            // Processing is forced to 0 in the key, so all processings of a specie, area, gear and
            // factor fall into one group.
            return CreateGroupByFaoSpecieAreaGearProcessingConversionFactor(species, true); 
        }

        /// <summary>
        /// Merge options - ignoring negative quantities
        /// </summary>
        /// <param name="specieGroups"></param>
        /// <returns></returns>
        public static List<Specie> ConvertToSpeciesIgnoringNegativeQuantities(List<SpecieGroup> specieGroups)
        {
            List<Specie> speciesMerged = new List<Specie>();
            foreach (SpecieGroup specieGroup in specieGroups)
            {
                // Each group becomes one Specie whose shared properties are null wherever its
                // entries differ.
                Specie s = specieGroup.ConvertToSpecie();
                // Negatives are dropped per group before the empty check, so a group holding only
                // negative quantities is left out.
                s.IgnoreNegativeQuantities();
                if (!s.HasNoFish)
                    speciesMerged.Add(s);
            }
            return speciesMerged;
        }

        /// <summary>
        /// Creates groups of species sharing the same FAO specie
        /// </summary>
        /// <param name="species"></param>
        /// <returns></returns>
        public static List<SpecieGroup> CreateGroupsByFaoSpecie(List<Specie> species)
        {
            // create result
            List<SpecieGroup> result = new List<SpecieGroup>();
            // return fast
            if ((species == null) || (species.Count == 0))
                return result;

            // create intermediary structure for grouping
            Dictionary<int, List<Specie>> mapSpecies = new Dictionary<int, List<Specie>>();

            // create groups
            foreach (Specie specie in species)
            {
                // Species without an FAO specie share key 0 and so form one group together.
                int specieID = specie.FAOSpecie != null ? specie.FAOSpecie.ID : 0;
                if (!mapSpecies.ContainsKey(specieID))
                    mapSpecies.Add(specieID, new List<Specie>());

                mapSpecies[specieID].Add(specie);
            }

            // compact aggregated data
            foreach (int specieID in mapSpecies.Keys)
            {
                // create new group
                SpecieGroup group = new SpecieGroup();
                // Groups follow the dictionary's enumeration order, which is not guaranteed to
                // match input order.
                result.Add(group);

                // add species
                group.Species = mapSpecies[specieID];
            }

            // return result
            return result;
        }

        /// <summary>
        /// Merge options - merging negative quantities
        /// </summary>
        /// <param name="specieGroups"></param>
        /// <returns></returns>
        public static List<Specie> ConvertToSpeciesMergingNegativeQuantities(List<SpecieGroup> specieGroups)
        {
            List<Specie> speciesMerged = new List<Specie>();

            // move negative values to vessel values
            foreach (SpecieGroup specieGroup in specieGroups)
            {
                // Netting works on new Specie objects, so the groups and their species are never
                // changed.
                Specie s = specieGroup.ConvertToSpecie();
                // Held-in-nets values are folded into the vessel values first, because the netting
                // below changes only NumberOfFish and WeightOfFishKg.
                s.MoveNetValuesToVessel();
                speciesMerged.Add(s);
            }

            // merge negative quantities
            // 1 merge with same FAO, With same relevant area, with same fishing gear type 
            MergeNegativeQuantities(speciesMerged, false, false, false);
            // 2 merge with same FAO, with same relevant area, with same fishing gear type and ignoring processing type
            MergeNegativeQuantities(speciesMerged, false, false, true);
            // 3 merge with same FAO, with same relevant area and ignoring fishing gear type
            MergeNegativeQuantities(speciesMerged, false, true,  false);
            // 4 merge with same FAO, ignoring relevant area and with same fishing gear type
            MergeNegativeQuantities(speciesMerged, true, false,  false);
            // 5 merge with same FAO, with same relevant area, ignoring fishing gear type and ignoring processing type
            MergeNegativeQuantities(speciesMerged, false, true, true);
            // 6 merge with same FAO, ignoring relevant area, ignoring fishing gear type and ignoring processing type
            MergeNegativeQuantities(speciesMerged, true, true, true);

            // remove species without fish
            speciesMerged = speciesMerged.FindAll(x => !x.HasNoFish);

            // Each pass relaxes one more matching rule, so negatives net against the closest match
            // first and only the rest reach looser matches.
            return speciesMerged;
        }

        /// <summary>
        /// Merge of negative quantities
        /// </summary>
        /// <param name="species"></param>
        private static void MergeNegativeQuantities(List<Specie> species, bool ignoreRelevantArea, bool ignoreFAOGearType, bool ignoreFishProcessing)
        {
            // Both loops run over the same list; only quantities change, never the list, so no
            // enumeration error occurs. A record can meet itself, but then its total cannot be
            // both positive and negative.
            foreach (Specie specieWithNegative in species)
                if (specieWithNegative.HasAnyNegativeQuantity)
                    foreach (Specie specieSearchingForMatch in species)
                    {
                        if (specieWithNegative.HasCompatibleProperties(specieSearchingForMatch, ignoreRelevantArea, ignoreFAOGearType, ignoreFishProcessing))
                        {
                            // Only the smaller amount moves; for example a total of 30 against -50
                            // moves 30, leaving 0 and -20 for later matches.
                            if ((specieSearchingForMatch.NumberOfFishTotal > 0) && (specieWithNegative.NumberOfFishTotal < 0))
                            {
                                int value = Math.Min(specieSearchingForMatch.NumberOfFishTotal, -specieWithNegative.NumberOfFishTotal);
                                specieSearchingForMatch.NumberOfFish -= value;
                                specieWithNegative.NumberOfFish += value;
                            }
                            // Weight nets on its own, apart from count, so one can reach zero
                            // while the other is still negative.
                            if ((specieSearchingForMatch.WeightOfFishTotalKg > 0) && (specieWithNegative.WeightOfFishTotalKg < 0))
                            {
                                int value = Math.Min(specieSearchingForMatch.WeightOfFishTotalKg, -specieWithNegative.WeightOfFishTotalKg);
                                specieSearchingForMatch.WeightOfFishKg -= value;
                                specieWithNegative.WeightOfFishKg += value;
                            }
                        }
                    }
        }

        /// <summary>
        /// Converts a SpecieGroup into a Specie that bears its values
        /// </summary>
        /// <returns></returns>
        public Specie ConvertToSpecie()
        {
            // Packing units are summed even when their entries carry different processings.
            return new Specie
            {
                    FAOGearType = this.FAOGearType,
                    FAOSpecie = this.FAOSpecie,
                    FishProcessing = this.FishProcessing,
                    RelevantArea = this.RelevantArea,
                    NumberHeldInNets = this.NumberHeldInNets,
                    NumberOfFish = this.NumberOfFish,
                    NumberOfPackingUnits = this.NumberOfPackingUnits,
                    WeightHeldInNetsKg = this.WeightHeldInNetsKg,
                    WeightOfFishKg = this.WeightOfFishKg,
                    WeigthConversionFactor = this.WeigthConversionFactor,
            };
        }

        /// <summary>
        /// Private method for create groups
        /// </summary>
        /// <param name="species"></param>
        /// <param name="ignoreProcessing"></param>
        /// <returns></returns>
        private static List<SpecieGroup> CreateGroupByFaoSpecieAreaGearProcessingConversionFactor(List<Specie> species, bool ignoreProcessing)
        {
            // When processing is ignored, entries with different processings but equal other keys
            // share one group.
            IDictionary<SpecieGroupKeys, SpecieGroup> resultGroups = new Dictionary<SpecieGroupKeys, SpecieGroup>();

            // return fast
            if ((species == null) || (species.Count == 0))
                return new List<SpecieGroup>(resultGroups.Values);

            // create groups
            foreach (Specie specie in species)
            {
                // build key
                SpecieGroupKeys gk = new SpecieGroupKeys(
                    specie.FAOSpecie != null ? specie.FAOSpecie.ID : 0,
                    specie.RelevantArea != null ? specie.RelevantArea.GetSubAreasConcatID() : 0,
                    specie.FAOGearType != null ? specie.FAOGearType.ID : 0,
                    !ignoreProcessing && (specie.FishProcessing != null) ? specie.FishProcessing.ID : 0,
                    specie.WeigthConversionFactor);

                // check for already existing key
                SpecieGroup sg;
                // Float equality on the conversion factor means factors that differ even slightly
                // form separate groups.
                if (resultGroups.TryGetValue(gk, out sg))
                    sg.Species.Add(specie);
                else
                {
                    SpecieGroup newSpecieGroup = new SpecieGroup();
                    // The group's factor comes from its first entry; every entry has the same
                    // factor, because it is part of the key.
                    newSpecieGroup.WeigthConversionFactor = specie.WeigthConversionFactor;
                    newSpecieGroup.Species.Add(specie);
                    resultGroups.Add(gk, newSpecieGroup);
                }
            }

            // return result
            return new List<SpecieGroup>(resultGroups.Values);
        }


        /// <summary>
        /// Private method for create groups
        /// </summary>
        /// <param name="species"></param>
        /// <param name="ignoreProcessing"></param>
        /// <returns></returns>
        private static List<SpecieGroup> CreateGroupsByFaoSpecieAreaGearAndProcessing(List<Specie> species, bool ignoreProcessing)
        {
            // create result
            List<SpecieGroup> result = new List<SpecieGroup>();
            // return fast
            if ((species == null) || (species.Count == 0))
                return result;

            // create intermediary structure for grouping
            Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, List<Specie>>>>> mapSpieceTypeArea = 
                new Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, List<Specie>>>>>();

            // create groups
            foreach (Specie specie in species)
            {
                int specieID = specie.FAOSpecie != null ? specie.FAOSpecie.ID : 0;
                if (!mapSpieceTypeArea.ContainsKey(specieID)) 
                    mapSpieceTypeArea.Add(specieID, 
                        new Dictionary<int, Dictionary<int, Dictionary<int, List<Specie>>>>());

                Dictionary<int, Dictionary<int, Dictionary<int, List<Specie>>>> mapAreaGear = mapSpieceTypeArea[specieID];
                int relevantAreaID =
                    specie.RelevantArea != null ? specie.RelevantArea.GetSubAreasConcatID() : 0;
                if (!mapAreaGear.ContainsKey(relevantAreaID)) 
                    mapAreaGear.Add(
                        relevantAreaID, 
                        new Dictionary<int, Dictionary<int, List<Specie>>>());

                Dictionary<int, Dictionary<int, List<Specie>>> mapGearProcessing = mapAreaGear[relevantAreaID];
                int fishingTypeID = specie.FAOGearType != null ? specie.FAOGearType.ID : 0;
                if (!mapGearProcessing.ContainsKey(fishingTypeID)) 
                    mapGearProcessing.Add(fishingTypeID, new Dictionary<int, List<Specie>>());

                Dictionary<int, List<Specie>> mapProcessingSpecies = mapGearProcessing[fishingTypeID];
                // When ignoreProcessing is set, every entry falls into processing bucket 0.
                int fishingProcessingID = specie.FishProcessing != null && !ignoreProcessing ? specie.FishProcessing.ID : 0;
                if (!mapProcessingSpecies.ContainsKey(fishingProcessingID))
                    mapProcessingSpecies.Add(fishingProcessingID, new List<Specie>());

                mapProcessingSpecies[fishingProcessingID].Add(specie);
                    
            }

            // compact aggregated data
            foreach (int speciesID in mapSpieceTypeArea.Keys)
                foreach (int areaID in mapSpieceTypeArea[speciesID].Keys)
                    foreach (int gearTypeID in mapSpieceTypeArea[speciesID][areaID].Keys)
                        foreach (int processingID in mapSpieceTypeArea[speciesID][areaID][gearTypeID].Keys)
                        {
                            // create new group
                            SpecieGroup group = new SpecieGroup();
                            // One group for each leaf of the nested dictionaries; the conversion
                            // factor is not part of this key and is not set.
                            result.Add(group);
                            
                            // add species
                            group.Species = mapSpieceTypeArea[speciesID][areaID][gearTypeID][processingID];
                        }

            // return result
            return result;
        }

        /// <summary>
        /// Override for ToString to buidl a comprehensive output for text
        /// Used to debug and to show this structure in Lists
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return
                (FAOSpecie != null ? FAOSpecie.ToString() : String.Empty) +
                " (" + (WeightOfFishTotalKg > 0 ? WeightOfFishTotalKg + "Kg" : NumberOfFishTotal.ToString()) + ")";
        }

    }
}

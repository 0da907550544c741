namespace GALBEVIK.LORVORIX.Protocol.Utilities
{
    /// <summary>
    /// Report destination entities whose presence adds the species on board to a report
    /// (the IDs that the landing serializer tests: 31 and 32).
    /// </summary>
    public enum EntityTypeEnum
    {
        SpeciesOnBoard = 31,
        SpeciesOnBoardMrn = 32
    }
}

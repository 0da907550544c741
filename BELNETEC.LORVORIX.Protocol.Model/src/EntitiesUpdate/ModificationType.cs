namespace BELNETEC.LORVORIX.Protocol.Model.EntitiesUpdate
{
    /// <summary>
    /// Type of modification done in Entities.
    /// This info is used to update one peace of data (one specific Entity) in one (ItemList inside) EntityList in the WebService Server.
    /// </summary>
    public enum ModificationType
    {
        /// <summary>
        /// When a new entity is to be added to the ITEM LIST in WS.
        /// </summary>
        Added = 0,
        /// <summary>
        /// When an existing entity is to be updated in the ITEM LIST in WS.
        /// </summary>
        Updated = 1,
        /// <summary>
        /// When an existing entity is to be removed from the ITEM LIST in WS.
        /// </summary>
        Deleted = 2
    }
}

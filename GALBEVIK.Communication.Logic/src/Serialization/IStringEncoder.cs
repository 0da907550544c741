namespace GALBEVIK.Communication.Logic.Serialization
{
    /// <summary>
    /// Interface IStringEncoder
    /// </summary>
    interface IStringEncoder
    {
        /// <summary>
        ///     Encodes to string.
        /// </summary>
        /// <returns>System.String.</returns>
        string EncodeToString();
    }
}

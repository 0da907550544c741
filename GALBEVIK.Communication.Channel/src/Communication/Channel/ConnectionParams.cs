namespace GALBEVIK.Communication.Channel
{
    /// <summary>
    /// State shared between a connection in progress and its caller: the caller may ask to cancel,
    /// the connection reports its progress. Lock the object to read or write it.
    /// </summary>
    public class ConnectionParams
    {
        public bool CancelConnection { get; set; }
        public int ProgressPercentage { get; set; }
    }
}

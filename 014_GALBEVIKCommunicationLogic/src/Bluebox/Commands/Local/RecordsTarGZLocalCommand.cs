using GALBEVIK.Communication.Channel.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    /// <summary>
    /// Marker implementation of the records tar.gz interface; it has no members.
    /// </summary>
    internal class RecordsTarGZLocalCommand : ICompressRecordsTarGZ
    {
    }

}

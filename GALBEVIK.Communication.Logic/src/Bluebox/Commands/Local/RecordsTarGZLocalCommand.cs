using GALBEVIK.Communication.Channel.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    /// <summary>
    /// Local implementation of the records tar.gz interface; it passes each call to the Telnet command.
    /// </summary>
    internal class RecordsTarGZLocalCommand : LocalCommand, ICompressRecordsTarGZ
    {
        public RecordsTarGZLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }

        /// <summary>
        /// The records are packed by tar in the terminal's shell, which only the Telnet channel
        /// reaches.
        /// </summary>
        public void CompressRecords(RecordType recordType)
        {
            new Telnet.CompressRecordsTarGZTelnetCommand(CommLogic).CompressRecords(recordType);
        }

        public string DeleteCompressedRecords(string command)
        {
            return new Telnet.CompressRecordsTarGZTelnetCommand(CommLogic).DeleteCompressedRecords(command);
        }
    }

}

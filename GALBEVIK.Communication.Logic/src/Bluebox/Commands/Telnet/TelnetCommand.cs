namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    /// <summary>
    /// Base for commands that talk to the unit over its text (Telnet) channel rather than binary
    /// frames; each subclass exposes one command family.
    /// </summary>
    public abstract class TelnetCommand : Command
    {
        public TelnetCommand(BlueboxCommLogic commLogic) : base(commLogic) { }


        /// <summary>
        /// Writes the command to the stream and reads the response if applicable.
        /// </summary>
        /// <param name="command">the command</param>
        /// <param name="getResponse">indicates if should get the response</param>
        /// <param name="maxWaitTimeout">the timeout of the method in seconds.</param>
        /// <param name="timeout">timeout of the stream in milliseconds.</param>
        /// <param name="highPriority">accepted from the callers that pass it; commands still take the channel in turn.</param>
        /// <returns>the result of the command.</returns>
        protected string SendReceiveTelnetCommand(string command, bool getResponse = true, int maxWaitTimeout = 30, int? timeout = null, bool highPriority = false)
        {
            // The trailing null is passed through unchanged; every other argument but highPriority is forwarded as
            // given, so a null timeout leaves the stream timeout to the comm logic.
            return CommLogic.SendReceiveTelnetCommand(command, getResponse, maxWaitTimeout, timeout, null);
        }
    }
}

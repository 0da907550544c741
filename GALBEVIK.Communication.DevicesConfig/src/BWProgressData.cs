/*
 * Carries one progress report: a message plus flags for finished, failed, and whether the user
 * should be asked to continue.
 */
namespace BELNETEC.Communication.DevicesConfig
{
    class BWProgressData
    {
        public bool error = false;
        public bool done = false;
        public bool askToContinue = false;
        public bool cont = false;
        public string message = "";

        public BWProgressData(string msg, bool done, bool err, bool askToCont)
        {
            message = msg;
            this.done = done;
            error = err;
            askToContinue = askToCont;
        }

        /// <summary>
        /// Message-only report: done, error and askToContinue keep their false defaults. No
        /// constructor sets cont.
        /// </summary>
        public BWProgressData(string msg)
        {
            message = msg;
        }
    }
}

namespace GALBEVIK.Communication.Logic.Configurations
{
    public class CCICommLogicConfig : TestCommLogicConfig
    {
        public override int CurrentVersion
        {
            get
            {
                return 1;
            }
        }

        public int MTMID { get; set; }

        /// <summary>
        /// In ms - to avoid possible race condition between the channel event and driver thread
        /// </summary>
        public int DelayToRaiseMessageDeliveredEvent { get; set; }

        /// <summary>
        /// In ms; the wait on the channel's receive event before MessageReceivedEvent is raised.
        /// </summary>
        public int DelayToRaiseMessageReceivedEvent { get; set; }

        #region Constructors

        public CCICommLogicConfig() : base()
        {
            DelayToRaiseMessageDeliveredEvent = 1000;
            DelayToRaiseMessageReceivedEvent = 1000;
            MTMID = 1212;
        }

        #endregion
    }
}

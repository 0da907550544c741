using System;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;

namespace GALBEVIK.LORVORIX.Protocol.Messages
{
    /// <summary>
    /// Data holder only. This class has no bit layout or serialization of its own.
    /// </summary>
    [Serializable]
    public class PositionMessage : Message
    {
        public uint MonicapID { get; set; }

        public DateTime Date { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public int Heading { get; set; }

        public float Speed { get; set; }

        public PositionMessage()
        {
        }
    }
}

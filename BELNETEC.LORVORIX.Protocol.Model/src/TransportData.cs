/*
 * Transport details for a consignment: loading port and time, destination port, vehicle
 * registration, consignee names and addresses as single strings, and a transport document
 * reference. All of these are plain auto-properties, so unset values stay null or
 * DateTime.MinValue.
 */
using System;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// Objecto que contém a informação do transporte 
    /// </summary>
    [Serializable]
    public class TransportData : DomainObject
    {
        public Port LoadingPlace
        {
            get;
            set;
        }

        public DateTime LoadingDateTime
        {
            get;
            set;
        }


        public Port DestinationPlace
        {
            get;
            set;
        }

        public string VehicleRegNumber
        {
            get;
            set;
        }

        public string ConsigneesNames
        {
            get;
            set;
        }

        public string ConsigneesAddresses
        {
            get;
            set;
        }

        public string TransportDocRefNumber
        {
            get;
            set;
        }


    }

}

/*
 * Carries a database and application version reply as a fixed-width bit record. One constructor
 * takes values and stamps the message version; the other parses a BitArray by reading six fields
 * in order through a shared bit cursor. The public Serialize writes the same six fields in the
 * same order. It then checks itself by parsing the result and serializing it again, comparing bit
 * by bit, so the read order and the write order must be changed together.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol
{
    public class DBVersionResponseMessage : Message
    {
        /// <summary>
        /// In order, the fields take 4, 4, 8, 4, 16 and 16 bits, so the data version fits 0 to 255
        /// and the minor and build parts fit 0 to 65535.
        /// </summary>
        private const int CURRENT_MSG_VERSION = 1;
        private const int CURRENT_MSG_VERSION_BITS = 4;
        private const int CURRENT_DB_ENT_STRUCT_VERSION_BITS = 4;
        private const int CURRENT_DB_ENT_DATA_VERSION_BITS = 8;
        private const int CURRENT_APP_VERSION_MAJOR_BITS = 4;
        private const int CURRENT_APP_VERSION_MINOR_BITS = 16;
        private const int CURRENT_APP_VERSION_BUILD_BITS = 16;
                
                
        public int Version { get; set; }
        public int DBEntitiesStructVersion { get; set; }
        public int DBEntitiesDataVersion { get; set; }
        public Version AppVersion { get; set; }
        
        public DBVersionResponseMessage(int dbEntStructVersion, int dbEntDataVersion, Version appVersion)
        {
    		// Serialize reads AppVersion.Major, Minor and Build, so a null would only fail later.
    		// The BitArray constructor builds its own Version and needs no such check.
    		if(appVersion == null)
    		{
    			throw(new ArgumentNullException("appVersion"));
    		}

            Version = CURRENT_MSG_VERSION;
            DBEntitiesStructVersion = dbEntStructVersion;
            this.DBEntitiesDataVersion = dbEntDataVersion;
            AppVersion = appVersion;
        }
    
        public DBVersionResponseMessage(BitArray messageData)
        {
            // Each RetrieveNumber call moves this cursor forward by the field width, so the six
            // reads must stay in the order Serialize writes them.
            int currentBitIndex = 0;
            Version = Converter.RetrieveNumber(messageData, ref currentBitIndex, CURRENT_MSG_VERSION_BITS);
            DBEntitiesStructVersion = Converter.RetrieveNumber(messageData, ref currentBitIndex, CURRENT_DB_ENT_STRUCT_VERSION_BITS);
            DBEntitiesDataVersion = Converter.RetrieveNumber(messageData, ref currentBitIndex, CURRENT_DB_ENT_DATA_VERSION_BITS);
            int VersionMajor = Converter.RetrieveNumber(messageData, ref currentBitIndex, CURRENT_APP_VERSION_MAJOR_BITS);
            int VersionMinor = Converter.RetrieveNumber(messageData, ref currentBitIndex, CURRENT_APP_VERSION_MINOR_BITS);
            int VersionBuild = Converter.RetrieveNumber(messageData, ref currentBitIndex, CURRENT_APP_VERSION_BUILD_BITS);
            
            // The three-part Version constructor sets Build, which Serialize writes back as the
            // last 16-bit field.
            this.AppVersion = new Version(VersionMajor, VersionMinor, VersionBuild);
        }

        /// <summary>
        /// Parses the bits into a new message and serializes that copy with validation off; the
        /// false flag keeps the check from calling itself again. A length mismatch or any differing
        /// bit throws MessageException with the index of the first bad bit.
        /// </summary>
        private void ValidateSerialization(BitArray binData)
        {
            DBVersionResponseMessage test = new DBVersionResponseMessage(binData);
            BitArray serializedTest = test.Serialize(false);
            if (binData.Length != serializedTest.Length)
            {
                throw new MessageException("Error validating DBVersionResponseMessage serialization: inconsistent BitArray length");
            }

            for (int i = 0; i < binData.Length; i++)
            {
                if (binData[i] != serializedTest[i])
                {
                    throw new MessageException("Error validating DBVersionResponseMessage serialization: diference found on bit " + i.ToString());
                }
            }            
        }        

        private BitArray Serialize(bool validateData)
        {
            List<BitArray> messageItems = new List<BitArray>();
            // The version field is written from the constant, not from the Version property, so a
            // parsed message with another version re-serializes as version 1.
            messageItems.Add(Converter.ConvertNumberToBits(CURRENT_MSG_VERSION, CURRENT_MSG_VERSION_BITS));
            messageItems.Add(Converter.ConvertNumberToBits(this.DBEntitiesStructVersion, CURRENT_DB_ENT_STRUCT_VERSION_BITS));
            messageItems.Add(Converter.ConvertNumberToBits(this.DBEntitiesDataVersion, CURRENT_DB_ENT_DATA_VERSION_BITS));
            messageItems.Add(Converter.ConvertNumberToBits(this.AppVersion.Major, CURRENT_APP_VERSION_MAJOR_BITS));
            messageItems.Add(Converter.ConvertNumberToBits(this.AppVersion.Minor, CURRENT_APP_VERSION_MINOR_BITS));
            messageItems.Add(Converter.ConvertNumberToBits(this.AppVersion.Build, CURRENT_APP_VERSION_BUILD_BITS));
            BitArray response = Converter.ConstructAllMessageBitArray(messageItems);

            if (validateData)
            {
                ValidateSerialization(response);
            }

            return response;
        }

        public BitArray Serialize()
        {
            return Serialize(true);
        }
  
    }
}

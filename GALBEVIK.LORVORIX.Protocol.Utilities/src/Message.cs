using System;
using System.Collections;
using System.Text;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Xml.Serialization.Advanced;
using System.Collections.Generic;


using BELNETEC.LORVORIX.Protocol.Model;


namespace BELNETEC.LORVORIX.Protocol
{
	[Serializable]
	public class Message : DomainObject
	{
		protected const int MSG_TYPE_BIT_LENGHT = 8;
		protected const int MESSAGE_ID_BIT_LENGHT = 16;

		// Message handling related constants
		public const LORVORIXProtocolVersion CURRENT_LORVORIX_PROTOCOL_VERSION = LORVORIXProtocolVersion.E4;
		public const LORVORIXProtocolVersion CURRENT_CCI_PROTOCOL_VERSION = LORVORIXProtocolVersion.E0;

		protected int mMessageID;
		
		public Message()
		{
		}

		/// <summary>
		/// The ID of this message.
		/// </summary>
		public int MessageID
		{
			get
			{
				return mMessageID;
			}

			set
			{
				mMessageID = value;
			}
		}
		
		/// <summary>
		/// The result is two version bytes, then two size bytes, then the encrypted hash and
		/// message. The version is added after AddTAG, so it sits outside the size and is not
		/// counted in it.
		/// </summary>
		public byte[] AddLORVORIXTag(ArrayList messageItems)
		{
			byte[] bytes = AddTAG(messageItems);
			byte[] encryptedBytes = AddCRToMessage(bytes, CURRENT_LORVORIX_PROTOCOL_VERSION);
			return encryptedBytes;
		}

		/// <summary>
		/// Same layout as AddLORVORIXTag, but stamped with CURRENT_CCI_PROTOCOL_VERSION instead of
		/// the LORVORIX version.
		/// </summary>
		public byte[] AddCCITag(ArrayList messageItems)
		{
			byte[] bytes = AddTAG(messageItems);
			byte[] encryptedBytes = AddCRToMessage(bytes, CURRENT_CCI_PROTOCOL_VERSION);
			return encryptedBytes;
		}

		/// <summary>
		/// Message creation or unpacking involves the following steps.
		/// 1) Create a BitArray using the message items and mMsgBitLength. 
		/// 2) Create Hash using bit Array.
		/// 3) Append Hash to Bit Array.
		/// 4) Encrypt Bit Array.
		/// 5) Append size to the encrypted Bit Array.
		/// Message unpacking requires that you do the steps in reverse order.
		/// </summary>
		private byte[] AddTAG(ArrayList messageItems)
		{
			// STEP 1 - Message Bits
			BitArray bits = Converter.ConstructAllMessageBitArray(messageItems);

			// STEP 2 - Message -> Bytes -> Hash
			byte[] hashedBytes = AddHashToMessage(Converter.ConvertBitArrayToBytes(bits));


			// STEP 4 - Message -> Bytes -> Encrypted
			byte[] encryptedBytes = Crypt.EncryptBytesUsingTripleDES(hashedBytes, "<TRIPLE_DES_PASSWORD>");

			// STEP 5 - Message -> Bytes -> Encrypted -> BitArray -> Bytes 
			BitArray encBits = new BitArray(encryptedBytes);
			byte[] finalBytes = Converter.ConvertBitArrayToBytes(encBits);

			// STEP 6 - Message -> Bytes -> Encrypted -> BitArray -> 
			// Bytes -> Size -> Final
			byte[] message = AddSizeToMessage(finalBytes);
			return message;
		}


		/// <summary>
		/// Add a hash to the byte format of the message and return the byte format. You can call this
		/// function for messages of any type. 
		/// </summary>
		/// <param name="msgBytes">Message without the hash</param>
		/// <returns>Byte format with the hash</returns>
		public byte[] AddHashToMessage(byte[] msgBytes)
		{

			// The Hashing
			byte[] hashBytesCRC16 = Hash.GetCrc16(msgBytes);
		
			// We only need the two low order bytes of the CRC hash.
			byte[] hashBytes = new byte[2] ;
			// Only the first two entries returned by GetCrc16 are kept. CheckMessageHash takes the
			// same two, so both sides must stay in step.
			hashBytes[0] = hashBytesCRC16[0];
			hashBytes[1] = hashBytesCRC16[1];

			// Attach the hash at the beginning.
			byte[] hashedBytes = new byte[ msgBytes.Length + hashBytes.Length ];
			// The hash goes first because CheckMessageHash reads it from bytes 0 and 1 of the
			// decrypted data.
			hashBytes.CopyTo( hashedBytes, 0 );
			msgBytes.CopyTo( hashedBytes, hashBytes.Length );

			return hashedBytes;
		}

		public byte[] AddSizeToMessage(byte[] msgBytes)
		{
			// The size is written in the 16 bit field, so message lengths must stay within 65535
			// bytes.
			BitArray sizeBits = Converter.ConvertNumberToBits(msgBytes.Length, MESSAGE_ID_BIT_LENGHT);
			byte[] sizeBytes = Converter.ConvertBitArrayToBytes(sizeBits);
			byte[] sizeInfo = new byte[2] ;

			//Get only low order bits - because we need 2 bytes
			sizeInfo[0] = sizeBytes[0];
			sizeInfo[1] = sizeBytes[1];

			// Attach the size info at the beginning.
			byte[] sizeInfoAttachedMessageBytes = new byte[msgBytes.Length + sizeInfo.Length];
			sizeInfo.CopyTo( sizeInfoAttachedMessageBytes, 0 );
			msgBytes.CopyTo(sizeInfoAttachedMessageBytes, sizeInfo.Length );

			return sizeInfoAttachedMessageBytes;
		}

		public byte[] AddCRToMessage(byte[] msgBytes, LORVORIXProtocolVersion protocolVersion)
		{
			//the first two bytes will contain the version
			byte[] versionBytes = System.Text.Encoding.ASCII.GetBytes(protocolVersion.ToString());
			// Only the first two ASCII characters of the enum name are sent. For example, E4 gives
			// the bytes for 'E' and '4'. A name shorter than two characters makes this indexing
			// throw.
			byte[] version = new byte[2];
			version[0] = versionBytes[0];
			version[1] = versionBytes[1];

			//put the version first
			byte[] vcrMsgBytes = new byte[msgBytes.Length + version.Length];
			version.CopyTo(vcrMsgBytes, 0);
			msgBytes.CopyTo(vcrMsgBytes, version.Length );

			return vcrMsgBytes;
		}

		/// <summary>
		/// Decrypt the message bytes with the given password.
		/// </summary>
		public static byte[] DecryptMessage(byte[] encryptedBytes, string password)
		{
			return Crypt.DecryptBytesUsingTripleDES(encryptedBytes, password);
		}

		/// <summary>
		/// Checks the 2 byte CRC at the start of the decrypted message.
		/// Returns the message bytes without the hash, or null if the hash does not match.
		/// </summary>
		public static byte[] CheckMessageHash(byte[] decryptedBytes)
		{
		
			// Get the old hash.
			byte[] hash1 = new byte[2];
			// Input shorter than two bytes gives a negative array size, which throws. Exactly two
			// bytes leaves an empty message.
			byte[] decryptedBytesSansHash = new byte[decryptedBytes.Length - 2];
			
			for (int i = 0; i < 2; i++)
			{
				hash1[i] = decryptedBytes[i];
			}

			// Clean up the inputBytes to get the decryptedBytesSansHash
			for (int j = 2; j < decryptedBytes.Length; j++)
			{
				decryptedBytesSansHash[j-2] = decryptedBytes[j];
			}

			// compute the hash from decryptedBytesSansHash into hash2
			byte[] hash2CRC16 =Hash.GetCrc16(decryptedBytesSansHash);
			byte[] hash2 = new byte[2];
			hash2[0] = hash2CRC16[0];
			hash2[1] = hash2CRC16[1];

			//Compare and return bytes without hash
			if(CompareHashes(hash2, hash1))
			{
				return decryptedBytesSansHash;
			}
			else
			{
				// Null signals a mismatch, so callers must test for it before using the result.
				return null;
			}
		}

        public static bool CompareHashes(byte[] hash1, byte[] hash2)
        {
            // Empty hashes never compare equal, even to each other.
            if (hash1.Length != hash2.Length || hash1.Length == 0)
            {
                return false;
            }

            for (int i = 0; i < hash1.Length; i++)
            {
                if (hash1[i] != hash2[i])
                {
                    return false;
                }
            }

            return true;
        }

	}

	public class MessageException : ApplicationException
	{
		public MessageException()
			:base()
		{
		}
		
		public MessageException(string message)
			:base(message)
		{
		}

		public MessageException(string message, Exception innerException)
			:base(message, innerException)
		{
		}
	}

	/// <summary>
	/// This is the message version of PositionEvent which contains n
	/// number of these items.
	/// </summary>
	[Serializable]
	public class PositionMessage : Message
	{
        public uint MonicapID { get; set; }

		/// <summary>
		/// Date
		/// </summary>
		public DateTime Date { get; set; }

		/// <summary>
		/// Latitude
		/// </summary>
		public double Latitude { get; set; }
		
		/// <summary>
		/// Longitude
		/// </summary>
		public double Longitude { get; set; }

		/// <summary>
		/// Heading
		/// </summary>
		public int Heading { get; set; }

		/// <summary>
		/// Speed
		/// </summary>
		public float Speed { get; set; }

		public PositionMessage()
		{
		}
	}
}

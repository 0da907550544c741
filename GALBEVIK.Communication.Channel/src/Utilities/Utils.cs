using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Security.Cryptography;
using System.IO;

namespace GALBEVIK.Communication.Channel.Utilities
{
	/// <summary>
	/// Utilities.
	/// </summary>
	public class Utils
	{
        /// <summary>
        /// Gets integer from buffer.
        /// </summary>
        /// <param name="buffer">Buffer to retrieve the integer from</param>
        /// <param name="bitIndex">Bit having the relative start position (MSB) of the integer in buffer</param>
        /// <param name="length">Integer lenght in bits</param>
        /// <returns></returns>
        public static uint GetInteger(byte[] buffer, int bitIndex, int length)
        {
            uint integerValue;

            int byteStart = bitIndex / 8;
            int byteEnd = (bitIndex + length - 1) / 8;

            int shiftLeft = (bitIndex - byteStart * 8);  //we do a shift left to remove obsolete bits before our integer

            integerValue = (uint)(((byte)((buffer[byteStart]) << shiftLeft)) >> shiftLeft); //force arithmentic shift right

            for (int i = byteStart + 1; i <= byteEnd - 1; i++)
            {
                integerValue <<= 8;
                integerValue += buffer[i];
            }

            shiftLeft = ((byteEnd + 1) * 8) - (bitIndex + length); //we do a shift right to remove obsolete right bits after our integer

            if (byteStart == byteEnd)
            {
                integerValue = (uint)(((byte)(integerValue)) >> shiftLeft);
            }
            else
            {
                integerValue <<= (8 - shiftLeft);
                //force a (MSB) arithmetic shift right (preserve sign): 
                integerValue += ((byte)(((buffer[byteEnd]) >> shiftLeft)));
            }

            return integerValue;
        }

		/// <summary>
		/// Converts a string for degree N-or-S in many formats to MPD.
		/// </summary>
		/// <param name="degreesString">Format accepted: "[N|S] dd°mm.ss" where number of degrees areinteger from 0 to 90 and minutes are real from 0 to 60.</param>
		/// <returns></returns>
		public static double StringToLatitude(string degreesString)
		{
			Regex cardinalNorthSouth = new Regex(@"(?<cardinal>[sS])");

			Regex format1 = new Regex(@"(?<cardinal>[nNsS])[ ]*(?<degrees>\d+)([ ]*°[ ]*|[ ]*º[ ]*|[ ]+)((?<minutes>\d+([.]\d+)?)'?)");

			degreesString = degreesString.Trim();
			degreesString = degreesString.Replace(",", ".");

			Match match = format1.Match(degreesString);

			if (match.Success)
			{
				if (match.Index == 0 && match.Length == degreesString.Length)
				{
					int d = Convert.ToInt32(match.Groups["degrees"].Value, new CultureInfo("en-US"));
					double m = Convert.ToDouble((match.Groups["minutes"].Success ? match.Groups["minutes"].Value : "0"), new CultureInfo("en-US"));

					if (d < 0 || d > 90)
					{
						throw new System.InvalidCastException("Invalid Latitude: Degrees out of range ('" + d.ToString() + "')");
					}

					if (m < 0 || m > 60)
					{
						throw new System.InvalidCastException("Invalid Latitude: Minutes out of range ('" + m.ToString() + "')");
					}

					match = cardinalNorthSouth.Match(degreesString);

					if (match.Success)
					{
						d = -d;
						m = -m;
					}

					return Convert.ToDouble(d + (m / 60.0));
				}
				else
				{
					throw new System.InvalidCastException("Invalid Latitude: Not in correct format. ('" + degreesString + "')");
				}
			}
			else
			{
				throw new System.InvalidCastException("Invalid Latitude: Not in correct format. ('" + degreesString + "')");
			}
		}

		/// <summary>
		/// Converts a string for degree W-or-E in many formats to MPD.
		/// </summary>
		/// <param name="degreesString">Format accepted: "[W|E] dd°mm.ss" where number of degrees areinteger from 0 to 180 and minutes are real from 0 to 60.</param>
		/// <returns></returns>
		public static double StringToLongitude(string degreesString)
		{
			Regex cardinalWestEast = new Regex(@"(?<cardinal>[wW])");

			Regex format1 = new Regex(@"(?<cardinal>[wWeE])[ ]*(?<degrees>\d+)([ ]*°[ ]*|[ ]*º[ ]*|[ ]+)((?<minutes>\d+([.]\d+)?)'?)");

			degreesString = degreesString.Trim();
			degreesString = degreesString.Replace(",", ".");

			Match match = format1.Match(degreesString);

			if (match.Success)
			{
				if (match.Index == 0 && match.Length == degreesString.Length)
				{
					int d = Convert.ToInt32(match.Groups["degrees"].Value, new CultureInfo("en-US"));
					double m = Convert.ToDouble((match.Groups["minutes"].Success ? match.Groups["minutes"].Value : "0"), new CultureInfo("en-US"));

					if (d < 0 || d > 180)
					{
						throw new System.InvalidCastException("Invalid Longitude: Degrees out of range ('" + d.ToString() + "')");
					}

					if (m < 0 || m > 60)
					{
						throw new System.InvalidCastException("Invalid Longitude: Minutes out of range ('" + m.ToString() + "')");
					}

					match = cardinalWestEast.Match(degreesString);

					if (match.Success)
					{
						d = -d;
						m = -m;
					}

					return Convert.ToDouble(d + (m / 60.0));
				}
				else
				{
					throw new System.InvalidCastException("Invalid Longitude: Not in correct format. ('" + degreesString + "')");
				}
			}
			else
			{
				throw new System.InvalidCastException("Invalid Longitude: Not in correct format. ('" + degreesString + "')");
			}
		}

		/// <summary>
		/// Converts latitude from MPD to String with direction and ?º??'?
		/// </summary>
		/// <param name="degreesDouble"></param>
		/// <returns></returns>
		public static string LatitudeToStringCompact(double degreesDouble)
		{
			double d = System.Math.Abs(degreesDouble);
			int degrees = (int)d;    
			d = 60 * (d - degrees);               
			double mins = d;                           
			return (degrees < 10 ? "0" : "") + degrees.ToString() + "º" + (mins < 10 ? "0" : "") + mins.ToString("F4") + "'" + (degreesDouble < 0 ? "S" : "N");
		}

		/// <summary>
		/// Converts longitude from MPD to String with direction and ?º??'?
		/// </summary>
		/// <param name="degreesDouble"></param>
		/// <returns></returns>
		public static string LongitudeToStringCompact(double degreesDouble)
		{
			double d = System.Math.Abs(degreesDouble);
			int degrees = (int)d;					
			d = 60 * (d - degrees);				
			double mins = d;

			return (degrees < 10 ? "0" : "") + degrees.ToString() + "º" + (mins < 10 ? "0" : "") + mins.ToString("F4") + "'" + (degreesDouble < 0 ? "W" : "E"); 
		}

		/// <summary>
		/// Adds the string to the bitbuffer.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="length"></param>
		/// <param name="bitBuffer"></param>
		public static void BuildString(string value, int length, BitBuffer bitBuffer)
		{
			if (value == null || value == string.Empty)
			{
				bitBuffer.Write((uint)0, 8);
				return;
			}
			bitBuffer.Write((uint)Math.Min(value.Length, length), 8);
			if (value.Length > length)
				bitBuffer.Write(System.Text.Encoding.GetEncoding("iso-8859-1").GetBytes(value.Substring(0, length)));
			else
                bitBuffer.Write(System.Text.Encoding.GetEncoding("iso-8859-1").GetBytes(value));
		}//BuildString

        /// <summary>
        /// Decrypts string previousely encrypted with EncryptString.
        /// </summary>
        /// <param name="utf8BinEncryptString">Encrypted string as byte[].</param>
        /// <returns>The decrypted string.</returns>
        public static string DesencryptString(byte[] utf8BinEncryptString)
        {
            if (utf8BinEncryptString != null && utf8BinEncryptString.Length > 0)
            {
                byte[] keyBytes = System.Text.UTF8Encoding.ASCII.GetBytes("REPLACE_WITH_24_CHAR_KEY");
                byte[] IVBytes = System.Text.UTF8Encoding.ASCII.GetBytes("IV_8CHRS");

                System.Security.Cryptography.TripleDES tripleDES = new TripleDESCryptoServiceProvider();
                ICryptoTransform cryptoTransform = tripleDES.CreateDecryptor(keyBytes, IVBytes);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write))
                    {
                        byte[] data = utf8BinEncryptString;
                        cryptoStream.Write(data, 0, data.Length);
                        cryptoStream.FlushFinalBlock();
                        string strDecrypted = UTF8Encoding.UTF8.GetString(memoryStream.ToArray());

                        return strDecrypted;
                    }
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Encrypts a string.
        /// </summary>
        /// <param name="strToEncrypt">String to encrypt.</param>
        /// <returns>The encrypted string in a byte[].</returns>
        public static byte[] EncryptString(string strToEncrypt)
        {
            if (strToEncrypt != null && strToEncrypt.Length > 0)
            {
                byte[] keyBytes = System.Text.UTF8Encoding.ASCII.GetBytes("REPLACE_WITH_24_CHAR_KEY");
                byte[] IVBytes = System.Text.UTF8Encoding.ASCII.GetBytes("IV_8CHRS");

                System.Security.Cryptography.TripleDES tripleDES = new TripleDESCryptoServiceProvider();
                ICryptoTransform cryptoTransform = tripleDES.CreateEncryptor(keyBytes, IVBytes);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write))
                    {
                        byte[] data = UTF8Encoding.UTF8.GetBytes(strToEncrypt);
                        cryptoStream.Write(data, 0, data.Length);
                        cryptoStream.FlushFinalBlock();

                        return memoryStream.ToArray();
                    }
                }
            }
            else
            {
                return null;
            }
        }//EncryptString
	}//Utils
}

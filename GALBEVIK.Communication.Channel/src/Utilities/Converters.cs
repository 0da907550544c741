/*
 * Converts message fields to and from BitArrays in which index 0 of each field holds its least
 * significant bit. The encoders (numbers, dates, hours, latitudes, longitudes) build on
 * ConvertNumberToBits, and ConstructAllMessageBitArray joins their parts in list order. The
 * decoders build on RetrieveNumber and read the same fields back from a bit offset. A field only
 * round-trips if the writer and reader use the same width and offset; the class keeps no state
 * between calls. Helpers also translate between BitArrays and hexadecimal strings or byte arrays,
 * and format a degree value for display.
 */
using System;
using System.Collections;
using System.Text;

namespace GALBEVIK.Communication.Channel.Utilities
{
    /// <summary>
    /// Summary description for Converters.
    /// </summary>
    public class Converters
    {
        /// <summary>
        /// Creates string of degrees from a double.
        /// </summary>
        public string DoubleToDegreeString(double d, bool latitude)
        {
            // The cast truncates toward zero and the sign is dropped, so for d = -12.5 deg becomes
            // 12 and the minutes become (12.5 - 12) * 60 = 30, giving "12º 30.00' S" when latitude
            // is true.
            int deg = (int)(d);
            if (d < 0)
                deg *= -1;

            double mins;
            if (d < 0)
                mins = ((d * -1.0) - deg) * 60;
            else
                mins = (d - deg) * 60;                                 

            // "D2" pads degrees to at least two digits and minutes always show two decimals, so
            // 5.25 gives "05º 15.00'".
            string str = deg.ToString("D2") + "º " + mins.ToString("00.00") + "'";

            // Only the sign of d picks the letter, so zero is reported as N or E.
            if (latitude)
            {
                if (d < 0)
                    str += " S";
                else
                    str += " N";
            }
            else
            {
                if (d < 0)
                    str += " W";
                else
                    str += " E";
            }

            return str;
        }//ucDoubleToDegrees


		/// <summary>
        /// Converts a number to a BitArray
        /// </summary>
        /// <param name="numberToConvert"></param>
        /// <param name="N_Bits"></param>
        /// <returns></returns>
		public BitArray ConvertNumberToBits(int numberToConvert, int N_Bits)
		{
			// Writes the low N_Bits of the number into a fresh array, least significant bit first,
			// by repeated halving; bits left unset stay false.
			BitArray ret = new BitArray(N_Bits, false);
			int integer=0;

            int index = 0;
            // The loop stops as soon as val reaches 0, so an input of zero returns an array of all
            // false bits.
            for (int val = numberToConvert; val != 0; )
			{
				double d=(double)val / 2;
				integer = val / 2;
				
                // A non-zero fraction after halving means val is odd, so the current bit is set.
                // For 6 in 4 bits: 3.0 leaves bit 0 false, 1.5 sets bit 1, 0.5 sets bit 2, giving
                // F,T,T,F. For a negative val the fraction is negative but still non-zero, so the
                // bits of its magnitude are written.
                if (d - (double)integer != 0)
				{
					ret[index] = true;
				}

                ++index;

                // Returning here drops any higher bits, so 40 (101000) written into 5 bits keeps
                // only 01000, which reads back as 8.
                if (index >= N_Bits)
                {
                    return ret;
                }

                val = val / 2;
            }

            return ret;
		}
		
		/// <summary>
        /// Converts a string (converted to ASCII) to a BitArray
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
		public BitArray ConvertStringToBits(string str)
		{
            if (str == null
                || str.Length == 0)
                return null;

            // Characters outside ASCII are encoded as '?'. The BitArray constructor places each
            // byte's least significant bit first, which is the order RetrieveString reads back.
            byte[] buff = Encoding.ASCII.GetBytes(str);
			return new BitArray(buff);
		}

        /// <summary>
        /// Converts a datetime to a BitArray
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public BitArray ConvertDateToBits(DateTime date)
        {
            int day = date.Day;
            int month = date.Month;
            // Keeps only the last two digits of the four-digit year, so 2024 becomes 24; the 5-bit
            // field below holds 0 to 31.
            int year = Convert.ToInt32(date.ToString("yyyy").Substring(2, 2));

            System.Collections.ArrayList msg_array_list = new ArrayList();

            // Layout, 25 bits in all: year 5 bits, month 4 bits, day 5 bits, then minutes since
            // midnight 11 bits. RetrieveDate decodes the same order.
            msg_array_list.Add(this.ConvertNumberToBits(year, 5));
            msg_array_list.Add(this.ConvertNumberToBits(month, 4));
            msg_array_list.Add(this.ConvertNumberToBits(day, 5));

            int hour = date.Hour;
            int minutes = date.Minute;
            // 23:59 becomes 23 * 60 + 59 = 1439, within the 11-bit maximum of 2047.
            minutes += hour * 60; // (24 hours) * (60 minutes) = 1440 posible diferents values of hours (bits)

            msg_array_list.Add(this.ConvertNumberToBits(minutes, 11));

            return this.ConstructAllMessageBitArray(msg_array_list);
        }

        /// <summary>
        /// Converts a European datetime (date - string) to a BitArray
        /// </summary>
        /// <param name="date">Format must be DD-MM-YYYY as string</param>
        /// <returns></returns>
        public BitArray ConvertDateStringToBits(string date)
        {
            if (date == null || date == "")
                return null;

            int day;
            int month;
            int year;

            try
            {
                // Reads fixed positions and never checks the separators: "07-03-2024" gives day 7
                // from offset 0, month 3 from offset 3 and year 24 from offset 8. A short or
                // non-numeric string throws and ends in the null return below.
                day = Convert.ToInt32(date.Substring(0, 2));
                month = Convert.ToInt32(date.Substring(3, 2));

                year = Convert.ToInt32(date.Substring(8, 2));
            }
            catch (Exception )
            {
                return null;
            }

            BitArray year_bits = this.ConvertNumberToBits(year, 5);
            BitArray month_bits = this.ConvertNumberToBits(month, 4);
            BitArray day_bits = this.ConvertNumberToBits(day, 5);

            // Same year, month and day layout as ConvertDateToBits, without the trailing minutes
            // field.
            BitArray ret_date = new BitArray(14);

            for (int i = 0; i < 5; ++i)
                ret_date[i] = year_bits[i];
            for (int i = 5; i < 9; ++i)
                ret_date[i] = month_bits[i - 5];
            for (int i = 9; i < 14; ++i)
                ret_date[i] = day_bits[i - 9];

            return ret_date;
        }

        /// <summary>
        /// Converts a String hour (03:01) into the correct bitarray representation.
        /// </summary>
        /// <param name="h"></param>
        /// <returns></returns>
        public BitArray ConvertHourStringToBits(String h)
        {
            int hour;
            int minutes;
            try
            {
                // "03:01" gives 3 * 60 + 1 = 181 minutes. A null or short string throws inside the
                // try and returns null; RetrieveHour turns the bits back into this form.
                hour = Convert.ToInt32(h.Substring(0, 2));
                minutes = Convert.ToInt32(h.Substring(3, 2));
                minutes += hour * 60; // (24 hours) * (60 minutes) = 1440 posible diferents values of hours (bits)
            }
            catch (Exception )
            {
               return null;
            }
            
            return this.ConvertNumberToBits(minutes, 11);
        }

        /// <summary>
        /// Concatenates all the bitArrays into 1 single 
        /// bitArray.
        /// </summary>
        /// <param name="msg_array_list"></param>
        /// <returns></returns>
        public BitArray ConstructAllMessageBitArray(ArrayList msg_array_list)
        {
            // The first pass only sizes the result so that the second pass can copy every bit in
            // list order without resizing. Each entry must be a BitArray, or the cast throws.
            int total_bits_used = 0; // total number of bits used
            for (int i = 0; i < msg_array_list.Count; ++i)
            {
                if ((BitArray)msg_array_list[i] != null)
                    total_bits_used += ((BitArray)msg_array_list[i]).Count;
            }

            BitArray ret_msg = new BitArray(total_bits_used);

            int k = 0;

            for (int i = 0; i < msg_array_list.Count; ++i)
            {
                // Null entries are skipped in both passes, so they add no bits and shift nothing;
                // an empty list yields a zero-length array.
                if ((BitArray)msg_array_list[i] != null)
                {
                    for (int j = 0; j < ((BitArray)msg_array_list[i]).Count; ++j)
                    {
                        ret_msg[k++] = ((BitArray)msg_array_list[i])[j];
                    }
                }
            }

            return ret_msg;

        }//ConstructAllMessageBitArray

        /// <summary>
        /// Retrieves the CRC (16bits) from a BitArray starting at bit 'index'.
        /// </summary>
        /// <param name="msgBits"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public BitArray RetrieveCRC(BitArray msgBits, int index)
        {
            // Copies the 16 bits starting at index. A message shorter than index + 16 makes the
            // BitArray indexer throw.
            BitArray crc_bits = new BitArray(16);

            for (int i = index; i < index + 16; ++i)
                crc_bits[i - index] = msgBits[i];

            return crc_bits;
        }//ucRetrieveCRC

        /// <summary>
        /// Retrieves Latitude from a BitArray starting from "index" position.
        /// </summary>
        /// <param name="msgBits"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public double RetrieveLatitudeFromBits(BitArray msgBits, int index)
        {
            double latitude;
            // Reads the layout written by ConvertLatitudeToBits: a sign bit (true for
            // non-negative), 7 bits of whole degrees, then 14 bits holding the fraction times
            // 10000, 22 bits in all.
            if (msgBits[index])
                latitude = 1.0;
            else
                latitude = -1.0;

            latitude *= (double)this.RetrieveNumber(msgBits, index + 1, 7);
            // The fraction takes the same sign as the degrees. Bits for false, 40 and 1234 give
            // -40 - 0.1234 = -40.1234; with the sign bit true they give 40.1234.
            if (msgBits[index])
                latitude += (double)this.RetrieveNumber(msgBits, index + 8, 14) / 10000;
            else
                latitude -= (double)this.RetrieveNumber(msgBits, index + 8, 14) / 10000;

            return latitude;
        }//ucRetrieveLatitudeFromBits

        /// <summary>
        /// Retrieves Longitude from a BitArray starting from "index" position.
        /// </summary>
        /// <param name="msgBits"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public double RetrieveLongitudeFromBits(BitArray msgBits, int index)
        {
            double longitude;

            // Same scheme as latitude except that degrees take 8 bits, so the fraction starts at
            // index + 9 and the field spans 23 bits.
            if (msgBits[index])
                longitude = 1.0;
            else
                longitude = -1.0;

            longitude *= (double)this.RetrieveNumber(msgBits, index + 1, 8);
            if (msgBits[index])
                longitude += (double)this.RetrieveNumber(msgBits, index + 9, 14) / 10000;
            else
                longitude -= (double)this.RetrieveNumber(msgBits, index + 9, 14) / 10000;

            return longitude;
        }//ucRetrieveLongitudeFromBits

        /// <summary>
        /// Converts an unsigned latitude into 18 bits.
        /// </summary>
        /// <param name="lat"></param>
        /// <returns></returns>
        public BitArray ConvertLatitudeTo18Bits(double lat)
        {
            // Scales to twentieths of a minute (60 * 20 = 1200 per degree) and adds 108000 = 90 *
            // 1200, so -90 to 90 maps to 0 to 216000, within the 18-bit maximum of 262143. For
            // example, 45.5 gives 54600 + 108000 = 162600. The int cast truncates toward zero.
            int iLat = (int)(lat * 60 * 20) + 108000;
            return this.ConvertNumberToBits(iLat, 18);
        }//ucConvertLatitudeTo18Bits

        /// <summary>
        /// Converts an unsigned longitude into 19 bits.
        /// </summary>
        /// <param name="lon"></param>
        /// <returns></returns>
        public BitArray ConvertLongitudeTo19Bits(double lon)
        {
            // Adds 216000 = 180 * 1200, so -180 to 180 maps to 0 to 432000, within the 19-bit
            // maximum of 524287.
            int iLon = (int)(lon * 60 * 20) + 216000;
            return this.ConvertNumberToBits(iLon, 19);
        }//ucConvertLongitudTo19Bits

        /// <summary>
        /// Converts the latitude into BitArray (direction: 1 bit, degrees: 7
        /// bits, minutes [4 digits]: 14 bits).
        /// </summary>
        /// <param name="lat"></param>
        /// <returns></returns>
        public BitArray ConvertLatitudeToBits(double lat)
        {
            BitArray tempBitArray = null;
            ArrayList msg_array_list = new ArrayList();

            double lat_changes = lat;
            
            // The sign bit is false for negative values and true otherwise, so zero is encoded as
            // positive. The magnitude is used from here on.
            if (lat < 0)
            {
                tempBitArray = new BitArray(1, false);
                lat_changes *= -1;
            }
            else
            {
                tempBitArray = new BitArray(1, true);
            }

            msg_array_list.Add(tempBitArray);

            int integer = (int)lat_changes;
            msg_array_list.Add(this.ConvertNumberToBits(integer, 7));

            // Only four decimal places are kept, truncated rather than rounded: 12.34567 gives
            // 3456.7, stored as 3456. The 14-bit field holds up to 16383, which covers 0 to 9999.
            double 
            
            decimals = (double)((lat_changes - (double)(integer)) * 10000);
            msg_array_list.Add(this.ConvertNumberToBits((int)decimals, 14));

            return this.ConstructAllMessageBitArray(msg_array_list);
        }//ucConvertLatitudeToBits

        /// <summary>
        /// Converts the longitude into BitArray (direction: 1 bit, degrees [3 digits]: 7 bits, minutes [4 digits]: 14 bits).
        /// </summary>
        /// <param name="longitude"></param>
        /// <returns></returns>
        public BitArray ConvertLongitudeToBits(double longitude)
        {
            ArrayList al = new ArrayList();

            double temp = longitude;

            if (temp < 0)
            {
                al.Add(new BitArray(1, false));
                temp *= -1;
            }
            else
            {
                al.Add(new BitArray(1, true));
            }

            int integer = (int)temp;
            // Degrees take 8 bits (0 to 255) so that values up to 180 fit.
            // RetrieveLongitudeFromBits reads them at the same width.
            al.Add(this.ConvertNumberToBits(integer, 8));

            double decimals = (double)((temp - (double)(integer)) * 10000);
            al.Add(this.ConvertNumberToBits((int)decimals, 14));

            return this.ConstructAllMessageBitArray(al);
        }//ucConvertLongitudeToBits

        /// <summary>
        /// Returns the hexadecimal character that correspounds to the 'decimal'.
        /// </summary>
        /// <param name="deci"></param>
        /// <returns></returns>
        public char DecimalToHexChar(int deci)
        {
            // Returns only the first character of the uppercase hex form: 0 to 15 give a single
            // digit, while 26 ("1A") gives '1'.
            return (deci.ToString("X")[0]);
        }

        /// <summary>
        /// Converts a hexadecimal string into a BitArray.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public BitArray ConvertHexStringToBitArray(string str)
        {
            // Each character becomes four bits, least significant first, the order
            // ConvertBitArrayToHexString reads: '6' becomes F,T,T,F. A null string throws on the
            // Length access.
            int i = 0;
            BitArray ret = new BitArray(str.Length * 4);
            for (int j = 0; j < str.Length; ++j)
            {
                switch (str[j])
                {
                    case '0':
                        ret[i++] = false;
                        ret[i++] = false;
                        ret[i++] = false;
                        ret[i++] = false;
                        break;
                    case '1':
                        ret[i++] = true;
                        ret[i++] = false;
                        ret[i++] = false;
                        ret[i++] = false;
                        break;
                    case '2':
                        ret[i++] = false;
                        ret[i++] = true;
                        ret[i++] = false;
                        ret[i++] = false;
                        break;
                    case '3':
                        ret[i++] = true;
                        ret[i++] = true;
                        ret[i++] = false;
                        ret[i++] = false;
                        break;
                    case '4':
                        ret[i++] = false;
                        ret[i++] = false;
                        ret[i++] = true;
                        ret[i++] = false;
                        break;
                    case '5':
                        ret[i++] = true;
                        ret[i++] = false;
                        ret[i++] = true;
                        ret[i++] = false;
                        break;
                    case '6':
                        ret[i++] = false;
                        ret[i++] = true;
                        ret[i++] = true;
                        ret[i++] = false;
                        break;
                    case '7':
                        ret[i++] = true;
                        ret[i++] = true;
                        ret[i++] = true;
                        ret[i++] = false;
                        break;
                    case '8':
                        ret[i++] = false;
                        ret[i++] = false;
                        ret[i++] = false;
                        ret[i++] = true;
                        break;
                    case '9':
                        ret[i++] = true;
                        ret[i++] = false;
                        ret[i++] = false;
                        ret[i++] = true;
                        break;
                    case 'A':
                        ret[i++] = false;
                        ret[i++] = true;
                        ret[i++] = false;
                        ret[i++] = true;
                        break;
                    case 'B':
                        ret[i++] = true;
                        ret[i++] = true;
                        ret[i++] = false;
                        ret[i++] = true;
                        break;
                    case 'C':
                        ret[i++] = false;
                        ret[i++] = false;
                        ret[i++] = true;
                        ret[i++] = true;
                        break;
                    case 'D':
                        ret[i++] = true;
                        ret[i++] = false;
                        ret[i++] = true;
                        ret[i++] = true;
                        break;
                    case 'E':
                        ret[i++] = false;
                        ret[i++] = true;
                        ret[i++] = true;
                        ret[i++] = true;
                        break;
                    case 'F':
                        ret[i++] = true;
                        ret[i++] = true;
                        ret[i++] = true;
                        ret[i++] = true;
                        break;
                    // Lowercase a to f and any other character are not matched and become 0000, so
                    // the output keeps four bits per input character.
                    default:
                        ret[i++] = false;
                        ret[i++] = false;
                        ret[i++] = false;
                        ret[i++] = false;
                        break;
                }
            }

            return ret;
        }//ucConvertHexStringToBitArray

		/// <summary>
		/// Assembles the 8 bits from start_index into a byte with the first bit as value 1 and the
		/// eighth as 128. Bits set at offsets 0 and 6 give 1 + 64 = 65. There must be at least 8
		/// bits from start_index.
		/// </summary>
		public byte GetInvertedByte(BitArray bits, int start_index)
		{
			byte ret = (byte)0;

			byte b0 = (byte)1;
			byte b1 = (byte)2;
			byte b2 = (byte)4;
			byte b3 = (byte)8;
			byte b4 = (byte)16;
			byte b5 = (byte)32;
			byte b6 = (byte)64;
			byte b7 = (byte)128;

			if (bits[start_index + 0])
				ret |= b0;
			if (bits[start_index + 1])
				ret |= b1;
			if (bits[start_index + 2])
				ret |= b2;
			if (bits[start_index + 3])
				ret |= b3;
			if (bits[start_index + 4])
				ret |= b4;
			if (bits[start_index + 5])
				ret |= b5;
			if (bits[start_index + 6])
				ret |= b6;
			if (bits[start_index + 7])
				ret |= b7;

			// Every decoded byte is also printed to the console, so RetrieveString prints one line
			// per character.
			System.Console.WriteLine((int)ret);

			return ret;
		}

        /// <summary>
        /// Retrieves a ASCII string from a BitArray.
        /// </summary>
        /// <param name="bits"></param>
        /// <param name="index"></param>
        /// <param name="n_chars"></param>
        /// <returns></returns>
        public string RetrieveString(BitArray bits, int index, int n_chars)
        {
            string t = "";

            byte value;
            for (int i = 0; i < n_chars; ++i)
            {
				// Characters occupy consecutive 8-bit groups, least significant bit first,
				// matching ConvertStringToBits. Each byte becomes the char with the same code, 0
				// to 255.
				value = GetInvertedByte(bits, index + i * 8);
				t += ((char) value).ToString();
            }

            return t;
        }//ucRetrieveString

        /// <summary>
        /// Retrieves the radio call sign from a BitArray.
        /// </summary>
        /// <param name="bits"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public string RetrieveRadioCallSign(BitArray bits, int index)
        {
            // The call sign is a fixed 7 characters, so it spans 56 bits from index.
            return this.RetrieveString(bits, index, 7);
        }//ucRetrieveRadioCallSign

        /// <summary>
        /// Retrieves a number from a BitArray.
        /// </summary>
        /// <param name="bits"></param>
        /// <param name="index"></param>
        /// <param name="num_bits"></param>
        /// <returns></returns>
        public int RetrieveNumber(BitArray bits, int index, int num_bits)
        {
            int ret = 0;

            // Inverse of ConvertNumberToBits: the bit at index + k adds 2^k, so F,T,T reads as 2 +
            // 4 = 6. Convert.ToInt32 turns the double power back into an int; a set bit at offset
            // 31 or above gives a value that does not fit and makes it throw.
            for (int i = index; i < (index + num_bits); ++i)
            {
                if (bits[i])
                    ret += Convert.ToInt32(Math.Pow(2, i - index));
            }

            return ret;
        }//ucRetrieveNumber

        /// <summary>
        /// Retrieves a datetime from a BitArray.
        /// </summary>
        /// <param name="bits"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public DateTime RetrieveDate(BitArray bits, int index)
        {
            // Decodes the layout written by ConvertDateToBits and adds 2000 to the 5-bit year, so
            // years read back as 2000 to 2031.
            int year = 2000 + this.RetrieveNumber(bits, index, 5);
            int month = this.RetrieveNumber(bits, index + 5, 4);
            int day = this.RetrieveNumber(bits, index + 9, 5);
            int minutes = this.RetrieveNumber(bits, index + 14, 11);
            // The remainder named secs is really whole minutes: 1439 gives hours 23 and 59, which
            // TimeSpan(23, 59, 0) adds as minutes. Minute counts of 1440 or more carry the date
            // into a following day.
            int hours = minutes / 60;
            int secs = minutes - hours * 60;

            // A month or day of zero, or a day past the end of its month, makes the DateTime
            // constructor throw ArgumentOutOfRangeException.
            return (new DateTime(year, month, day)) + (new TimeSpan(hours, secs, 0));
        }//ucRetrieveDate

        /// <summary>
        /// Retrieves the hour from a BitArray (bit representing minutes), 
        /// returns the string representing.
        /// </summary>
        /// <param name="bits"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public string RetrieveHour(BitArray bits, int index)
        {
            string t = "";

            // Each part is padded to two digits: 181 minutes gives "03:01", the input form of
            // ConvertHourStringToBits. Hours above 99 print with more digits.
            int minutes = this.RetrieveNumber(bits, index, 11);
            int hours = minutes / 60;
            int secs = minutes - hours * 60;

            if (hours < 10)
                t += "0" + hours.ToString();
            else
                t += hours.ToString();
            if (secs < 10)
                t += ":0" + secs.ToString();
            else
                t += ":" + secs.ToString();

            return t;
        }//ucRetrieveHour

        /// <summary>
        /// Retrieves a number.
        /// </summary>
        /// <param name="bits"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public int RetrieveSequenceNumber(BitArray bits, int index)
        {
            // A 20-bit field holds sequence numbers from 0 to 1048575.
            return this.RetrieveNumber(bits, index, 20);
        }//ucRetrieveSequenceNumber

        /// <summary>
        /// Converts a BitArray into a byte[] array.
        /// </summary>
        /// <param name="ar"></param>
        /// <returns></returns>
        public byte[] ConvertBitArrayToBytes(BitArray ar)
        {
            try
            {
                int num_bytes = ar.Length / 8;
                // Rounds the byte count up when the length is not a multiple of 8, so 14 bits need
                // 2 bytes.
                if ((double)ar.Length / 8.0 - (double)num_bytes != 0)
                    ++num_bytes;

                byte[] bytes = new byte[num_bytes];
                // CopyTo packs bit 0 into the least significant bit of the first byte, and unused
                // high bits of the last byte stay zero.
                ar.CopyTo(bytes, 0);

                return bytes;
            }
            catch
            {
                // Any failure, including a null array, yields an empty array instead of an
                // exception.
                return new byte[0];
            }
        }//ConvertBitArrayToBytes

        /// <summary>
        /// Converts a BitArray into a hexadecimal string.
        /// </summary>
        /// <param name="ar"></param>
        /// <returns></returns>
        public string ConvertBitArrayToHexString(BitArray ar)
        {
            string strHex = "";

            int value = 0;
            // Each whole group of four bits forms one digit, least significant bit first, the
            // inverse of ConvertHexStringToBitArray.
            int num_chars = ar.Count / 4;
            int index;

            for (int i = 0; i < num_chars; ++i)
            {
                index = i * 4;

                if (ar[index + 0])
                {
                    value += 1;
                }
                if (ar[index + 1])
                {
                    value += 2;
                }
                if (ar[index + 2])
                {
                    value += 4;
                }
                if (ar[index + 3])
                {
                    value += 8;
                }

                strHex += (this.DecimalToHexChar(value)).ToString();
                // value must return to zero before the next group, because each digit is built by
                // adding to it.
                value = 0;
            }

            // One to three leftover bits form one more digit, weighted 1, 2 and 4 in order. Six
            // bits T,F,F,F,T,T give "1" and then 1 + 2 = 3, so the result is "13".
            if (num_chars * 4 < ar.Count)
            {
                value = 0;
                int left_bits = ar.Count - num_chars * 4;

                if (left_bits == 1)
                {
                    if (ar[ar.Count - 1])
                    {
                        value = 1;
                    }
                }
                else if (left_bits == 2)
                {
                    if (ar[ar.Count - 2])
                    {
                        value = 1;
                    }
                    if (ar[ar.Count - 1])
                    {
                        value += 2;
                    }
                }
                else if (left_bits == 3)
                {
                    if (ar[ar.Count - 3])
                    {
                        value = 1;
                    }
                    if (ar[ar.Count - 2])
                    {
                        value += 2;
                    }
                    if (ar[ar.Count - 1])
                    {
                        value += 4;
                    }
                }

                strHex += (this.DecimalToHexChar(value)).ToString();
            }

            return strHex;
        }//ConvertBitArrayToHexString
    }
}

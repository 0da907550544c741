/*
 * Provides the bit-level encoding used by the message classes. Writers turn numbers, scaled
 * floats, strings, dates, times and coordinates into BitArrays, and the matching Retrieve readers
 * take them back out while advancing a shared ref index. Multi-bit numbers are stored least
 * significant bit first by both ConvertNumberToBits and RetrieveNumber, and string bytes keep
 * BitArray's own least-significant-first order. A message is built as a list of pieces joined by
 * ConstructAllMessageBitArray, then read back piece by piece with the same order and widths. The
 * MaxValue helpers derive field limits from bit widths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace GALBEVIK.LORVORIX.Protocol.Utilities
{
    /// <summary>
    /// Converter Class
    /// </summary>
    public static class Converter
    {
        /// <summary>
        /// Converts a number (in any base) to a BitArray (Binary)
        /// </summary>
        /// <param name="numberToConvert">The value of the number in decimal base</param>
        /// <param name="N_Bits">The number of bits that the new number will have (example 7, number = (1000000(2)) </param>
        /// <param name="gain">The number that will divide the number to convert</param>
        public static BitArray ConvertNumberToBits(int numberToConvert, int N_Bits, int gain)
        {
            // Integer division truncates, e.g. 1234 with gain 10 is sent as 123; RetrieveNumber
            // with the same gain returns 1230.
            return ConvertNumberToBits(numberToConvert / gain, N_Bits);
        }

        /// <summary>
        /// Converts a number (decimal base) to a BitArray (Binary)
        /// </summary>
        /// <param name="numberToConvert">The value of the number in decimal base</param>
        /// <param name="N_Bits">The number of bits that the new number will have (example 7, number = (1000000(2)) </param>
        public static BitArray ConvertNumberToBits(int numberToConvert, int N_Bits)
        {
            // Values above 2 to the power N_Bits are rejected with a generic Exception naming the
            // value and the width.
            if (numberToConvert > (Math.Pow(2, N_Bits)))
            {
                throw new Exception("Erro ao converter valor <" + numberToConvert.ToString() + "> para <" + N_Bits.ToString() + "> bits");
            }
            // Every bit starts false, so zero and unused high bits need no writes; bit 0 holds the
            // least significant bit.
            BitArray bitArray = new BitArray(N_Bits, false);

            int tmpNumber = numberToConvert;
            double numberDivide;
            int intNumberDivide;
            int bitNum = 0;

            // Repeated halving emits bits from least to most significant, e.g. 6 in 4 bits gives
            // [0,1,1,0]. A negative input yields the bits of its absolute value, because the
            // remainder test below is also nonzero for odd negatives.
            while (tmpNumber != 0)
            {
                numberDivide = (double)tmpNumber / 2;
                intNumberDivide = tmpNumber / 2;

                // The double and integer halves differ exactly when the current value is odd,
                // which sets the bit.
                if (numberDivide - intNumberDivide != 0)
                    bitArray[bitNum] = true;
                else
                    bitArray[bitNum] = false;

                bitNum++;
                tmpNumber /= 2;

                // Once N_Bits positions are filled, any higher bits are not written.
                if (bitNum >= N_Bits)
                {
                    return bitArray;
                }
            }

            return bitArray;
        }

        /// <summary>
        /// Unsigned form (uint values come here too); the value must fit in an int.
        /// </summary>
        public static BitArray ConvertNumberToBits(ulong numberToConvert, int N_Bits)
        {
            // The checked cast throws OverflowException for values above int.MaxValue instead of
            // wrapping.
            return ConvertNumberToBits(checked((int)numberToConvert), N_Bits);
        }

        /// <summary>
        /// Convert a float value to a bitarray with the given specifications
        /// </summary>
        ///
        /// <param name="numberToConvert">The value of the number that we are going to convert</param>
        /// <param name="N_Bits">The number of bits the new bit array will have</param>
        /// <param name="decimalPlaces">How many decimal plases the value has (example: 1.234 -> 3 decimal places)</param>
        public static BitArray ConvertFloatToBits(float numberToConvert, int N_Bits, int decimalPlaces)
        {
            // Scales to an integer with decimalPlaces implied digits, e.g. 1.234 with 3 places
            // becomes 1234; Math.Round on a double rounds midpoints to even.
            numberToConvert = (int)Math.Round(numberToConvert * Math.Pow(10, decimalPlaces));

            return ConvertNumberToBits((int)numberToConvert, N_Bits);
        }

        public static BitArray ConvertStringToBits(string str)
        {
            // Returns null for null or empty input, and ConstructAllMessageBitArray skips null
            // pieces, so such a string adds no bits. Each character becomes one ASCII byte, and
            // non-ASCII characters are encoded as '?'.
            if (str == null || str.Length == 0)
            {
                return null;
            }
            return new BitArray(Encoding.ASCII.GetBytes(str));
        }

        /// <summary>
        /// Writes a size_N_Bits length prefix followed by the string's bytes, for
        /// RetrieveStringWithEmbeddedSize to read back with the same width and encoding. A null
        /// string makes Encoding.GetBytes throw ArgumentNullException.
        /// </summary>
        public static BitArray ConvertStringWithEmbeddedSizeToBits(string str, int size_N_Bits, bool truncateIfLarger = false, bool utf8 = false)
        {
            byte[] strBytes;

            if (utf8)
            {
                strBytes = Encoding.UTF8.GetBytes(str);
            }
            else
            {
                strBytes = Encoding.ASCII.GetBytes(str);
            }

            // Throws when the byte count exceeds MaxValue(size_N_Bits) and truncation is off.
            // UTF-8 input never truncates: when it is too long it throws even with
            // truncateIfLarger set.
            if ((!truncateIfLarger && strBytes.Length > Converter.MaxValue(size_N_Bits)) || ((utf8) && (strBytes.Length > Converter.MaxValue(size_N_Bits))))
            {
                throw new ArgumentException("String size is to big");
            }

            // ASCII uses one byte per character, so cutting to MaxValue characters, 31 for a 5-bit
            // prefix, leaves exactly that many bytes.
            if (!utf8 && strBytes.Length > Converter.MaxValue(size_N_Bits))
            {
                str = str.Substring(0, Converter.MaxValue(size_N_Bits));
                strBytes = Encoding.ASCII.GetBytes(str);
            }

            List<BitArray> bitsToSend = new List<BitArray>();

            // The prefix counts bytes, not characters, e.g. "OK" with a 5-bit prefix writes 2,
            // then 16 data bits, 21 bits in all.
            bitsToSend.Add(Converter.ConvertNumberToBits(strBytes.Length, size_N_Bits));
            if (utf8)
            {
                bitsToSend.Add(new BitArray(Encoding.UTF8.GetBytes(str)));
            }
            else
            {
                bitsToSend.Add(new BitArray(Encoding.ASCII.GetBytes(str)));
            }
            return Converter.ConstructAllMessageBitArray(bitsToSend);
        }

        public static BitArray ConvertCatchArrayListToBits(ArrayList catch_array)
        {
            return null;
        }

        public static BitArray ConvertCatchArrayListToBitsWithSubAreas(ArrayList catch_array, string mainArea)
        {
            return null;
        }

        /// <summary>
        /// Packs a date and time into 25 bits: two-digit year (5 bits), month (4), day (5) and
        /// minutes since midnight (11). For 15 March 2024 at 14:30 it writes 24, 3, 15 and 870, and
        /// seconds are dropped. RetrieveDateTime reverses this by adding 2000 to the year.
        /// </summary>
        public static BitArray ConvertDateTimeToBits(DateTime date)
        {
            int day = date.Day;
            int month = date.Month;
            // Keeps the last two digits of the four-digit year, e.g. 2024 gives 24.
            int year = Convert.ToInt32(date.ToString("yyyy").Substring(2, 2));

            ArrayList bitArrayList = new ArrayList();

            bitArrayList.Add(ConvertNumberToBits(year, 5)); // 2000 -> 2031
            bitArrayList.Add(ConvertNumberToBits(month, 4));
            bitArrayList.Add(ConvertNumberToBits(day, 5));

            int hours = date.Hour;
            int minutes = date.Minute;
            // Minutes of the day run from 0 to 1439, within the 11-bit field.
            minutes += (hours) * 60;
            bitArrayList.Add(ConvertNumberToBits(minutes, 11));

            return Converter.ConstructAllMessageBitArray(bitArrayList);
        }

        /// <summary>
        /// Parses the day at positions 0-1, the month at 3-4 and the year's last two digits at 8-9,
        /// e.g. "15/03/2024" gives 15, 3 and 24; the separators are not checked. Null, empty or
        /// unparsable input returns null.
        /// </summary>
        public static BitArray ConvertDateStringToBits(string date)
        {
            if ((date == null) || (date.Equals("")))
            {
                return null;
            }
            int pYear;
            int pMonth;
            int pDay;
            try
            {
                //j é para vir no formato pt-PT
                pDay = Convert.ToInt32(date.Substring(0, 2));
                pMonth = Convert.ToInt32(date.Substring(3, 2));
                pYear = Convert.ToInt32(date.Substring(8, 2));
            }
            catch
            {
                return null;
            }
            BitArray day = Converter.ConvertNumberToBits(pDay, 5);
            BitArray month = Converter.ConvertNumberToBits(pMonth, 4);
            BitArray years = Converter.ConvertNumberToBits(pYear, 5);

            // Bits 0-4 hold the year, 5-8 the month and 9-13 the day, the same order and widths as
            // the date part of ConvertDateTimeToBits.
            BitArray bitArray = new BitArray(14);

            for (int it = 0; it < 5; it++)
            {
                bitArray[it] = years[it];
            }

            for (int it = 5; it < 9; it++)
            {
                bitArray[it] = month[it - 5];
            }

            for (int it = 9; it < 14; it++)
            {
                bitArray[it] = day[it - 9];
            }

            return bitArray;
        }

        /// <summary>
        /// Reads hours at positions 0-1 and minutes at 3-4 and sends minutes since midnight in 11
        /// bits, e.g. "14:30" becomes 870. The bare catch also covers null or too-short input,
        /// which returns null.
        /// </summary>
        public static BitArray ConvertHourStringToBits(string h)
        {
            int hours;
            int minutes;
            try
            {
                hours = Convert.ToInt32(h.Substring(0, 2));
                minutes = Convert.ToInt32(h.Substring(3, 2));
            }
            catch
            {
                return null;
            }

            minutes += (hours) * 60;

            return Converter.ConvertNumberToBits(minutes, 11);
        }

        /// <summary>
        /// Concatenates the pieces in list order into one BitArray, skipping nulls. The first pass
        /// sizes the result so that the second pass can copy bit by bit. An element that is not a
        /// BitArray throws InvalidCastException.
        /// </summary>
        public static BitArray ConstructAllMessageBitArray(ArrayList msg_array_list)
        {
            int totalBits = 0;
            int it;
            int bitAux = 0;

            for (it = 0; it < msg_array_list.Count; it++)
            {
                if (msg_array_list[it] != null)
                    totalBits += ((BitArray)msg_array_list[it]).Count;
            }
            BitArray bitArray = new BitArray(totalBits);

            for (it = 0; it < msg_array_list.Count; it++)
            {
                if (msg_array_list[it] != null)
                {
                    for (int it2 = 0; it2 < ((BitArray)msg_array_list[it]).Count; it2++)
                    {
                        bitArray[bitAux++] = ((BitArray)msg_array_list[it])[it2];
                    }
                }
            }

            return bitArray;
        }

        /// <summary>
        /// Same concatenation for a typed list, the form the message Serialize methods pass in.
        /// </summary>
        public static BitArray ConstructAllMessageBitArray(List<BitArray> msg_array_list)
        {
            int totalBits = 0;
            int it;
            int bitAux = 0;

            for (it = 0; it < msg_array_list.Count; it++)
            {
                if (msg_array_list[it] != null)
                    totalBits += ((BitArray)msg_array_list[it]).Count;
            }
            BitArray bitArray = new BitArray(totalBits);

            for (it = 0; it < msg_array_list.Count; it++)
            {
                if (msg_array_list[it] != null)
                {
                    for (int it2 = 0; it2 < ((BitArray)msg_array_list[it]).Count; it2++)
                    {
                        bitArray[bitAux++] = ((BitArray)msg_array_list[it])[it2];
                    }
                }
            }

            return bitArray;
        }

        /// <summary>
        /// Encodes a latitude in 22 bits: a sign bit (true for zero or positive), 7 bits of whole
        /// degrees and 14 bits of ten-thousandths. The value is rounded to four places away from
        /// zero first, so -38.72345 becomes sign false, 38 and 7235.
        /// </summary>
        public static BitArray ConvertLatitudeToBits(double lat)
        {
            ArrayList bitArrayList = new ArrayList();

            decimal tmpDecimal = Math.Round((decimal)lat, 4, System.MidpointRounding.AwayFromZero);
            //1 bit para indicar o sinal
            if (tmpDecimal < 0)
            {
                bitArrayList.Add(new BitArray(1, false));
                // The magnitude is encoded after the sign is recorded, so both numeric fields are
                // non-negative.
                tmpDecimal *= -1;
            }
            else
            {
                bitArrayList.Add(new BitArray(1, true));
            }

            int baseValue = (int)(tmpDecimal);
            bitArrayList.Add(ConvertNumberToBits(baseValue, 7));

            decimal decValue = tmpDecimal - baseValue;
            // After rounding, the fraction has at most four decimals, so this is 0 to 9999, inside
            // 14 bits.
            int decInt = (int)(decValue * 10000);
            bitArrayList.Add(ConvertNumberToBits(decInt, 14));

            return ConstructAllMessageBitArray(bitArrayList);
        }

        /// <summary>
        /// Uses the same scheme as latitude with a wider degree field, 23 bits in all, so degrees
        /// up to 180 fit.
        /// </summary>
        public static BitArray ConvertLongitudeToBits(double longitude)
        {
            ArrayList bitArrayList = new ArrayList();
            decimal tmpDecimal = Math.Round((decimal)longitude, 4, System.MidpointRounding.AwayFromZero);

            //1 bit para indicar o sinal
            //Bit 0 - bit de sinal
            //Bit 1:8 - numero correspondente á longitude
            //Bit 9:22 - as décimas milésimas correspondentes

            if (tmpDecimal < 0)
            {
                bitArrayList.Add(new BitArray(1, false));
                tmpDecimal *= -1;
            }
            else
            {
                bitArrayList.Add(new BitArray(1, true));
            }
            int baseValue = (int)(tmpDecimal);
            bitArrayList.Add(ConvertNumberToBits(baseValue, 8));

            decimal decValue = tmpDecimal - baseValue;
            int decInt = (int)(decValue * 10000);
            bitArrayList.Add(ConvertNumberToBits(decInt, 14));

            return ConstructAllMessageBitArray(bitArrayList);
        }

        /// <summary>
        /// Expands each hex digit to four bits, least significant first, e.g. 'A' becomes false,
        /// true, false, true. Only '0'-'9' and upper-case 'A'-'F' are matched; any other character,
        /// including lower case, gives four false bits.
        /// </summary>
        public static BitArray ConvertHexStringToBitArray(string str)
        {
            int i = 0;
            BitArray ar = new BitArray(str.Length * 4);

            for (int it = 0; it < str.Length; it++)
            {
                switch (str[it])
                {
                    default:
                        ar[i++] = false;
                        ar[i++] = false;
                        ar[i++] = false;
                        ar[i++] = false;
                        break;

                    case '0':
                        ar[i++] = false;
                        ar[i++] = false;
                        ar[i++] = false;
                        ar[i++] = false;
                        break;

                    case '1':
                        ar[i++] = true;
                        ar[i++] = false;
                        ar[i++] = false;
                        ar[i++] = false;
                        break;

                    case '2':
                        ar[i++] = false;
                        ar[i++] = true;
                        ar[i++] = false;
                        ar[i++] = false;
                        break;

                    case '3':
                        ar[i++] = true;
                        ar[i++] = true;
                        ar[i++] = false;
                        ar[i++] = false;
                        break;

                    case '4':
                        ar[i++] = false;
                        ar[i++] = false;
                        ar[i++] = true;
                        ar[i++] = false;
                        break;

                    case '5':
                        ar[i++] = true;
                        ar[i++] = false;
                        ar[i++] = true;
                        ar[i++] = false;
                        break;

                    case '6':
                        ar[i++] = false;
                        ar[i++] = true;
                        ar[i++] = true;
                        ar[i++] = false;
                        break;

                    case '7':
                        ar[i++] = true;
                        ar[i++] = true;
                        ar[i++] = true;
                        ar[i++] = false;
                        break;

                    case '8':
                        ar[i++] = false;
                        ar[i++] = false;
                        ar[i++] = false;
                        ar[i++] = true;
                        break;

                    case '9':
                        ar[i++] = true;
                        ar[i++] = false;
                        ar[i++] = false;
                        ar[i++] = true;
                        break;

                    case 'A':
                        ar[i++] = false;
                        ar[i++] = true;
                        ar[i++] = false;
                        ar[i++] = true;
                        break;

                    case 'B':
                        ar[i++] = true;
                        ar[i++] = true;
                        ar[i++] = false;
                        ar[i++] = true;
                        break;

                    case 'C':
                        ar[i++] = false;
                        ar[i++] = false;
                        ar[i++] = true;
                        ar[i++] = true;
                        break;

                    case 'D':
                        ar[i++] = true;
                        ar[i++] = false;
                        ar[i++] = true;
                        ar[i++] = true;
                        break;

                    case 'E':
                        ar[i++] = false;
                        ar[i++] = true;
                        ar[i++] = true;
                        ar[i++] = true;
                        break;

                    case 'F':
                        ar[i++] = true;
                        ar[i++] = true;
                        ar[i++] = true;
                        ar[i++] = true;
                        break;
                }
            }
            return ar;
        }

        /// <summary>
        /// A single bit, read back by RetrieveBoolean.
        /// </summary>
        public static BitArray ConvertBooleanToBits(bool valueToConvert)
        {
            return new BitArray(1, valueToConvert);
        }

        /// <summary>
        /// Reverses ConvertLatitudeToBits and advances index by 22. The sign is applied to the
        /// degrees and separately to the fraction, so values between -1 and 0 keep their sign:
        /// false, 0 and 5000 give -0.5.
        /// </summary>
        public static double RetrieveLatitudeFromBits(BitArray msgBits, ref int index)
        {
            double value;
            bool salto = msgBits[index];
            if (salto)
            {
                value = 1;
            }
            else
            {
                value = -1;
            }
            // Steps past the sign bit before reading the degree field.
            index++;

            value *= RetrieveNumber(msgBits, ref index, 7);

            if (salto)
            {
                value += (double)RetrieveNumber(msgBits, ref index, 14) / 10000;
            }
            else
            {
                value -= (double)RetrieveNumber(msgBits, ref index, 14) / 10000;
            }
            return value;
        }

        /// <summary>
        /// Reverses ConvertLongitudeToBits with its 8-bit degree field, advancing index by 23.
        /// </summary>
        public static double RetrieveLongitudeFromBits(BitArray msgBits, ref int index)
        {
            double value;
            bool positive = msgBits[index];
            if (positive)
            {
                value = 1;
            }
            else
            {
                value = -1;
            }
            index++;

            value *= RetrieveNumber(msgBits, ref index, 8);

            if (positive)
            {
                value += (double)RetrieveNumber(msgBits, ref index, 14) / 10000;
            }
            else
            {
                value -= (double)RetrieveNumber(msgBits, ref index, 14) / 10000;
            }
            return value;
        }

        /// <summary>
        /// Reads n_chars bytes starting at index, each turned into the character with that code.
        /// The index is passed by value, so the caller must advance its own position by n_chars *
        /// 8.
        /// </summary>
        public static string RetrieveString(BitArray bits, int index, int n_chars)
        {
            string str = "";
            for (int it = 0; it < n_chars; it++)
            {
                // Each byte is read least significant bit first, matching the layout of new
                // BitArray(byte[]).
                byte character = GetInvertedByte(bits, index + (it * 8));
                str += ((char)character).ToString();
            }
            return str;
        }

        /// <summary>
        /// An empty string reads as string.Empty, or as null when acceptEmptyStrings is false.
        /// </summary>
        public static string RetrieveStringWithEmbeddedSize(BitArray bits, ref int index, int size_N_Bits, bool utf8 = false, bool acceptEmptyStrings = true)
        {
            int strSize = Converter.RetrieveNumber(bits, ref index, size_N_Bits);

            if (strSize == 0)
            {
                return acceptEmptyStrings ? string.Empty : null;
            }

            // Checks the declared length against the remaining bits before allocating, so a
            // corrupt prefix throws instead of reading past the end.
            if (strSize < 0 || (long)index + (long)strSize * 8 > bits.Count)
            {
                throw new ArgumentOutOfRangeException("size_N_Bits", "Embedded string size exceeds the available data");
            }

            //1 bit para cada byte
            BitArray ar = new BitArray(strSize * 8);
            for (int it = 0; it < ar.Count; it++)
            {
                ar[it] = bits[it + index];
            }
            // The index moves past the data only after the bytes have been copied.
            index += ar.Count;

            byte[] array = new byte[strSize];
            // BitArray.CopyTo packs bits into bytes least significant first, the inverse of how
            // the writer expanded them.
            ar.CopyTo(array, 0);
            if (utf8)
            {
                return System.Text.Encoding.UTF8.GetString(array);
            }
            else
            {
                return System.Text.Encoding.ASCII.GetString(array);
            }
        }

        /// <summary>
        /// Reads n_bytes bytes written as new BitArray(bytes): least significant bit first.
        /// </summary>
        public static byte[] RetrieveByteArray(BitArray bits, ref int index, int n_bytes)
        {
            byte[] result = new byte[n_bytes];
            // There is no check beyond the BitArray indexer, which throws
            // ArgumentOutOfRangeException past the end; index ends n_bytes * 8 further on.
            for (int it = 0; it < n_bytes * 8; it++, index++)
            {
                if (bits[index])
                    result[it / 8] |= (byte)(1 << (it % 8));
            }
            return result;
        }

        public static int RetrieveNumber(BitArray bits, ref int index, int num_bits, int gain)
        {
            // Multiplies back by the gain divided out on write, e.g. 123 with gain 10 gives 1230.
            return Converter.RetrieveNumber(bits, ref index, num_bits) * gain;
        }

        public static int RetrieveNumber(BitArray bits, ref int index, int num_bits)
        {
            if (bits == null)
                throw new ArgumentNullException("bits");

            // Validates the whole field before reading, so short input throws without moving
            // index.
            if (index < 0 || num_bits < 0 || (long)index + num_bits > bits.Count)
                throw new ArgumentOutOfRangeException("index");

            int result = 0;
            // Bit it - index carries weight 2 to that power, so [0,1,1,0] reads as 6. A set bit at
            // offset 31 makes Convert.ToInt32 throw OverflowException.
            for (int it = index; it < (index + num_bits); it++)
            {
                if (bits[it] == true)
                {
                    result += Convert.ToInt32(Math.Pow(2, it - index));
                }
            }
            // A num_bits of 0 returns 0 and leaves index unchanged.
            index += num_bits;
            return result;
        }

        /// <summary>
        /// Divides by 10 to the power decimalPlaces, undoing ConvertFloatToBits, e.g. 1234 with 3
        /// places gives 1.234.
        /// </summary>
        public static float RetrieveFloat(BitArray bits, ref int index, int num_bits, int decimalPlaces)
        {
            float number = Converter.RetrieveNumber(bits, ref index, num_bits);

            return (number / (float)Math.Pow(10, decimalPlaces));
        }

        /// <summary>
        /// Advances index and then returns the bit at the original position.
        /// </summary>
        public static bool RetrieveBoolean(BitArray bits, ref int index)
        {
            index++;
            return bits[index - 1];
        }

        /// <summary>
        /// Reads the 25-bit layout written by ConvertDateTimeToBits and splits minutes back into
        /// hours and minutes, e.g. 870 gives 14:30. A month or day outside the calendar makes the
        /// DateTime constructor throw ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime RetrieveDateTime(BitArray bits, ref int index)
        {
            int year = 2000 + Converter.RetrieveNumber(bits, ref index, 5); ;
            int month = Converter.RetrieveNumber(bits, ref index, 4);
            int day = Converter.RetrieveNumber(bits, ref index, 5);
            int minutes = Converter.RetrieveNumber(bits, ref index, 11);

            int hours = minutes / 60;
            minutes = minutes - hours * 60;
            return new DateTime(year, month, day) + new TimeSpan(hours, minutes, 0);
        }

        /// <summary>
        /// Reads an 11-bit minutes-of-day field and formats it as zero-padded hours and minutes,
        /// e.g. 65 gives "01:05" and 870 gives "14:30".
        /// </summary>
        public static string RetrieveHour(BitArray bits, ref int index)
        {
            string total = "";
            int minutes = Converter.RetrieveNumber(bits, ref index, 11);

            int hours = minutes / 60;
            minutes = minutes - hours * 60;
            if (hours < 10)
            {
                total += "0" + hours.ToString();
            }
            else
            {
                total += hours.ToString();
            }

            if (minutes < 10)
            {
                total += ":0" + minutes.ToString();
            }
            else
            {
                total += ":" + minutes.ToString();
            }

            return total;
        }

        /// <summary>
        /// Converts a integer from base 0 - base 15 to a hexadecimal character
        /// </summary>
        /// <param name="deci">Deci number to convert</param>
        /// <returns>Returns a character with a number from 0 - 9 or a Letter A - F</returns>
        private static char DecimalToHexChar(int deci)
        {
            return deci.ToString("X")[0];
        }

        /// <summary>
        /// Assembles the eight bits from start_index into one byte, the first bit carrying value 1
        /// and the eighth carrying 128.
        /// </summary>
        private static byte GetInvertedByte(BitArray bits, int start_index)
        {
            byte byteResult = 0;
            byte byte0 = 1;
            byte byte1 = 2;
            byte byte2 = 4;
            byte byte3 = 8;
            byte byte4 = 16;
            byte byte5 = 32;
            byte byte6 = 64;
            byte byte7 = 128;;
            if (bits[start_index] == true)
                byteResult |= byte0;
            if (bits[start_index + 1] == true)
                byteResult |= byte1;
            if (bits[start_index + 2] == true)
                byteResult |= byte2;
            if (bits[start_index + 3] == true)
                byteResult |= byte3;
            if (bits[start_index + 4] == true)
                byteResult |= byte4;
            if (bits[start_index + 5] == true)
                byteResult |= byte5;
            if (bits[start_index + 6] == true)
                byteResult |= byte6;
            if (bits[start_index + 7] == true)
                byteResult |= byte7;

            Console.WriteLine((int)byteResult);
            return byteResult;
        }

        private static BitArray RetrieveCRC(BitArray msgBits, int index)
        {
            BitArray messageHash = new BitArray(16);
            for (int it = index; it < (index + 16); it++)
            {
                messageHash[it - index] = msgBits[it];
            }
            return messageHash;
        }

        /// <summary>
        /// Parses a bit array to its Hexadecimal representation
        /// each grupo of 4 bits is one hex number
        /// </summary>
        /// <param name="ar">The bit array</param>
        /// <returns>A string of the hex in the bitarray</returns>
        private static string ConvertBitArrayToHexString(BitArray ar)
        {
            string toReturn = "";

            int value = 0;
            int numberOfHexBits = ar.Count / 4;

            for (int it = 0; it < numberOfHexBits; it++)
            {
                value = 0;
                int bitIndex = it * 4;

                if (ar[bitIndex] == true)
                    value++;
                if (ar[bitIndex + 1] == true)
                    value += 2;
                if (ar[bitIndex + 2] == true)
                    value += 4;
                if (ar[bitIndex + 3] == true)
                    value += 8;

                toReturn += DecimalToHexChar(value).ToString();
            }

            if (numberOfHexBits * 4 < ar.Count)
            {
                value = 0;
                int numberOfBitsRemaining = ar.Count - numberOfHexBits * 4;
                if (numberOfBitsRemaining == 1)
                {
                    if (ar[ar.Count - 1] == true)
                        value = 1;
                }
                if (numberOfBitsRemaining == 2)
                {
                    if (ar[ar.Count - 1] == true)
                        value = 1;

                    if (ar[ar.Count - 2] == true)
                        value += 2;
                }
                if (numberOfBitsRemaining == 3)
                {
                    if (ar[ar.Count - 1] == true)
                        value = 1;

                    if (ar[ar.Count - 2] == true)
                        value = 2;

                    if (ar[ar.Count - 3] == true)
                        value = 4;
                }

                toReturn += DecimalToHexChar(value).ToString();
            }

            return toReturn;
        }

        /// <summary>
        /// Formats decimal degrees as whole degrees and decimal minutes with a hemisphere letter.
        /// As a latitude, -38.7235 gives "38º 43.41' S"; zero counts as N or E.
        /// </summary>
        public static string DoubleToDegreeString(double d, bool latitude)
        {
            // The cast truncates toward zero, so for negative values only the sign needs flipping.
            int intDegree = (int)d;

            if (d < 0)
            {
                intDegree *= -1;
            }

            double decimalValue;

            if (d < 0)
            {
                decimalValue = (d * -1 - intDegree) * 60;
            }
            else
            {
                decimalValue = (d - intDegree) * 60;
            }

            // D2 pads to at least two digits, so longitudes of 100 or more show three.
            string result = intDegree.ToString("D2") + "º " + decimalValue.ToString("00.00") + "'";

            if (latitude)
            {
                if (d < 0)
                {
                    result += " S";
                }
                else
                {
                    result += " N";
                }
            }
            else
            {
                if (d < 0)
                {
                    result += " W";
                }
                else
                {
                    result += " E";
                }
            }

            return result;
        }

        //Transforms a latitude in decimal degrees to minutes * 20
        private static int ConvertLatitudeToInt(double lat)
        {
            double valueInMinutes = lat * 60 * 20;

            return (int)(valueInMinutes) + (90 * 60 * 20);
        }

        //Transforms a longitude in decimal degrees to minutes * 20
        private static int ConvertLongitudeToInt(double lon)
        {
            double valueInMinutes = lon * 60 * 20;

            return (int)(valueInMinutes) + (180 * 60 * 20);
        }

        /// <summary>
        /// Rounds the byte count up, e.g. 25 bits give 4 bytes. CopyTo packs least significant bit
        /// first, and the unused high bits of the last byte stay zero.
        /// </summary>
        public static byte[] ConvertBitArrayToBytes(BitArray ar)
        {
            int length = ar.Length / 8;
            double doubleLength8 = (double)ar.Length / (double)8d;

            if ((doubleLength8 - length) != 0)
                length++;

            byte[] messageArray = new byte[length];
            ar.CopyTo(messageArray, 0);
            return messageArray;
        }

        /// <summary>
        /// Copies the bits from index to the end and packs them the same way; index must lie inside
        /// the array.
        /// </summary>
        public static byte[] ConvertBitArrayToBytes(BitArray ar, int index)
        {
            if (ar == null)
                throw new ArgumentNullException("ar");

            if (index < 0 || index >= ar.Length)
                throw new ArgumentOutOfRangeException("index");

            int length = ar.Length - index;
            bool[] newBools = new bool[length];
            for (int it = index; it < ar.Length; it++)
            {
                newBools[it - index] = ar[it];
            }
            return Converter.ConvertBitArrayToBytes(new BitArray(newBools));
        }

        /// <summary>
        /// Largest unsigned value of the given width, found by reading a field of all ones, e.g. 5
        /// bits give 31.
        /// </summary>
        public static int MaxValue(int numberOfBits)
        {
            int intResult = 0;
            return RetrieveNumber(new BitArray(numberOfBits, true), ref intResult, numberOfBits);

        }

        /// <summary>
        /// Largest scaled value of the width, e.g. 14 bits with 4 places give 16383 / 10000 =
        /// 1.6383.
        /// </summary>
        public static float MaxValueFloat(int numberOfBits, int decimalPlaces)
        {
            int intResult = 0;

            return Converter.RetrieveFloat(new BitArray(numberOfBits, true), ref intResult, numberOfBits,decimalPlaces);
        }

        /// <summary>
        /// Largest value of the width times the gain, e.g. 5 bits with gain 10 give 310.
        /// </summary>
        public static float MaxValueWithGainFactor(int numberOfBits, int gainFactor)
        {
            int intResult = 0;

            return Converter.RetrieveNumber(new BitArray(numberOfBits, true), ref intResult, numberOfBits) * gainFactor;
        }
    }
}

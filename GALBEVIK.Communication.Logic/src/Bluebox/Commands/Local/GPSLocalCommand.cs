/*
 * Reads and controls the unit's satellite positioning through binary requests built as
 * BlueboxBinMessage frames. Position queries either return the unit's raw text report or pass it
 * to ParseGPSData. ParseGPSData cuts each labelled field out of that text and converts it into a
 * GPSData. GetPosition chains two receivers and falls back from the standalone one to the internal
 * one when the first gives nothing usable. Each binary request takes its frame length from the
 * BlueboxCommLogicConfig held by CommLogic.
 */
using System;
using GALBEVIK.Communication.Channel.Utilities;
using System.Globalization;
using GALBEVIK.Communication.Logic.Configurations;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    public class GPSLocalCommand : LocalCommand, IGPSCommand
    {
        /// <summary>
        /// ParseGPSData maps this fix value to Valido false, and it makes GetPosition try the
        /// second receiver.
        /// </summary>
        public const string GPSFixInvalid = "INV";

        public GPSLocalCommand(BlueboxCommLogic commLogic) : base(commLogic) { }

        /// <summary>
        /// Returns the generic position report as raw text, or null when no reply bytes come back;
        /// nothing here checks the text for errors.
        /// </summary>
        public string GetPositionMessage()
        {
            string ret = null;
            ushort totalBytes = ((BlueboxCommLogicConfig)CommLogic.Config).SendReceiveBinaryDataLenght;
            BlueboxBinMessage request = new BlueboxBinMessage()
            {
                commandID = (byte)CommandID.GET_POSITION,
                formatID = (byte)FormatID.GET_GENERIC_GPS_POSITION,
                requestACK = false,
                respReq = true,
                compressionType = CompressionType.Uncompressed,
                messageLen = 0
            };

            byte[] buffer = request.Serialize(totalBytes);
            byte[] resp = SendReceiveBinCommand(buffer);
            if(resp != null)
            {
                BlueboxBinMessage response = BlueboxBinMessage.Deserialize(resp);
                ret = response.messageStr;
            }
            return ret;
        }

        /// <summary>
        /// Cases: standalone throws and internal returns data, so that data is returned. Both
        /// throw, so the first exception is rethrown. Standalone gives invalid data and internal
        /// throws, so the invalid data is returned. Internal returns invalid data too, so the
        /// internal data is returned.
        /// </summary>
        public GPSData GetPosition()
        {
            GPSData gpsData = null;
            Exception lastException = null;
            // Only CommLogicException is caught here and at the fallback; any other exception type
            // leaves GetPosition at once.
            try
            {
                gpsData = GetPositionFromSpecificGPS(GPSID.Standalone);
            }
            catch (CommLogicException ex)
            {
                lastException = ex;
            }

            // The fallback runs for null data, Valido false, or a Fix equal to 'INV'. gpsData is
            // only replaced if the second call returns normally.
            if (gpsData == null || !gpsData.Valido || gpsData.Fix == GPSFixInvalid)
            {
                GPSID aux = GPSID.MiniCInternal;
                try
                {
                    gpsData = GetPositionFromSpecificGPS(aux);
                }
                catch (CommLogicException)
                {
                } // ignored
            }
            // The second receiver's exception is never surfaced. The first one is rethrown only
            // when neither attempt produced any data.
            if (gpsData == null && lastException != null)
                throw lastException;

            return gpsData;
        }

        /// <summary>
        /// Asks one named receiver for its position. The request sets requestACK and carries gpsID
        /// as a one-bit payload (messageLen 1). It returns null when no reply bytes come back, and
        /// otherwise the parsed GPSData.
        /// </summary>
        public GPSData GetPositionFromSpecificGPS(GPSID gpsID)
        {
            GPSData gpsData = null;
            ushort totalBytes = ((BlueboxCommLogicConfig)CommLogic.Config).SendReceiveBinaryDataLenght;
            BlueboxBinMessage request = new BlueboxBinMessage()
            {
                commandID = (byte)CommandID.GET_POSITION,
                formatID = (byte)FormatID.GET_SPECIFIC_GPS_POSITION,
                requestACK = true,
                respReq = true,
                compressionType = CompressionType.Uncompressed,
                messageLen = 0x1
            };
            BitBuffer bb = new BitBuffer(1, 0x0);
            bb.Write((uint)gpsID, 1);
            request.message = bb.GetBuffer();

            byte[] buffer = request.Serialize(totalBytes);
            byte[] resp = SendReceiveBinCommand(buffer);
            if (resp != null)
            {
                gpsData = ParseGPSData(resp);
            }
            return gpsData;
        }

        /// <summary>
        /// Asks for a receiver restart with payload bit 1 and returns the reply text. Unlike
        /// SendGPSReceiverCommand, it does not scan the reply for 'ERR'.
        /// </summary>
        public string RestartGPS()
        {
            string result = null;
            try
            {
                ushort totalBytes = ((BlueboxCommLogicConfig)CommLogic.Config).SendReceiveBinaryDataLenght;
                BlueboxBinMessage request = new BlueboxBinMessage()
                {
                    commandID = (byte)CommandID.GPS_RESTART,
                    formatID = (byte)FormatID.RESTART_GPS_RECEIVER,
                    requestACK = false,
                    respReq = true,
                    compressionType = CompressionType.Uncompressed,
                    messageLen = 1
                };
                BitBuffer bb = new BitBuffer(1, 0);
                bb.Write(1, 1);
                request.message = bb.GetBuffer();
                byte[] buffer = request.Serialize(totalBytes);
                byte[] resp = SendReceiveBinCommand(buffer);
                if (resp == null)
                    throw new ArgumentNullException("Response Data");
                BlueboxBinMessage response = BlueboxBinMessage.Deserialize(resp);
                result = response.messageStr;
            }
            catch (Exception e)
            {
                // result is only assigned after the last step that can throw, so the bracketed
                // suffix here is always ' []'.
                CommLogic.ThrowCommLogicException(Properties.Resources.BBResponseError + string.Format(" [{0}]", result), e);
            }

            return result;
        }

        /// <summary>
        /// Asks the unit for a fix without waiting for the report (respReq false); the report is
        /// read later with GetPositionMessage.
        /// </summary>
        public void ExecuteGPSCommand()
        {
            try
            {
                ushort totalBytes = ((BlueboxCommLogicConfig)CommLogic.Config).SendReceiveBinaryDataLenght;
                BlueboxBinMessage request = new BlueboxBinMessage()
                {
                    commandID = (byte)CommandID.GET_POSITION,
                    formatID = (byte)FormatID.GET_GENERIC_GPS_POSITION,
                    requestACK = true,
                    respReq = false,
                    compressionType = CompressionType.Uncompressed,
                    messageLen = 0
                };
                // The reply bytes, if any, are discarded; only a thrown error is reported.
                SendReceiveBinCommand(request.Serialize(totalBytes));
            }
            catch (Exception e)
            {
                CommLogic.ThrowCommLogicException(Properties.Resources.BBResponseError, e);
            }
        }

        /// <summary>
        /// The manual (on demand) position report is a Telnet request of the terminal; the binary
        /// protocol has no frame for it, so it is asked over the Telnet channel.
        /// </summary>
        public string GetManualPositionMessage()
        {
            return new Telnet.GPSTelnetCommand(CommLogic).GetManualPositionMessage();
        }

        /// <summary>
        /// Switches the unit's satellite receiver on; the one-bit payload is 1, as in RestartGPS.
        /// </summary>
        public void StartGPS()
        {
            SendGPSReceiverCommand(FormatID.START_GPS_RECEIVER, 1);
        }

        /// <summary>
        /// Switches the unit's satellite receiver off; the one-bit payload is 0.
        /// </summary>
        public void StopGPS()
        {
            SendGPSReceiverCommand(FormatID.STOP_GPS_RECEIVER, 0);
        }

        /// <summary>
        /// Asks for the receiver's firmware version; the unit answers in its log, so the reply is
        /// only checked for errors.
        /// </summary>
        public void GetGPSVersion()
        {
            SendGPSReceiverCommand(FormatID.GPS_RECEIVER_VERSION, 0);
        }

        /// <summary>
        /// One GPS_RESTART frame with a one-bit payload; a missing or "ERR" reply is a response error.
        /// </summary>
        private string SendGPSReceiverCommand(FormatID format, uint value)
        {
            string result = null;
            try
            {
                ushort totalBytes = ((BlueboxCommLogicConfig)CommLogic.Config).SendReceiveBinaryDataLenght;
                BlueboxBinMessage request = new BlueboxBinMessage()
                {
                    commandID = (byte)CommandID.GPS_RESTART,
                    formatID = (byte)format,
                    requestACK = false,
                    respReq = true,
                    compressionType = CompressionType.Uncompressed,
                    messageLen = 1
                };
                BitBuffer bb = new BitBuffer(1, 0);
                bb.Write(value, 1);
                request.message = bb.GetBuffer();
                byte[] resp = SendReceiveBinCommand(request.Serialize(totalBytes));
                if (resp == null)
                    throw new ArgumentNullException("Response Data");
                result = BlueboxBinMessage.Deserialize(resp).messageStr;
                // A reply containing 'ERR' anywhere is turned into an exception so it takes the
                // same error path. Because result is already set, the reported message ends with
                // the reply in brackets.
                if (result.IndexOf("ERR") >= 0)
                    throw new InvalidOperationException(result);
            }
            catch (Exception e)
            {
                CommLogic.ThrowCommLogicException(Properties.Resources.BBResponseError + string.Format(" [{0}]", result), e);
            }
            // StartGPS, StopGPS and GetGPSVersion all discard this value.
            return result;
        }

        /// <summary>
        /// Decodes the reply frame and extracts each field as the text between its label, such as
        /// 'Lat:', and the next newline, trimmed. Latitude and longitude are read at fixed
        /// character positions inside that value. Speeds, angles and dilution values are parsed
        /// with en-US or invariant culture.
        /// </summary>
        private GPSData ParseGPSData(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            var position = BlueboxBinMessage.Deserialize(data);
            string gpsMessage = position.messageStr;

            // Null, empty or whitespace-only text, or any text containing 'ERR', is handed to
            // ThrowCommLogicException with the text in brackets.
            if (string.IsNullOrEmpty(gpsMessage) || string.IsNullOrEmpty(gpsMessage.Trim()) || gpsMessage.IndexOf("ERR") >= 0)
            {
                CommLogic.ThrowCommLogicException(Properties.Resources.BBResponseError + string.Format(" [{0}]", gpsMessage));
            }

            // A fixed en-US culture for SOG, COG, HDOP and PDOP makes a dot the decimal point
            // whatever the machine's culture is.
            CultureInfo ci = new CultureInfo("En-us");
            GPSData gpsData = new GPSData();

            try
            {
                // The start is just past 'Lat:' and the length runs to the first newline after it,
                // so the value is the rest of that line, trimmed.
                gpsData.LatitudeString = Convert.ToString(gpsMessage.Substring(gpsMessage.IndexOf("Lat:") + 4, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("Lat:") + 4, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("Lat:") + 4) - gpsMessage.IndexOf("Lat:")) - gpsMessage.IndexOf("Lat:") - 4).Trim());
                // Degrees are characters 3-4 and minutes are characters 6-11 of the trimmed value;
                // for 'N 041 23.4500' that gives 41 + 23.450 / 60 = 41.390833.
                decimal lDecimal = Convert.ToDecimal(gpsData.LatitudeString.Substring(3, 2));
                // The dot is swapped for the current culture's separator because Convert.ToDecimal
                // parses with the current culture; without this, a comma culture would misread the
                // minutes.
                decimal mDecimal = Convert.ToDecimal(gpsData.LatitudeString.Substring(6, 6).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                decimal dLatitude = lDecimal + mDecimal / 60;
                gpsData.Latitude = (float)dLatitude;
                // A leading 's' or 'S' negates the latitude, so southern values come out below
                // zero.
                if (gpsData.LatitudeString.Substring(0, 1).ToLower() == "s")
                {
                    gpsData.Latitude = gpsData.Latitude * -1;
                }

                gpsData.LongitudeString = Convert.ToString(gpsMessage.Substring(gpsMessage.IndexOf("Lon:") + 4, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("Lon:") + 4, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("Lon:") + 4) - gpsMessage.IndexOf("Lon:")) - gpsMessage.IndexOf("Lon:") - 4).Trim());
                // Longitude degrees are characters 2-4; for 'W 008 30.0000' that gives 8 + 30.000
                // / 60 = 8.5, which the 'w' check below turns into -8.5.
                decimal l2Decimal = Convert.ToDecimal(gpsData.LongitudeString.Substring(2, 3));
                decimal m2Decimal = Convert.ToDecimal(gpsData.LongitudeString.Substring(6, 6).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                decimal lLongitude = l2Decimal + m2Decimal / 60;
                gpsData.Longitude = (float)lLongitude;
                if (gpsData.LongitudeString.Substring(0, 1).ToLower() == "w")
                {
                    gpsData.Longitude = gpsData.Longitude * -1;
                }


                // Any fix text other than exactly 'INV' marks the data valid, including an empty
                // value.
                gpsData.Fix = Convert.ToString(gpsMessage.Substring(gpsMessage.IndexOf("Fix:") + 4, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("Fix:") + 4, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("Fix:") + 4) - gpsMessage.IndexOf("Fix:")) - gpsMessage.IndexOf("Fix:") - 4).Trim());
                if (gpsData.Fix == GPSFixInvalid)
                {
                    gpsData.Valido = false;
                }
                else
                {
                    gpsData.Valido = true;
                }
                // Satellite counts go through Convert.ToByte, so a value above 255 or non-numeric
                // text throws and ends in the deserialize error below.
                gpsData.SatV = Convert.ToByte(gpsMessage.Substring(gpsMessage.IndexOf("SatV:") + 5, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("SatV:") + 5, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("SatV:") + 5) - gpsMessage.IndexOf("SatV:")) - gpsMessage.IndexOf("SatV:") - 5).Trim());
                gpsData.SatU = Convert.ToByte(gpsMessage.Substring(gpsMessage.IndexOf("SatU:") + 5, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("SatU:") + 5, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("SatU:") + 5) - gpsMessage.IndexOf("SatU:")) - gpsMessage.IndexOf("SatU:") - 5).Trim());
                string sogString = Convert.ToString(gpsMessage.Substring(gpsMessage.IndexOf("SOG:") + 4, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("SOG:") + 4, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("SOG:") + 4) - gpsMessage.IndexOf("SOG:")) - gpsMessage.IndexOf("SOG:") - 4).Trim());
                // The last three characters are dropped before parsing, so '12.5xyz' gives 12.5,
                // and a value shorter than three characters throws.
                sogString = sogString.Substring(0, sogString.Length - 3);
                gpsData.SOG = (float)decimal.Parse(sogString, ci);
                string cogString = Convert.ToString(gpsMessage.Substring(gpsMessage.IndexOf("COG:") + 4, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("COG:") + 4, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("COG:") + 4) - gpsMessage.IndexOf("COG:")) - gpsMessage.IndexOf("COG:") - 4).Trim());
                // COG drops two trailing characters instead of three, then uses the same en-US
                // parse.
                cogString = cogString.Substring(0, cogString.Length - 2);
                gpsData.COG = (float)decimal.Parse(cogString, ci);
                string hDOPString = gpsMessage.Substring(gpsMessage.IndexOf("HDOP:") + 5, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("HDOP:") + 5, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("HDOP:") + 5) - gpsMessage.IndexOf("HDOP:")) - gpsMessage.IndexOf("HDOP:") - 5).Trim();
                gpsData.HDOP = (float)decimal.Parse(hDOPString, ci);
                string pDOPString = gpsMessage.Substring(gpsMessage.IndexOf("PDOP:") + 5, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("PDOP:") + 5, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("PDOP:") + 5) - gpsMessage.IndexOf("PDOP:")) - gpsMessage.IndexOf("PDOP:") - 5).Trim();
                gpsData.PDOP = (float)decimal.Parse(pDOPString, ci);

                string latE = Convert.ToString(gpsMessage.Substring(gpsMessage.IndexOf("LatE:") + 5, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("LatE:") + 5, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("LatE:") + 5) - gpsMessage.IndexOf("LatE:")) - gpsMessage.IndexOf("LatE:") - 5).Trim());
                // LatE also loses two trailing characters. The invariant styles used here accept
                // digits, a decimal point and an exponent, but no sign and no surrounding spaces.
                gpsData.LatE = float.Parse(latE.Substring(0, latE.Length - 2), NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.InvariantCulture);

                // As the last field, LonE is searched to the end of text; without a newline after
                // it the value runs to the end of text.
                int lonEStart = gpsMessage.IndexOf("LonE:") + 5;
                int lonEEnd = gpsMessage.IndexOf("\n", lonEStart);
                if (lonEEnd < 0) lonEEnd = gpsMessage.Length;
                string lonE = Convert.ToString(gpsMessage.Substring(lonEStart, lonEEnd - lonEStart).Trim());
                // LonE uses the same two-character trim and number styles as LatE.
                gpsData.LonE = float.Parse(lonE.Substring(0, lonE.Length - 2), NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.InvariantCulture);

                var parsedDate = DateTime.MinValue;
                // TryParse uses the current culture, and an unparseable time leaves UTC unset
                // instead of failing the whole parse; TimS below works the same way.
                if (DateTime.TryParse(Convert.ToString(gpsMessage.Substring(gpsMessage.IndexOf("UTC:") + 4, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("UTC:") + 4, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("UTC:") + 4) - gpsMessage.IndexOf("UTC:")) - gpsMessage.IndexOf("UTC:") - 4).Trim()), out parsedDate))
                {
                    gpsData.UTC = parsedDate;
                }
                parsedDate = DateTime.MinValue;

                if (DateTime.TryParse(Convert.ToString(gpsMessage.Substring(gpsMessage.IndexOf("TimS:") + 5, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("TimS:") + 5, gpsMessage.IndexOf("\n", gpsMessage.IndexOf("TimS:") + 5) - gpsMessage.IndexOf("TimS:")) - gpsMessage.IndexOf("TimS:") - 5).Trim()), out parsedDate))
                {
                    gpsData.TimeS = parsedDate;
                }
            }
            catch (Exception e)
            {
                // Exceptions from any field's extraction or conversion are handed on with the GPS
                // deserialize message and the original exception as inner.
                CommLogic.ThrowCommLogicException(Properties.Resources.BBDeserializeGPSMsgError, e);
            }

            return gpsData;

        }
    }
}

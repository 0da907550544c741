/*
 * Reads battery state by sending the ucio_read_bat shell command and pulling each labelled value
 * out of the Portuguese-labelled text reply. Each value is cut between a label and a unit or line
 * end, commas become dots, and the text is parsed with a culture that uses '.' as decimal
 * separator. The numeric and date fields are set only when parsing succeeds. Health is then graded
 * from the ratio of total to factory capacity. Exceptions during parsing are reported through the
 * comm logic with the battery parsing message.
 */
using System;
using System.Globalization;
using GALBEVIK.Communication.Logic.Properties;
using GALBEVIK.Communication.Logic.Utilities;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
    public class BatteryTelnetCommand : TelnetCommand, IBatteryCommand
    {
        #region UCIO Commands Constants
        private const string TelnetUCIOReadBat = "ucio_read_bat";
        #endregion

        #region Dummy Messages

        /// <summary>
        /// Sample reply in the same label layout that GetBatteryData parses.
        /// </summary>
        private const string dummyBatData =
            "\r\nNúmero de Série:   00151\r\nData de Fabrico:   2021-03-01\r\nTensão:            0.144 V\r\nCorrente:          0.001 A\r\nCarga:             50 %\r\nCapacidade Actual: 0.001 Ah\r\nCapacidade Total:  0.002 Ah\r\nCapacid. Fabrico:  0.0025 Ah\r\nCiclos de Carga:   10\r\n";

        #endregion

        /// <summary>
        /// Dates parse by pt-PT rules, but the culture's number format is replaced by a fresh
        /// NumberFormatInfo with '.' as decimal separator, so '28.656' reads as 28.656.
        /// </summary>
        public static IFormatProvider BlueboxCultureInfo =
            new CultureInfo("pt-PT") { NumberFormat = new NumberFormatInfo() { NumberDecimalSeparator = "." } };

        #region Construct

        public BatteryTelnetCommand(BlueboxCommLogic commLogic) : base(commLogic)
        {

        }

        #endregion
        public BatteryData GetBatteryData()
        {
            BatteryData newBatteryData = new BatteryData();

            try
            {
                string strTemp = "";
                int intTemp = 0;
                float floatTemp = 0f;
                DateTime dateTempGMT = DateTime.MinValue;
                TimeSpan timeTempGMT = TimeSpan.MinValue;
                string command = TelnetUCIOReadBat;
                string strResult =
                    SendReceiveTelnetCommand(
                        command);
                // An empty or whitespace-only reply skips all parsing and goes straight to the
                // status check below.
                if (!string.IsNullOrEmpty(strResult) && !string.IsNullOrEmpty(strResult.Trim()))
                {
                    if (strResult.Contains("Connection timed out"))
                    {
                        this.CommLogic.ThrowCommLogicException("Connection timed out");
                    }

                    //Número de Série:   NT-21-100009
                    //Data de Fabrico:   2021-06-09
                    //Tensão:            28.656 V
                    //Corrente:          0.175 A
                    //Carga:             79 %     Corrente Mé: 0.055
                    //Capacidade Actual: 18.311 Ah
                    //Capacidade Total:  18.880 Ah
                    //Capacid. Fabrico:  24.000 Ah
                    //Ciclos de Carga:   0

                    newBatteryData.SerialNumber =
                        StringHelper.GetSubstring(strResult, "rie:", "\r")
                            .Trim();

                    strTemp =
                        StringHelper.GetSubstring(strResult, "Data de Fabrico:", "\r")
                            .Trim();
                    if (DateTime.TryParse(strTemp, BlueboxCultureInfo, DateTimeStyles.AllowWhiteSpaces,
                        out dateTempGMT))
                    {
                        newBatteryData.MakeDate = dateTempGMT;
                    }

                    // The text after 'Tens' starts with the three characters 'ão:' of the label,
                    // which Substring(3) drops. Example: 'Tensão:            28.656 V' gives 'ão:
                    // 28.656 ', then '28.656'.
                    strTemp = StringHelper.GetSubstring(strResult, "Tens", "V");
                    if (strTemp.Length > 3)
                    {
                        strTemp = strTemp
                            .Substring(3)
                            .Trim().Replace(",", ".");
                    }

                    // BlueboxCultureInfo expects '.' as decimal point, which is why commas were
                    // replaced first.
                    if (float.TryParse(strTemp, NumberStyles.AllowDecimalPoint, BlueboxCultureInfo,
                        out floatTemp))
                    {
                        newBatteryData.Voltage = floatTemp;
                    }

                    // The key 'Corrente:' includes the colon, so it does not match the 'Corrente
                    // Mé:' label; the value ends at the unit, e.g. '0.175 A' gives '0.175'.
                    strTemp =
                        StringHelper.GetSubstring(strResult, "Corrente:", "A")
                            .Trim().Replace(",", ".");

                    // AllowDecimalPoint admits no leading sign, so a negative current fails to
                    // parse and Current stays unchanged.
                    if (float.TryParse(strTemp, NumberStyles.AllowDecimalPoint, BlueboxCultureInfo,
                        out floatTemp))
                    {
                        newBatteryData.Current = floatTemp;
                    }

                    // "Corrente Mé: 0.055" appears only on some firmware lines, at the end of the
                    // Carga line. The value is the text after the label's ':' up to the line end,
                    // and a missing field leaves AverageCurrent at 0.
                    strTemp =
                        StringHelper.GetSubstring(strResult, "Corrente M", "\r");
                    // Example: the text after 'Corrente M' is 'é: 0.055', which has 8 characters,
                    // so the part after ':' gives '0.055'. A shorter piece is parsed as it is.
                    if (strTemp.Length > 5)
                    {
                        strTemp = strTemp
                            .Substring(strTemp.IndexOf(':') + 1)
                            .Trim().Replace(",", ".");
                    }

                    if (float.TryParse(strTemp, NumberStyles.AllowDecimalPoint, BlueboxCultureInfo,
                        out floatTemp))
                    {
                        newBatteryData.AverageCurrent = floatTemp;
                    }

                    strTemp =
                        StringHelper.GetSubstring(strResult, "Carga:", "%")
                            .Trim().Replace(",", ".");

                    // Example: 'Carga:             79 %' yields '79'. This int.TryParse uses the
                    // thread's current culture, not BlueboxCultureInfo.
                    if (int.TryParse(strTemp, out intTemp))
                    {
                        newBatteryData.Charge = intTemp;
                    }

                    var actualCapacitySubstr =
                        StringHelper.GetSubstring(strResult, "Capacidade Actual:", "\r")
                            .Trim().Replace(",", ".");
                    var totalCapacitySubstr =
                        StringHelper.GetSubstring(strResult, "Capacidade Total:", "\r")
                            .Trim().Replace(",", ".");
                    var makeCapacitySubstr =
                        StringHelper.GetSubstring(strResult, "Capacid. Fabrico:", "\r")
                            .Trim().Replace(",", ".");

                    // Cuts each capacity at ' Ah', e.g. '18.311 Ah' gives '18.311'. If ' Ah' is
                    // absent, IndexOf returns -1 and Substring throws, which the catch below
                    // reports as a battery parsing error.
                    strTemp = actualCapacitySubstr.Substring(0, actualCapacitySubstr.IndexOf(" Ah")).Trim()
                        .Replace(",", ".");

                    if (float.TryParse(strTemp, NumberStyles.AllowDecimalPoint, BlueboxCultureInfo,
                        out floatTemp))
                    {
                        newBatteryData.ActualCapacity = floatTemp;
                    }

                    strTemp = totalCapacitySubstr.Substring(0, totalCapacitySubstr.IndexOf(" Ah")).Trim()
                        .Replace(",", ".");

                    if (float.TryParse(strTemp, NumberStyles.AllowDecimalPoint, BlueboxCultureInfo,
                        out floatTemp))
                    {
                        newBatteryData.TotalCapacity = floatTemp;
                    }

                    strTemp = makeCapacitySubstr.Substring(0, makeCapacitySubstr.IndexOf(" Ah")).Trim()
                        .Replace(",", ".");

                    if (float.TryParse(strTemp, NumberStyles.AllowDecimalPoint, BlueboxCultureInfo,
                        out floatTemp))
                    {
                        newBatteryData.MakeCapacity = floatTemp;
                    }

                    strTemp =
                        StringHelper.GetSubstring(strResult, "Ciclos de Carga:", "\r")
                            .Trim();

                    if (int.TryParse(strTemp, out intTemp))
                    {
                        newBatteryData.ChargeCycles = intTemp;
                    }
                }

                // A factory capacity of zero or below means NotPresent; otherwise the ratio of
                // total to factory capacity is graded.
                if (newBatteryData.MakeCapacity <= 0)
                {
                    newBatteryData.Status = HardwareStatus.NotPresent;
                }
                else
                {
                    // Example: 18.880 / 24.000 is about 0.79, so Ok; 12 / 24 is 0.5, below 0.6, so
                    // Failure. MakeCapacity is positive in this branch, so the divisor is nonzero.
                    if (newBatteryData.TotalCapacity / newBatteryData.MakeCapacity < 0.6)
                    {
                        newBatteryData.Status = HardwareStatus.Failure;
                    }
                    else
                    {
                        newBatteryData.Status = HardwareStatus.Ok;
                    }
                }


            }
            catch (Exception ex)
            {
                // Exceptions from the steps above, including the capacity Substring calls, are
                // reported with the battery parsing resource message and the original exception.
                this.CommLogic.ThrowCommLogicException(Resources.BBParsingBatteryStatusMsgError, ex);
            }

            return newBatteryData;
        }
    }
}

using System;
using System.Globalization;
using System.Text.RegularExpressions;
using GALBEVIK.Communication.Logic.Utilities;
using GALBEVIK.Communication.Logic.Properties;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet
{
	/// <summary>
	/// The SystemInformation command.
	/// </summary>
	public class SystemInformationTelnetCommand : TelnetCommand, ISystemInformationCommand
    {
        /// <summary>
        /// 
        /// </summary>
		private const string LineEnd = "\r";

        /// <summary>
        /// 
        /// </summary>
        private const string LineEndPattern = "\\n";

        /// <summary>
        /// 
        /// </summary>
        private const string WhiteSpaceToLineEndPattern = "\\s*\\n";

        /// <summary>
        /// 
        /// </summary>
        private const string VersionHarwareB_5_11 =
            "\r\n" +
            "---------------------------------------------------------------| MTM |\r\n" +
            "MTM ID..........: 1212\r\n" +
            "MTM SW Version..: 5.11\r\n" +
            "uCIO SW Version.: MTM1.06\r\n" +
            "Config Version..: 5.3.200808\r\n" +
            "UTC.............: 15-11-2011 11:25:40\r\n" +
            "External Power..: OK\r\n" +
            "Box closed......: OK\r\n" +
            "Area............: 4095\r\n" +
            "Uptime..........: 787:41 (H:MM)\r\n" +
            "---------------------------------------------------------| Anomalias |\r\n" +
            "Anomalia........: Sim\r\n" +
            "F1 - Falha no HW de comunicações (MiniC)..................: Sim\r\n" +
            "F1 - Falha no HW de comunicações (VHF)....................: Não\r\n" +
            "F2 - Falha no HW de localização (GPS interno).............: Não\r\n" +
            "F2 - Falha no HW de localização (GPS do MiniC)............: Sim\r\n" +
            "F3 - Comunicação indisponível (todos sem sinal/cobertura).: Sim\r\n" +
            "F4 - Localização indisponível (sem navegação continuada)..: Sim\r\n" +
            "F5 - Caixa aberta.........................................: Não\r\n" +
            "F6 - Sem energia externa..................................: Não\r\n" +
            "F7 - Falha no HW de SOS...................................: Não\r\n" +
            "---------------------------------------------------------------| SBC |\r\n" +
            "SBC ID..........: 44:4D:50:E1:FD:AE\r\n" +
            "-----------------------------------------------------------| Bateria |\r\n" +
            "Battery ID......: 2039167163\r\n" +
            "Battery Charge..: 88 (%)\r\n" +
            "---------------------------------------------------------------| GPS |\r\n" +
            "GPS ID..........: 00000040\r\n" +
            "GPS Status......: OK\r\n" +
            "GPS FIX.........: INV\r\n" +
            "GPS LAT.........: +38,73649\r\n" +
            "GPS LON.........: -9,14087  \r\n" +
            "---------------------------------------------------------| MiniC-GPS |\r\n" +
            "MiniC-GPS ID....: N/A (Device or resource busy)\r\n" +
            "MiniC-GPS Status: KO\r\n" +
            "MiniC-GPS FIX...: INV\r\n" +
            "MiniC-GPS LAT...: +0,00000 \r\n" +
            "MiniC-GPS LON...: +0,00000  \r\n" +
            "-------------------------------------------------------------| MiniC |\r\n" +
            "MiniC ID........: N/A (Device or resource busy)\r\n" +
            "MiniC Status....: KO\r\n" +
            "MiniC Signal....: 0\r\n" +
            "Antenna Blocked.: Não\r\n" +
            "SOS Transmitted.: Não\r\n" +
            "---------------------------------------------------------------| VHF |\r\n" +
            "VHF ID..........: N/A (Function not implemented)\r\n" +
            "VHF Status......: OK\r\n" +
            "-----------------------------------------------------| Versões de SW |\r\n" +
            "MTMD............: 5.8.540:607\r\n" +
            "AREAD...........: 5.0.540\r\n" +
            "GPSD............: 5.4.540\r\n" +
            "MINICD..........: 5.8.540:584\r\n" +
            "MONITD..........: 5.8.540M\r\n" +
            "NAVD............: 5.9.540:591\r\n" +
            "TXD.............: 5.8.540\r\n" +
            "LCDCTRLD........: 5.11.540:604M\r\n" +
            "REMOTECMD.......: 5.9.540:592\r\n" +
            "TIMED...........: 5.3.540\r\n" +
            "LIBAPI_AREA.....: 5.0.540\r\n" +
            "LIBAPI_COM......: 5.8.540\r\n" +
            "LIBAPI_CORE.....: 6.0.540\r\n" +
            "LIBAPI_MONIT....: 5.9.540\r\n" +
            "LIBAPI_NAV......: 5.0.540\r\n" +
            "LIBCOMMANDS.....: 9.0.540:586M\r\n" +
            "LIBCONFIG.......: 5.3.540:587\r\n" +
            "LIBDATABASE.....: 6.0.540\r\n" +
            "LIBDEVICES......: 6.0.540\r\n" +
            "LIBMESSAGES.....: 5.4.540\r\n" +
            "LIBMTM06........: 5.8.540:589M\r\n" +
            "PLUGIN_DR.......: 5.0.540\r\n" +
            "PLUGIN_SF.......: 5.0.540\r\n" +
            "LIBMCRYPTO......: 5.4.540:588\r\n" +
            "LIBMCOMPRESS....: 5.0.540\r\n" +
            "TERMD...........: 5.9.540:593M\r\n";

        /// <summary>
        /// 
        /// </summary>
        private const string VersionHarwareB_5_15 =
            "\r\n" +
            "---------------------------------------------------------------| MTM |\r\n" +
            "MTM ID..........: 2002\r\n" +
            "MTM SW Version..: 5.15\r\n" +
            "uCIO SW Version.: MTM2009 1.02\r\n" +
            "Config Version..: 5.3.200808\r\n" +
            "UTC.............: 17-11-2015 02:08:06\r\n" +
            "External Power..: OK\r\n" +
            "Box closed......: OK\r\n" +
            "Area............: 4095\r\n" +
            "Uptime..........: 5:48 (H:MM)\r\n" +
            "---------------------------------------------------------| Anomalias |\r\n" +
            "Anomalia........: Sim\r\n" +
            "F1 - Falha no HW de comunicações (MiniC)..................: Não\r\n" +
            "F1 - Falha no HW de comunicações (SBD)....................: Não\r\n" +
            "F1 - Falha no HW de comunicações (VHF)....................: Não\r\n" +
            "F2 - Falha no HW de localização (GPS interno).............: Não\r\n" +
            "F2 - Falha no HW de localização (GPS do MiniC)............: Não\r\n" +
            "F3 - Comunicação indisponível (todos sem sinal/cobertura).: Sim\r\n" +
            "F4 - Localização indisponível (sem navegação continuada)..: Sim\r\n" +
            "F5 - Caixa aberta.........................................: Não\r\n" +
            "F6 - Sem energia externa..................................: Não\r\n" +
            "F7 - Falha no HW de SOS...................................: Não\r\n" +
            "---------------------------------------------------------------| SBC |\r\n" +
            "SBC ID..........: 00:1B:EB:49:06:BD\r\n" +
            "-----------------------------------------------------------| Bateria |\r\n" +
            "Battery ID......: 1921071248\r\n" +
            "Battery Charge..: 87 (%)\r\n" +
            "---------------------------------------------------------------| GPS |\r\n" +
            "GPS ID..........: 00070000\r\n" +
            "GPS Status......: OK\r\n" +
            "GPS FIX.........: INV\r\n" +
            "GPS LAT.........: +0,00000 \r\n" +
            "GPS LON.........: +0,00000  \r\n" +
            "---------------------------------------------------------| MiniC-GPS |\r\n" +
            "MiniC-GPS ID....: N/A(Device or resource busy)\r\n" +
            "MiniC-GPS Status: KO\r\n" +
            "MiniC-GPS FIX...: INV\r\n" +
            "MiniC-GPS LAT...: +0,00000 \r\n" +
            "MiniC-GPS LON...: +0,00000  \r\n" +
            "-------------------------------------------------------------| MiniC |\r\n" +
            "MiniC ID........: N/A(Device or resource busy)\r\n" +
            "MiniC Status....: OK\r\n" +
            "MiniC Signal....: 0\r\n" +
            "Antenna Blocked.: Não\r\n" +
            "SOS Transmitted.: Não\r\n" +
            "---------------------------------------------------------------| SBD |\r\n" +
            "SBD ID........: N/A (Connection timed out)\r\n" +
            "SBD Status....: OK\r\n" +
            "SBD Signal....: 0\r\n" +
            "SOS Transmitted.: Não\r\n" +
            "---------------------------------------------------------------| VHF |\r\n" +
            "VHF ID..........: N/A (Function not implemented)\r\n" +
            "VHF Status......: OK\r\n" +
            "-----------------------------------------------------| Versões de SW |\r\n" +
            "MTMD............: 5.8.1004\r\n" +
            "AREAD...........: 5.0.1004\r\n" +
            "GPSD............: 5.5.1004\r\n" +
            "MINICD..........: 5.8.1004\r\n" +
            "SBDD............: 1.0.1004\r\n" +
            "MONITD..........: 5.9.1004\r\n" +
            "NAVD............: 5.9.1004\r\n" +
            "TXD.............: 5.8.1004\r\n" +
            "LCDCTRLD........: 5.13.1004\r\n" +
            "REMOTECMD.......: 5.9.1004\r\n" +
            "TIMED...........: 5.3.1004\r\n" +
            "LIBAPI_AREA.....: 5.0.1004\r\n" +
            "LIBAPI_COM......: 6.0.1004\r\n" +
            "LIBAPI_CORE.....: 6.0.1004\r\n" +
            "LIBAPI_MONIT....: 5.9.1004\r\n" +
            "LIBAPI_NAV......: 5.0.1004\r\n" +
            "LIBCOMMANDS.....: 9.1.1004\r\n" +
            "LIBCONFIG.......: 5.3.1004\r\n" +
            "LIBDATABASE.....: 7.0.1004\r\n" +
            "LIBDEVICES......: 8.0.1004\r\n" +
            "LIBMESSAGES.....: 6.0.1004\r\n" +
            "LIBMTM06........: 5.8.1004\r\n" +
            "PLUGIN_MINIC_DR.: 5.0.1004\r\n" +
            "PLUGIN_MINIC_SF.: 5.0.1004\r\n" +
            "PLUGIN_SBD......: 1.0.1004\r\n" +
            "LIBMCRYPTO......: 5.4.1004\r\n" +
            "LIBMCOMPRESS....: 5.0.1004\r\n" +
            "TERMD...........: 5.9.1004\r\n";

        /// <summary>
        /// 
        /// </summary>
        private const string VersionHarwareC_0_1 =
            "\r\n" +
            "---------------------------------------------------------------| MTM |\r\n" +
            "MTM ID..........: 3008\r\n" +
            "MTM SW Version..: 0.1\r\n" +
            "uCIO SW Version.: MTM-XTraN v0.1\r\n" +
            "Config Version..: LANROLIN.6.0.202103\r\n" +
            "UTC.............: 10-10-2021 19:46:54\r\n" +
            "External Power..: OK\r\n" +
            "Box closed......: OK\r\n" +
            "Area............: 0002\r\n" +
            "Uptime..........: 16:58 (H:MM)\r\n" +
            "---------------------------------------------------------| Anomalias |\r\n" +
            "Anomalia..................................................: Não\r\n" +
            "F1 - Falha no HW de comunicações(SBD)....................: Não\r\n" +
            "F1 - Falha no HW de comunicações(GPRS)...................: Não\r\n" +
            "F2 - Falha no HW de localização(GPS interno).............: Não\r\n" +
            "F3 - Comunicação indisponível(todos sem sinal/cobertura).: Não\r\n" +
            "F4 - Localização indisponível(sem navegação continuada)..: Não\r\n" +
            "F5 - Caixa aberta.........................................: Não\r\n" +
            "F6 - Sem energia externa..................................: Não\r\n" +
            "F7 - Falha no HW de SOS...................................: Não\r\n" +
            "---------------------------------------------------------------| SBC |\r\n" +
            "SBC ID..........: XT-VI  -0003210058V20B\r\n" +
            "-----------------------------------------------------------| Bateria |\r\n" +
            "Battery ID......: 05764, 2019-02-08\r\n" +
            "Battery Charge..: 99 (%)\r\n" +
            "---------------------------------------------------------------| GPS |\r\n" +
            "GPS ID..........: \r\n" +
            "GPS Status......: OK\r\n" +
            "GPS FIX.........: STD\r\n" +
            "GPS LAT.........: +38.75101\r\n" +
            "GPS LON.........: -9.27920  \r\n" +
            "---------------------------------------------------------------| SBD |\r\n" +
            "SBD ID........: 300534060358650\r\n" +
            "SBD Status....: OK\r\n" +
            "SBD Signal....: 0\r\n" +
            "SOS Transmitted.: Não\r\n" +
            "---------------------------------------------------------------| VHF |\r\n" +
            "VHF ID........: Dummy\r\n" +
            "--------------------------------------------------------------| GPRS |\r\n" +
            "GPRS ID.......: N/A (Function not implemented)\r\n" +
            "GPRS Status...: OK\r\n" +
            "GPRS Signal...: -1225289712\r\n" +
            "GPRS Operator.: T���\u0010���T���, n������\r\n" +
            "SOS Transmitted.: Sim\r\n" +
            "----------------------------------------------------| Versões de SW |\r\n" +
            "MTMD............: 6.0.v1.0.10\r\n" +
            "AREAD...........: 6.0.v1.0.10\r\n" +
            "GPSD............: 6.0.v1.0.10\r\n" +
            "SBDD............: 2.0.v1.0.10\r\n" +
            "GPRSD...........: 1.1.v1.0.10\r\n" +
            "MONITD..........: 6.0.v1.0.10\r\n" +
            "NAVD............: 6.0.v1.0.10\r\n" +
            "TXD.............: 6.0.v1.0.10\r\n" +
            "TERMD...........: 6.0.v1.0.10\r\n" +
            "REMOTECMD.......: 6.0.v1.0.10\r\n" +
            "TIMED...........: 6.0.v1.0.10\r\n" +
            "LIBAPI_AREA.....: 5.0.v1.0.10\r\n" +
            "LIBAPI_COM......: 6.0.v1.0.10\r\n" +
            "LIBAPI_CORE.....: 6.0.v1.0.10\r\n" +
            "LIBAPI_MONIT....: 5.9.v1.0.10\r\n" +
            "LIBAPI_NAV......: 5.0.v1.0.10\r\n" +
            "LIBCOMMANDS.....: 9.1.v1.0.10\r\n" +
            "LIBCONFIG.......: 5.3.v1.0.10\r\n" +
            "LIBDATABASE.....: 7.0.v1.0.10\r\n" +
            "LIBDEVICES......: 8.1.v1.0.10\r\n" +
            "LIBMESSAGES.....: 6.0.v1.0.10\r\n" +
            "LIBMCRYPTO......: 5.4.v1.0.10\r\n" +
            "LIBMCOMPRESS....: 5.0.v1.0.10\r\n" +
            "LIBMTM06........: 5.9.v1.0.10\r\n" +
            "PLUGIN_SBD......: 1.0.v1.0.10\r\n" +
            "PLUGIN_GPRS.....: 1.0.v1.0.10\r\n";

        /// <summary>
        /// 
        /// </summary>
        private const string VersionHarwareC_0_1_dirty =
            "\r\n" +
			"---------------------------------------------------------------| MTM |\r\n" +
			"MTM ID..........: 4056\r\n" +
			"MTM SW Version..: 0.1-t-dirty\r\n" +
			"uCIO SW Version.: MTM-XTraN v0.1\r\n" +
			"Config Version..: 0.0.20210129\r\n" +
			"UTC.............: 03-03-2021 11:32:23\r\n" +
			"External Power..: OK\r\n" +
			"Box closed......: OK\r\n" +
			"Area............: 0051\r\n" +
			"Uptime..........: 44:18 (H:MM)\r\n" +
			"---------------------------------------------------------| Anomalias |\r\n" +
			"Anomalia..................................................: Não\r\n" +
			"F1 - Falha no HW de comunicações (SBD)....................: Não\r\n" +
			"F1 - Falha no HW de comunicações (GPRS)...................: Não\r\n" +
			"F2 - Falha no HW de localização (GPS interno).............: Não\r\n" +
			"F3 - Comunicação indisponível (todos sem sinal/cobertura).: Não\r\n" +
			"F4 - Localização indisponível (sem navegação continuada)..: Não\r\n" +
			"F5 - Caixa aberta.........................................: Não\r\n" +
			"F6 - Sem energia externa..................................: Não\r\n" +
			"F7 - Falha no HW de SOS...................................: Não\r\n" +
			"---------------------------------------------------------------| SBC |\r\n" +
			"SBC ID..........: 00:15:5D:61:C7:F4\r\n" +
			"-----------------------------------------------------------| Bateria |\r\n" +
			"Battery ID......: 00151, 2021-03-01\r\n" +
			"Battery Charge..: 50 (%)\r\n" +
			"---------------------------------------------------------------| GPS |\r\n" +
			"GPS ID..........:\r\n" +
			"GPS Status......: OK\r\n" +
			"GPS FIX.........: STD\r\n" +
			"GPS LAT.........: +39.34848\r\n" +
			"GPS LON.........: -9.37461\r\n" +
			"---------------------------------------------------------------| SBD |\r\n" +
			"SBD ID........: N/A (No such file or directory)\r\n" +
			"SBD Status....: KO\r\n" +
			"SBD Signal....: 0\r\n" +
			"SOS Transmitted.: Não\r\n" +
			"--------------------------------------------------------------| GPRS |\r\n" +
			"GPRS ID.......: N/A (Function not implemented)\r\n" +
			"GPRS Status...: OK\r\n" +
			"GPRS Signal...: 791621423\r\n" +
			"GPRS Operator.: ////////d\r\n" +
			"SOS Transmitted.: Não\r\n" +
			"----------------------------------------------------| Versões de SW |\r\n" +
			"MTMD............: 5.8.0.1-t-dirty\r\n" +
			"AREAD...........: 5.1.0.1-t-dirty\r\n" +
			"GPSD............: 5.6.0.1-t-dirty\r\n" +
			"SBDD............: N/A (Function not implemented)\r\n" +
			"GPRSD...........: 1.0.0.1-t-dirty\r\n" +
			"MONITD..........: 5.10.0.1-t-dirty\r\n" +
			"NAVD............: 5.10.0.1-t-dirty\r\n" +
			"TXD.............: 5.8.0.1-t-dirty\r\n" +
			"TERMD...........: 5.9.0.1-t-dirty\r\n" +
			"REMOTECMD.......: 5.9.0.1-t-dirty\r\n" +
			"TIMED...........: 5.4.0.1-t-dirty\r\n" +
			"LIBAPI_AREA.....: 5.0.0.1-t-dirty\r\n" +
			"LIBAPI_COM......: 6.0.0.1-t-dirty\r\n" +
			"LIBAPI_CORE.....: 6.0.0.1-t-dirty\r\n" +
			"LIBAPI_MONIT....: 5.9.0.1-t-dirty\r\n" +
			"LIBAPI_NAV......: 5.0.0.1-t-dirty\r\n" +
			"LIBCOMMANDS.....: 9.1.0.1-t-dirty\r\n" +
			"LIBCONFIG.......: 5.3.0.1-t-dirty\r\n" +
			"LIBDATABASE.....: 7.0.0.1-t-dirty\r\n" +
			"LIBDEVICES......: 8.1.0.1-t-dirty\r\n" +
			"LIBMESSAGES.....: 6.0.0.1-t-dirty\r\n" +
			"LIBMCRYPTO......: 5.4.0.1-t-dirty\r\n" +
			"LIBMCOMPRESS....: 5.0.0.1-t-dirty\r\n" +
			"LIBMTM06........: 5.9.0.1-t-dirty\r\n" +
			"PLUGIN_SBD......: N/A (Function not implemented)\r\n" +
			"PLUGIN_GPRS.....: 1.0.0.1-t-dirty";

        /// <summary>
        /// 
        /// </summary>
        private const string TelnetMTMStatusCommand = "mtm_status";

        /// <summary>
        /// 
        /// </summary>
        private const string SoftwareVersionCommand = "mtm_status -m | grep \"MTM SW Version\"";

        /// <summary>
        /// 
        /// </summary>
        private const string OrganizationAndCommsCommand = "cat /etc/mtm/mtm.conf";

        /// <summary>
        /// 
        /// </summary>
        private const string HardwareVersionCommand = "uname -r";

        /// <summary>
        /// 
        /// </summary>
        private static readonly System.Globalization.DateTimeFormatInfo _dateTimeFormatInfo = new System.Globalization.DateTimeFormatInfo
        {
            ShortDatePattern = "dd-MM-yyyy",
            ShortTimePattern = "HH:mm:ss"
        };

        /// <summary>
        /// 
        /// </summary>
        private static readonly NumberFormatInfo _numberFormatInfo = new NumberFormatInfo
        {
            NumberDecimalSeparator = "."
        };

        /// <summary>
        /// 
        /// </summary>
        private static readonly Regex _swVersionRegex = new Regex("MTM SW Version\\.*:\\s+(?<Version>(?<MajorVersion>\\d+)\\.(?<MinorVersion>\\d+)\\S*)\\s*", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Constructs an instance of <see cref="SystemInformationTelnetCommand"/>.
        /// </summary>
        public SystemInformationTelnetCommand(BlueboxCommLogic commLogic)
			: base(commLogic) { }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public MTXStatus GetSystemInformation()
		{
			// Stays null when the unit returns nothing or only whitespace. Callers get null, not
			// an exception, in that case.
			MTXStatus result = null;

			// Gets the last status data from the MTX.
			string command = TelnetMTMStatusCommand;
			// High priority with a 30-second ceiling. The full report is many lines long, and the
			// other commands in this class use the same limit.
			string response = this.SendReceiveTelnetCommand(command, highPriority: true, maxWaitTimeout: 30);

			// Check for response errors (such as: "Software nŏo estŕ a correr ou aguarda posiçŏo válida para iniciar execuçŏo.").
            if (response.Contains("a correr ou aguarda posi") && response.Contains("lida para iniciar execu"))
            {
                // Only two unaccented fragments of the unit's "not running / waiting for a valid
                // position" reply are matched. This is because the accented characters arrive with
                // varying encodings. The check runs before the parse, so that reply is never
                // mistaken for an empty status.
                CommLogic.ThrowCommLogicException("O software não está a correr ou aguarda posição válida para iniciar execução.");
            }

			try
			{
				// The second check rejects replies made only of whitespace or line breaks.
				if (!string.IsNullOrEmpty(response) && !string.IsNullOrEmpty(response.Trim()))
                {
                    // Parses the raw data to an MTXStatus object.
                    string data = "";

                    #region Identification/MTX #### Start
                    //---------------------------------------------------------------| MTM |
                    //MTM ID..........: 3008
                    //MTM SW Version..: 0.1
                    //uCIO SW Version.: MTM-XTraN v0.1
                    //Config Version..: LANROLIN.6.0.202103
                    //UTC.............: 10-10-2021 19:46:54
                    //External Power..: OK
                    //Box closed......: OK
                    //Area............: 0002
                    //Uptime..........: 8:57 (H:MM)

                    data = StringHelper.GetSubstring(response, @"-----| MTM |" + LineEnd, "-----").Trim();

                    MTXData mtm = new MTXData();
                    // Parsing the global version here sends the hardware and configuration
                    // commands in the middle of the status parse. Any failure there is reported as
                    // a status parsing error by the catch below. The text passed is only the MTM
                    // block, cut between the "| MTM |" header and the next dash run.
                    mtm.GlobalSoftwareVersion = ParseGlobalSoftwareVersion(data);

                    // The leading \b stops a digit run inside a longer token from matching.
                    // Leading zeros are dropped.
                    int mtmID = ParseBoundedInt(response,
                        @"MTM ID\.*:\s*", LineEnd);

                    // An ID of 0, or a missing ID line, leaves SerialNumber and ID at their
                    // defaults instead of recording 0.
                    if (mtmID != 0)
                    {
                        mtm.SerialNumber = mtmID.ToString();
                        mtm.ID = mtmID;
                    }

                    mtm.Name = "Caixa MONICAP MTX";

                    // Parsed from the whole reply, and null if the version line is absent.
                    mtm.SoftwareVersion = ParseSoftwareVersion(response);

                    // The value is read up to the last carriage return on its line, because "."
                    // does not match "\n". If the line is absent, ParseBoundedString returns null
                    // and Trim throws. The whole parse then fails through the catch below.
                    mtm.MicroControllerSoftwareVersion = ParseBoundedString(response,
                        @"uCIO SW Version\.*:\s*", LineEnd).Trim();

                    mtm.ConfigurationVersion = ParseBoundedString(response,
                        @"Config Version\.*:\s*", LineEnd).Trim();

                    // The date is read day first, for example "15-11-2011 11:25:40" is 15
                    // November. A failed parse gives default(DateTime) rather than an error. The
                    // value has an unspecified DateTimeKind even though the unit reports UTC.
                    mtm.CurrentDateTimeUTC = ParseBoundedDateTime(response,
                        @"UTC\.*:\s*", LineEnd);

                    // The area is read as a number, so "0002" becomes 2 and "4095" stays 4095.
                    mtm.CurrentAreaID = ParseBoundedInt(response,
                        @"Area\.*:\s*", LineEnd);

                    // Uptime is written as hours and minutes, with hours that can exceed 23. For
                    // example, "787:41 (H:MM)" becomes 787 h 41 min, which is 32 days 19:41:00.
                    // The end pattern anchors on the "(H:MM)" label so that the clock in the UTC
                    // line cannot match.
                    mtm.Uptime = ParseBoundedTimeSpanHHHMM(response,
                        @"Uptime\.*:\s*", @"\s+\(H\:MM\)");
                    #endregion Identification/MTX #### End

                    #region Anomalies #### Start
                    //------------------------------------------------- | Anomalias |
                    //Anomalia..................................................: Não
                    //F1 - Falha no HW de comunicações(SBD)....................: Não
                    //F1 - Falha no HW de comunicações(GPRS)...................: Não
                    //F2 - Falha no HW de localização(GPS interno).............: Não
                    //F3 - Comunicação indisponível(todos sem sinal/cobertura).: Não
                    //F4 - Localização indisponível(sem navegação continuada)..: Não
                    //F5 - Caixa aberta.........................................: Não
                    //F6 - Sem energia externa..................................: Não
                    //F7 - Falha no HW de SOS...................................: Não
                    MTXStatus.MTXAnomalies anomalies = new MTXStatus.MTXAnomalies
                    {
                        ExternalPowerOff = !ParseBoundedOkKo(response,
                            $@"External Power\.*:\s*", LineEnd),
                        CaseOpen = !ParseBoundedOkKo(response,
                            $@"Box closed\.*:\s*", LineEnd),
                        HasAnomalies = ParseBoundedSimNao(response,
                            @"Anomalia\.*:\s+", @"\r\n"),
                        NoMiniCComm = ParseBoundedSimNao(response,
                            @"F1 - Falha no HW de comunicações \(MiniC\)\.*:\s+", LineEnd),
                        NoIridiumSBDComm = ParseBoundedSimNao(response,
                            @"F1 - Falha no HW de comunicações \(SBD\)\.*:\s+", LineEnd),
                        NoVHFComm = ParseBoundedSimNao(response,
                            @"F1 - Falha no HW de comunicações \(VHF\)\.*:\s+", LineEnd),
                        NoInternalGPS = ParseBoundedSimNao(response,
                            @"F2 - Falha no HW de localização \(GPS interno\)\.*:\s+", LineEnd),
                        NoMiniCGPS = ParseBoundedSimNao(response,
                            @"F2 - Falha no HW de localização \(GPS do MiniC\)\.*:\s+", LineEnd),
                        NoCommunications = ParseBoundedSimNao(response,
                            @"F3 - Comunicação indisponível \(todos sem sinal/cobertura\)\.*:\s+", LineEnd),
                        NoLocalization = ParseBoundedSimNao(response,
                            @"F4 - Localização indisponível \(sem navegação continuada\)\.*:\s+", LineEnd),
                    };
                    // The F5 line overrides the case flag set from "Box closed" above. If the F5
                    // line is missing, the flag ends up false whatever "Box closed" said.
                    anomalies.CaseOpen = ParseBoundedSimNao(response,
                        @"F5 - Caixa aberta\.*:\s+", LineEnd);
                    // The F6 line likewise overrides the external power flag. A missing F6 line
                    // leaves it false.
                    anomalies.ExternalPowerOff = ParseBoundedSimNao(response,
                        @"F6 - Sem energia externa\.*:\s+", LineEnd);
                    // Only the F7 line sets this flag. Every anomaly entry missing from the report
                    // reads as false, not as unknown.
                    anomalies.SOSHWFailure = ParseBoundedSimNao(response,
                        @"F7 - Falha no HW de SOS\.*:\s+", LineEnd);
                    #endregion Anomalies #### End

                    #region SBC #### Start
                    //---------------------------------------------------------------| SBC |
                    //SBC ID..........: XT-VI  -0003210058V20B		
                    string str = ParseBoundedString(response,
                        @"SBC ID\.*:\s+", LineEnd);

                    // An SBC ID line that is missing or blank marks the SBC as KO. Any non-empty
                    // text, whether a MAC-style ID or a module code, marks it OK.
                    SBCData SBC = new SBCData
                    {
                        ID = 0,
                        SerialNumber = str,
                        Name = "SBC",
                        Status = (string.IsNullOrEmpty(str)) ? HardwareStatus.KO : HardwareStatus.OK
                    };
                    #endregion SBC #### End

                    #region GPS #### Start
                    //-----------------------------------------------------------| Bateria |
                    //Battery ID......: 05764, 2019-02-08
                    //Battery Charge..: 99 (%)
                    //---------------------------------------------------------------| GPS |
                    //GPS ID..........:
                    //GPS Status......: OK
                    //GPS FIX.........: STD
                    //GPS LAT.........: +38.75102
                    //GPS LON.........: -9.27923
                    string gpsSerialNumber = ParseBoundedString(response,
                        @"GPS ID\.*:\s+", LineEnd);

                    // The internal GPS always gets ID 0, and the Mini-C GPS below gets ID 1. That
                    // keeps the two receivers apart.
                    GPSStatusData internalGPS = new GPSStatusData
                    {
                        ID = 0,
                        SerialNumber = gpsSerialNumber,
                        Name = "GPS/EGNOS (Interno)"
                    };

                    bool okKoStatus = ParseBoundedOkKo(response,
                        @"GPS Status\.*:\s+", LineEnd);
                    // A missing GPS Status line yields KO, because ParseBoundedOkKo returns false
                    // on no match.
                    internalGPS.Status = okKoStatus ? HardwareStatus.OK : HardwareStatus.KO;
                    internalGPS.Fix = ParseBoundedString(response,
                        @"GPS FIX\.*:\s+", LineEnd).Trim();

                    // A comma decimal separator is accepted and normalised. For example,
                    // "+38,73649" and "+38.73649" both become 38.73649f. Trailing spaces before
                    // the line break are absorbed by the end pattern. A float keeps about seven
                    // significant digits, roughly 1 m at this scale.
                    internalGPS.Latitude = ParseBoundedFloat(response,
                        @"GPS LAT\.*:\s+", endPattern: WhiteSpaceToLineEndPattern);
                    internalGPS.Longitude = ParseBoundedFloat(response,
                        @"GPS LON\.*:\s+", endPattern: WhiteSpaceToLineEndPattern);

                    #region Mini-C GPS #### Start
                    // The Mini-C GPS record is always created, even on units without a Mini-C.
                    // Absence is shown by the NotPresent status set below.
                    GPSStatusData miniCGPS = new GPSStatusData
                    {
                        ID = 1,
                        Name = "GPS (Mini-C)"
                    };

                    str = ParseBoundedString(response,
                        @"MiniC-GPS ID\.*:\s+", LineEnd);

                    // An empty ID, or one of the two "N/A (...)" texts written with a space before
                    // the parenthesis, counts as no device. In that case the Status line is not
                    // read.
                    if (string.IsNullOrEmpty(str) || str.IndexOf(@"N/A (Device or resource busy)") >= 0 || str.IndexOf(@"N/A (Function not implemented)") >= 0)
                    {
                        miniCGPS.SerialNumber = "N/D";
                        miniCGPS.Status = HardwareStatus.NotPresent;
                    }
                    else
                    {
                        miniCGPS.SerialNumber = str;
                        okKoStatus = ParseBoundedOkKo(response, @"MiniC-GPS Status\.*:\s+", LineEnd);
                        miniCGPS.Status = okKoStatus ? HardwareStatus.OK : HardwareStatus.KO;
                    }

                    // Fix and position are read whether or not the device is present. When the
                    // lines are absent they come back as null and 0.
                    miniCGPS.Fix = ParseBoundedString(response, @"MiniC-GPS FIX\.*:\s+", LineEnd);
                    miniCGPS.Latitude = ParseBoundedFloat(response, @"MiniC-GPS LAT\.*:\s+", endPattern: WhiteSpaceToLineEndPattern);
                    miniCGPS.Longitude = ParseBoundedFloat(response, @"MiniC-GPS LON\.*:\s+", endPattern: WhiteSpaceToLineEndPattern);
                    #endregion Mini-C GPS #### End
                    #endregion GPS #### End

                    #region MiniC #### Start
                    //-------------------------------------------------------------| Mini-C |
                    //MiniC ID..........: N/A(Device or resource busy)
                    //MiniC Status....: OK
                    //MiniC Signal....: 0
                    //Antenna Blocked.: Não
                    //SOS Transmitted.: Não
                    MiniCData miniC = new MiniCData
                    {
                        ID = 0,
                        Name = "Mini-C"
                    };

                    // "MiniC ID" with a space does not match the "MiniC-GPS ID" line, so this
                    // reads the Mini-C modem's own entry.
                    str = ParseBoundedString(response,
                        @"MiniC ID\.*:\s+", LineEnd);

                    // This also sets the unit-level Mini-C capability flag, so the flag follows
                    // what the report shows, not the configuration file.
                    if (string.IsNullOrEmpty(str) || str.IndexOf(@"N/A (Device or resource busy)") >= 0 || str.IndexOf(@"N/A (Function not implemented)") >= 0)
                    {
                        mtm.HasMiniCComm = false;
                        miniC.SerialNumber = "N/D";
                        miniC.Status = HardwareStatus.NotPresent;
                    }
                    else
                    {
                        mtm.HasMiniCComm = true;
                        miniC.SerialNumber = str;
                        okKoStatus = ParseBoundedOkKo(response, @"MiniC Status\.*:\s+", LineEnd);
                        miniC.Status = okKoStatus ? HardwareStatus.OK : HardwareStatus.KO;

                        // A missing signal line reads as 0, which looks the same as a real zero
                        // reading.
                        miniC.AntennaSignal = ParseBoundedInt(response, @"MiniC Signal\.*:\s+", LineEnd);
                        miniC.AntennaBlocked = ParseBoundedSimNao(response, @"Antenna Blocked\.*:\s+", LineEnd);
                        // "SOS Transmitted" appears in the Mini-C, SBD and GPRS sections. The
                        // search is limited to the text from "MiniC ID" up to the next dash run,
                        // so this flag belongs to Mini-C only.
                        string miniCData = StringHelper.GetSubstring(response, "MiniC ID", "---");
                        miniC.SOSTransmitted = ParseBoundedSimNao(miniCData, @"SOS Transmitted\.*:\s+", LineEnd);
                    }
                    #endregion MiniC #### End

                    #region SBD #### Start
                    // The SBD record is always created. Older reports without an SBD section end
                    // up NotPresent with IMEI "N/D".
                    SBDData SBD = new SBDData
                    {
                        ID = 0,
                        Name = "SBD"
                    };

                    str = ParseBoundedString(response,
                        @"SBD ID\.*:\s+", LineEnd);

                    if (string.IsNullOrEmpty(str) || str.IndexOf(@"N/A (Device or resource busy)") >= 0 || str.IndexOf(@"N/A (Function not implemented)") >= 0)
                    {
                        mtm.HasIridiumSBDComm = false;
                        SBD.IMEI = "N/D";
                        SBD.Status = HardwareStatus.NotPresent;
                    }
                    else
                    {
                        mtm.HasIridiumSBDComm = true;
                        // The whole text after the label is stored as the IMEI, including any "N/A
                        // (...)" wording not caught by the check above.
                        SBD.IMEI = str;
                        SBD.Status = ParseBoundedOkKo(response,
                            @"SBD Status\.*:\s+", LineEnd) ? HardwareStatus.OK : HardwareStatus.KO;

                        SBD.AntennaSignal = ParseBoundedInt(response, @"SBD Signal\.*:\s+", LineEnd);
                        // Same scoping as for Mini-C: only the SBD section's "SOS Transmitted"
                        // line is considered.
                        string sbdData = StringHelper.GetSubstring(response, "SBD ID", "---");
                        SBD.SOSTransmitted = ParseBoundedSimNao(sbdData, @"SOS Transmitted\.*:\s+", LineEnd);
                    }
                    #endregion SBD #### End

                    #region VHF #### Start
                    VHFData VHF = new VHFData
					{
						ID = 0
                    };
                    // Reports whose VHF section holds only an ID line, such as "Dummy", are
                    // treated as present. Their missing Status line then reads as KO.
                    str = ParseBoundedString(response, @"VHF ID\.*:\s+", LineEnd);

                    if (string.IsNullOrEmpty(str) || str.IndexOf(@"N/A (Device or resource busy)") >= 0 || str.IndexOf(@"N/A (Function not implemented)") >= 0)
                    {
                        mtm.HasVHFComm = false;
                        VHF.SerialNumber = "N/D";
                        VHF.Status = HardwareStatus.NotPresent;
                    }
                    else
                    {
                        mtm.HasVHFComm = true;
                        VHF.SerialNumber = str;
                        VHF.Status = ParseBoundedOkKo(response,
                            @"VHF Status\.*:\s+", LineEnd) ? HardwareStatus.OK : HardwareStatus.KO;
                    }

                    // Name is assigned after the branch, so it is set in both the present and
                    // absent cases.
                    VHF.Name = "VHF";
                    #endregion VHF #### End

                    #region Software Version Data #### Start
                    //MTMD............: 6.0.v1.0.10
                    //AREAD...........: 6.0.v1.0.10
                    //GPSD............: 6.0.v1.0.10
                    //SBDD............: 2.0.v1.0.10
                    //GPRSD...........: 1.1.v1.0.10
                    //MONITD..........: 6.0.v1.0.10
                    //NAVD............: 6.0.v1.0.10
                    //TXD.............: 6.0.v1.0.10
                    //TERMD...........: 6.0.v1.0.10
                    //REMOTECMD.......: 6.0.v1.0.10
                    //TIMED...........: 6.0.v1.0.10
                    //LIBAPI_AREA.....: 5.0.v1.0.10
                    //LIBAPI_COM......: 6.0.v1.0.10
                    //LIBAPI_CORE.....: 6.0.v1.0.10
                    //LIBAPI_MONIT....: 5.9.v1.0.10
                    //LIBAPI_NAV......: 5.0.v1.0.10
                    //LIBCOMMANDS.....: 9.1.v1.0.10
                    //LIBCONFIG.......: 5.3.v1.0.10
                    //LIBDATABASE.....: 7.0.v1.0.10
                    //LIBDEVICES......: 8.1.v1.0.10
                    //LIBMESSAGES.....: 6.0.v1.0.10
                    //LIBMCRYPTO......: 5.4.v1.0.10
                    //LIBMCOMPRESS....: 5.0.v1.0.10
                    //LIBMTM06........: 5.9.v1.0.10
                    //PLUGIN_SBD......: 1.0.v1.0.10
                    //PLUGIN_GPRS.....: 1.0.v1.0.10

                    SoftwareIdentification SW = new SoftwareIdentification
                    {
                        MTMD = ParseBoundedString(response, @"MTMD\.*:\s+", LineEnd),
                        AREAD = ParseBoundedString(response, @"AREAD\.*:\s+", LineEnd),
                        GPSD = ParseBoundedString(response, @"GPSD\.*:\s+", LineEnd),
                        MINICD = ParseBoundedString(response, @"MINICD\.*:\s+", LineEnd),
                        MONITD = ParseBoundedString(response, @"MONITD\.*:\s+", LineEnd),
                        NAVD = ParseBoundedString(response, @"NAVD\.*:\s+", LineEnd),
                        TXD = ParseBoundedString(response, @"TXD\.*:\s+", LineEnd),
                        LCDCTRLD = ParseBoundedString(response, @"LCDCTRLD\.*:\s+", LineEnd), //no XTraN this is a dummy - not present anymore!
                        REMOTECMD = ParseBoundedString(response, @"REMOTECMD\.*:\s+", LineEnd),
                        TIMED = ParseBoundedString(response, @"TIMED\.*:\s+", LineEnd),
                        LIBAPI_AREA = ParseBoundedString(response, @"LIBAPI_AREA\.*:\s+", LineEnd),
                        LIBAPI_COM = ParseBoundedString(response, @"LIBAPI_COM\.*:\s+", LineEnd),
                        LIBAPI_CORE = ParseBoundedString(response, @"LIBAPI_CORE\.*:\s+", LineEnd),
                        LIBAPI_MONIT = ParseBoundedString(response, @"LIBAPI_MONIT\.*:\s+", LineEnd),
                        LIBAPI_NAV = ParseBoundedString(response, @"LIBAPI_NAV\.*:\s+", LineEnd),
                        LIBCOMMANDS = ParseBoundedString(response, @"LIBCOMMANDS\.*:\s+", LineEnd),
                        LIBCONFIG = ParseBoundedString(response, @"LIBCONFIG\.*:\s+", LineEnd),
                        LIBDATABASE = ParseBoundedString(response, @"LIBDATABASE\.*:\s+", LineEnd),
                        LIBDEVICES = ParseBoundedString(response, @"LIBDEVICES\.*:\s+", LineEnd),
                        LIBMESSAGES = ParseBoundedString(response, @"LIBMESSAGES\.*:\s+", LineEnd),
                        LIBMTM06 = ParseBoundedString(response, @"LIBMTM06\.*:\s+", LineEnd),
                        PLUGIN_DR = ParseBoundedString(response, @"PLUGIN_DR\.*:\s+", LineEnd),
                        PLUGIN_SF = ParseBoundedString(response, @"PLUGIN_SF\.*:\s+", LineEnd),
                        LIBMCRYPTO = ParseBoundedString(response, @"LIBMCRYPTO\.*:\s+", LineEnd),
                        LIBMCOMPRESS = ParseBoundedString(response, @"LIBMCOMPRESS\.*:\s+", LineEnd),
                        TERMD = ParseBoundedString(response, @"TERMD\.*:\s+", LineEnd)
                    };

					// Version entries are read by label from anywhere in the reply. A component
					// missing from the unit's list, such as MINICD on GPRS units or PLUGIN_DR on
					// newer ones, is left null. Labels are matched case-sensitively.
					result = new MTXStatus
					{
						MTX = mtm,
						Anomalies = anomalies,
						SBC = SBC,
						InternalGPS = internalGPS,
						MiniCGPS = miniCGPS,
						MiniC = miniC,
						SBD = SBD,
						VHF = VHF,
						SoftwareIdentificationData = SW,
                    };

                    #endregion Software Version Data #### End
                }
			}
			catch (Exception ex)
			{
				// Any exception thrown while parsing or by the extra commands is passed on through
				// CommLogic with the status parsing message. The original exception is kept as the
				// inner cause.
				this.CommLogic.ThrowCommLogicException(Resources.BBParsingMtmStatusMsgError, ex);
			}

			// Reached with a record on success, or with null for an empty reply.
			return result;
		}

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public GlobalSoftwareVersion  GetGlobalSoftwareVersion()
        {
            try
            {
                string command = SoftwareVersionCommand;
                // The grep leaves only the version line in the reply, which is all
                // ParseGlobalSoftwareVersion needs. That method then sends its own hardware and
                // configuration commands.
                string response = this.SendReceiveTelnetCommand(command, highPriority: true, maxWaitTimeout: 30);

                return ParseGlobalSoftwareVersion(response);
            }
            catch (Exception ex)
            {
                this.CommLogic.ThrowCommLogicException(Resources.BBDeserializeGlobalSoftwareVersionMsgError, ex);
            }

            // Only reached if ThrowCommLogicException returns without throwing. Callers then get
            // an empty version.
            return new GlobalSoftwareVersion();
        }

        /// <summary>
        /// Retrieves a <see cref="DateTime"/> value delimited by a regular expression patterns.
        /// <para>Date and Time have to match the regular expression <code>\d{2}[\-\/\.]\d{2}[\-\/\.]\d{4}\s\d{2}\:\d{2}\:\d{2}</code>.</para>
        /// </summary>
        /// <param name="data">Data string.</param>
        /// <param name="startPattern">Start pattern for the <see cref="DateTime"/> value to be retrieved - usually on the form <c>(?&lt;=&lt;start pattern&gt;).*</c>. This value can be <c>null</c>.</param>
        /// <param name="endPattern">End pattern for the <see cref="DateTime"/> value to be retrieved - usually on the form <c>.*(?=&lt;end pattern&gt;)</c>. This value can be <c>null</c>.</param>
        /// <param name="defaultValue">Default value for when there is no match or the parsing to a <see cref="DateTime"/> fails.</param>
        /// <returns>The <see cref="DateTime"/> value if a match occurs (and the parsing succeeds); otherwise returns <paramref name="defaultValue"/>.</returns>
        private static DateTime ParseBoundedDateTime(string data, string startPattern = null, string endPattern = null, DateTime? defaultValue = null)
        {
            Regex regex;
            Match match;
            DateTime dateTimeValue;

            // The regex is built for each call from the caller's patterns, so the start and end
            // patterns must be valid regex fragments.
            regex = new Regex(startPattern + @"\b(?<DateTime>\d{2}[\-\/\.]\d{2}[\-\/\.]\d{4}\s\d{2}\:\d{2}\:\d{2})\b" + endPattern, RegexOptions.IgnoreCase);
            match = regex.Match(data);

            // "/" and "." separators are turned into "-" so that one day-first format covers all
            // three spellings. For example, "15/11/2011 11:25:40" parses the same as "15-11-2011
            // 11:25:40".
            if (match.Success && DateTime.TryParse(Regex.Replace(match.Groups["DateTime"].Value, "[\\/\\.]", "-"), _dateTimeFormatInfo, DateTimeStyles.None, out dateTimeValue))
            {
                return dateTimeValue;
            }
            else
            {
                // defaultValue is optional, so callers that pass nothing get default(DateTime) on
                // any failure.
                return defaultValue ?? default(DateTime);
            }
        }

        /// <summary>
        /// Retrieves a <see cref="Single"/> value delimited by a regular expression patterns.
        /// <para><see cref="Single"/> values have to match the regular expression <code>[\+\-]?\d*[\.,]\d*</code>.</para>
        /// </summary>
        /// <param name="data">Data string.</param>
        /// <param name="startPattern">Start pattern for the <see cref="Single"/> value to be retrieved - usually on the form <c>(?&lt;=&lt;start pattern&gt;).*</c>. This value can be <c>null</c>.</param>
        /// <param name="endPattern">End pattern for the <see cref="Single"/> value to be retrieved - usually on the form <c>.*(?=&lt;end pattern&gt;)</c>. This value can be <c>null</c>.</param>
        /// <param name="defaultValue">Default value for when there is no match or the parsing to a <see cref="Single"/> fails.</param>
        /// <returns>The <see cref="Single"/> value if a match occurs (and the parsing succeeds); otherwise returns <paramref name="defaultValue"/>.</returns>
        private static float ParseBoundedFloat(string data, string startPattern = null, string endPattern = null, float? defaultValue = null)
        {
            Regex regex;
            Match match;
            float floatValue;

            // A separator is required, so a bare integer such as "5" does not match. Digits on
            // either side are optional, so "+0,00000", ".5" and "5." all match.
            regex = new Regex(startPattern + @"(?<Float>[\+\-]?\d*[\.,]\d*)" + endPattern, RegexOptions.IgnoreCase);
            match = regex.Match(data);

            // NumberStyles.Any with "." as the separator. After the comma is replaced, "-9,14087"
            // parses as -9.14087.
            if (match.Success && Single.TryParse(Regex.Replace(match.Groups["Float"].Value, ",", "."), NumberStyles.Any, _numberFormatInfo, out floatValue))
            {
                return floatValue;
            }
            else
            {
                return defaultValue ?? default(float);
            }
        }

        /// <summary>
        /// Retrieves an <see cref="Int32"/> value delimited by a regular expression patterns.
        /// <para><see cref="Int32"/> values have to match the regular expression <code>\b(?&lt;Integer&gt;\d+)\b</code>.</para>
        /// </summary>
        /// <param name="data">Data string.</param>
        /// <param name="startPattern">Start pattern for the <see cref="Int32"/> value to be retrieved - usually on the form <c>(?&lt;=&lt;start pattern&gt;).*</c>. This value can be <c>null</c>.</param>
        /// <param name="endPattern">End pattern for the <see cref="Int32"/> value to be retrieved - usually on the form <c>.*(?=&lt;end pattern&gt;)</c>. This value can be <c>null</c>.</param>
        /// <param name="defaultValue">Default value for when there is no match or the parsing to an <see cref="Int32"/> fails.</param>
        /// <returns>The <see cref="Int32"/> value if a match occurs (and the parsing succeeds); otherwise returns <paramref name="defaultValue"/>.</returns>
        private static int ParseBoundedInt(string data, string startPattern = null, string endPattern = null, int? defaultValue = null)
        {
            Regex regex;
            Match match;
            int intValue;

            // Only unsigned digit runs match. A negative value such as "-1225289712" would be read
            // from its digits without the sign.
            regex = new Regex(startPattern + @"\b(?<Integer>\d+)\b" + endPattern, RegexOptions.IgnoreCase);
            match = regex.Match(data);

            // TryParse fails on runs longer than Int32 allows. The default is then returned, and
            // the match is not reported as an error.
            if (match.Success && Int32.TryParse(match.Groups["Integer"].Value, out intValue))
            {
                return intValue;
            }
            else
            {
                return defaultValue ?? default(int);
            }
        }

        /// <summary>
        /// Retrieves a <c>boolean</c> value (represenging an <code>OK/KO</code> value) delimited by a regular expression patterns.
        /// <para><c>boolean</c> (<c>True</c> and <c>False</c>) values have to match the regular expression <code>\b(?&lt;OkKo&gt;OK|KO)\b</code>.</para>
        /// <para>In this specific case, the <c>false</c> values are represented by <code>"KO"</code> and the <c>true</c> values are represented by <code>"OK"</code>.</para>
        /// </summary>
        /// <param name="data">Data string.</param>
        /// <param name="startPattern">Start pattern for the OK/KO value to be retrieved - usually on the form <c>(?&lt;=&lt;start pattern&gt;).*</c>. This value can be <c>null</c>.</param>
        /// <param name="endPattern">End pattern for the OK/KO value to be retrieved - usually on the form <c>.*(?=&lt;end pattern&gt;)</c>. This value can be <c>null</c>.</param>
        /// <returns><c>True</c> if there is a match with <code>"OK"</code>; otherwise <c>False</c>.</returns>
        private static bool ParseBoundedOkKo(string data, string startPattern = null, string endPattern = null)
        {
            Regex regex;
            Match match;

            regex = new Regex(startPattern + @"\b(?<OkKo>OK|KO)\b" + endPattern, RegexOptions.IgnoreCase);
            match = regex.Match(data);

            // Matching is case-insensitive. "ok" counts as OK, and anything other than OK,
            // including a missing line, is false.
            return match.Success && match.Groups["OkKo"].Value.Equals("OK", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Retrieves a <c>boolean</c> value (represenging a <code>Yes/No</code> value) delimited by a regular expression patterns.
        /// <para><c>boolean</c> (<c>True</c> and <c>False</c>) values have to match the regular expression <code>\b(?&lt;YesNo&gt;Sim|Não)\b</code>.</para>
        /// <para>In this specific case, the <c>false</c> values are represented by <code>"Não"</code> and the <c>true</c> values are represented by <code>"Sim"</code>.</para>
        /// </summary>
        /// <param name="data">Data string.</param>
        /// <param name="startPattern">Start pattern for the Yes/No value to be retrieved - usually on the form <c>(?&lt;=&lt;start pattern&gt;).*</c>. This value can be <c>null</c>.</param>
        /// <param name="endPattern">End pattern for the Yes/No value to be retrieved - usually on the form <c>.*(?=&lt;end pattern&gt;)</c>. This value can be <c>null</c>.</param>
        /// <returns><c>True</c> if there is a match with <code>"Sim"</code>; otherwise <c>False</c>.</returns>
        private static bool ParseBoundedSimNao(string data, string startPattern = null, string endPattern = null)
        {
            Regex regex;
            Match match;

            // \b works around "Não" because .NET treats the accented letter as a word character.
            regex = new Regex(startPattern + @"\b(?<YesNo>Sim|Não)\b" + endPattern, RegexOptions.IgnoreCase);
            match = regex.Match(data);

            // "Sim" in any case is true. "Não" or an absent line is false, so callers cannot tell
            // a missing entry from a negative answer.
            return match.Success && match.Groups["YesNo"].Value.Equals("Sim", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Retrieves a <see cref="String"/> value delimited by a regular expression patterns.
        /// </summary>
        /// <param name="data">Data string.</param>
        /// <param name="startPattern">Start pattern for the <see cref="String"/> value to be retrieved - usually on the form <c>(?&lt;=&lt;start pattern&gt;).*</c>. This value can be <c>null</c>.</param>
        /// <param name="endPattern">End pattern for the <see cref="String"/> value to be retrieved - usually on the form <c>.*(?=&lt;end pattern&gt;)</c>. This value can be <c>null</c>.</param>
        /// <returns>The <see cref="String"/> value if a match occurs (or <c>null</c> if not).</returns>
        private static string ParseBoundedString(string data, string startPattern = null, string endPattern = null)
        {
            Regex regex;
            Match match;

            // No IgnoreCase here, unlike the other helpers, so labels must match exactly. ".*"
            // stops before "\n", so the greedy capture ends at the last "\r" on the line.
            regex = new Regex(startPattern + @"(?<String>.*)" + endPattern);
            match = regex.Match(data);

            if (match.Success)
            {
                return match.Groups["String"].Value;
            }
            else
            {
                // Null rather than empty on no match. Callers that Trim the result must expect an
                // exception when a label is missing.
                return null;
            }
        }

        /// <summary>
        /// Retrieves a <see cref="TimeSpan"/> value in the format <code>H+:MM</code> delimited by a regular expression patterns.
        /// <para><see cref="TimeSpan"/> values have to match the regular expression <code>\b(?&lt;TimeSpan&gt;\d+\:\d{2})\b</code>.</para>
        /// </summary>
        /// <param name="data">Data string.</param>
        /// <param name="startPattern">Start pattern for the <see cref="TimeSpan"/> value to be retrieved - usually on the form <c>(?&lt;=&lt;start pattern&gt;).*</c>. This value can be <c>null</c>.</param>
        /// <param name="endPattern">End pattern for the <see cref="TimeSpan"/> value to be retrieved - usually on the form <c>.*(?=&lt;end pattern&gt;)</c>. This value can be <c>null</c>.</param>
        /// <returns>The <see cref="TimeSpan"/> value if a match occurs (and the parsing succeeds); otherwise returns a zero interval.</returns>
        private static TimeSpan ParseBoundedTimeSpan(string data, string startPattern = null, string endPattern = null)
        {
            Regex regex;
            Match match;
            TimeSpan timeSpanValue;

            // TimeSpan.TryParse reads "5:48" as 5 h 48 min, but anything over 23 hours fails and
            // returns zero. ParseBoundedTimeSpanHHHMM is the variant that accepts long uptimes.
            regex = new Regex(startPattern + @"\b(?<TimeSpan>\d+\:\d{2})\b" + endPattern, RegexOptions.IgnoreCase);
            match = regex.Match(data);

            // Zero is also returned when the match succeeds but the text is out of range, so a
            // zero result does not prove the field was absent.
            if (match.Success && TimeSpan.TryParse(match.Groups["TimeSpan"].Value, out timeSpanValue))
            {
                return timeSpanValue;
            }
            else
            {
                return default(TimeSpan);
            }
        }

        /// <summary>
        /// Retrieves a <see cref="TimeSpan"/> value in the format <code>H+:MM</code> delimited by a regular expression patterns.
        /// <para><see cref="TimeSpan"/> values have to match the regular expression <code>\b(?&lt;Hours&gt;\d+)\:(?&lt;Minutes&gt;\d{2})\b</code>.</para>
        /// </summary>
        /// <param name="data">Data string.</param>
        /// <param name="startPattern">Start pattern for the <see cref="TimeSpan"/> value to be retrieved - usually on the form <c>(?&lt;=&lt;start pattern&gt;).*</c>. This value can be <c>null</c>.</param>
        /// <param name="endPattern">End pattern for the <see cref="TimeSpan"/> value to be retrieved - usually on the form <c>.*(?=&lt;end pattern&gt;)</c>. This value can be <c>null</c>.</param>
        /// <returns>The <see cref="TimeSpan"/> value if a match occurs (and the parsing succeeds); otherwise returns a zero interval.</returns>
        private static TimeSpan ParseBoundedTimeSpanHHHMM(string data, string startPattern = null, string endPattern = null)
        {
            Regex regex;
            Match match;

            // Hours and minutes are captured separately because TimeSpan.TryParse reads "787:41"
            // as hours:minutes and rejects hours above 23.
            regex = new Regex(startPattern + @"\b(?<Hours>\d+)\:(?<Minutes>\d{2})\b" + endPattern, RegexOptions.IgnoreCase);
            match = regex.Match(data);

            if (match.Success)
            {
                string hours = match.Groups["Hours"].Value;
                string minutes = match.Groups["Minutes"].Value;

                if (int.TryParse(hours, out int intHours) && int.TryParse(minutes, out int intMinutes))
                {
                    // The TimeSpan constructor normalises large hour counts into days. Minutes are
                    // two digits, so a value such as 75 rolls over into the next hour rather than
                    // failing.
                    return new TimeSpan(intHours, intMinutes, 0);
                }
            }

            // No match, or an hour count too long for Int32, gives a zero interval.
            return default(TimeSpan);
        }

        /// <summary>
        /// Retrieves a <c>boolean</c> value (represenging a <code>Yes/No</code> value) delimited by a regular expression patterns.
        /// <para><c>boolean</c> (<c>True</c> and <c>False</c>) values have to match the regular expression <code>\b(?&lt;YesNo&gt;YES|NO)\b</code>.</para>
        /// </summary>
        /// <param name="data">Data string.</param>
        /// <param name="startPattern">Start pattern for the Yes/No value to be retrieved - usually on the form <c>(?&lt;=&lt;start pattern&gt;).*</c>. This value can be <c>null</c>.</param>
        /// <param name="endPattern">End pattern for the Yes/No value to be retrieved - usually on the form <c>.*(?=&lt;end pattern&gt;)</c>. This value can be <c>null</c>.</param>
        /// <returns><c>True</c> if there is a match with <code>"Yes"</code>; otherwise <c>False</c>.</returns>
        private static bool ParseBoundedYesNo(string data, string startPattern = null, string endPattern = null)
        {
            Regex regex;
            Match match;

            regex = new Regex(startPattern + @"\b(?<YesNo>YES|NO)\b" + endPattern, RegexOptions.IgnoreCase);
            match = regex.Match(data);

            // Same rules as ParseBoundedSimNao, but for English YES/NO words. "yes" in any case is
            // true.
            return match.Success && match.Groups["YesNo"].Value.Equals("Yes", StringComparison.InvariantCultureIgnoreCase);
        }
        /// <summary>
        /// Parses a <see cref="GlobalSoftwareVersion"/> within a data string.
        /// </summary>
        /// <param name="data">The data string.</param>
        /// <returns>The <see cref="GlobalSoftwareVersion"/> instance parsed.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is <c>null</c>.</exception>
        private GlobalSoftwareVersion ParseGlobalSoftwareVersion(string data)
        {
            //---------------------------------------------------------------| MTM |
            //MTM ID..........: 3008
            //MTM SW Version..: 0.1
            //uCIO SW Version.: MTM-XTraN v0.1
            //Config Version..: LANROLIN.6.0.202103
            //UTC.............: 10-10-2021 19:46:54
            //External Power..: OK
            //Box closed......: OK
            //Area............: 0002
            //Uptime..........: 16:58 (H:MM)
            GlobalSoftwareVersion globalSoftwareVersion = new GlobalSoftwareVersion
            {
                SoftwareVersion = ParseSoftwareVersion(data) ?? new SoftwareVersion()
            };

            // Parses the hardware version.
            if (globalSoftwareVersion.SoftwareVersion.MajorVersion == 5 && globalSoftwareVersion.SoftwareVersion.MinorVersion <= 9)
            {
                globalSoftwareVersion.HardwareVersion = "Vortex86";
            }
            else
            {
                string hardwareVersionData = this.SendReceiveTelnetCommand(HardwareVersionCommand, highPriority: true, maxWaitTimeout: 30);
                globalSoftwareVersion.HardwareVersion = ParseHardwareVersion(hardwareVersionData);
            }

            // Parses the organization and comms configuration settings parameters.
            if (globalSoftwareVersion.SoftwareVersion.MajorVersion == 5 && globalSoftwareVersion.SoftwareVersion.MinorVersion <= 3)
            {
                globalSoftwareVersion.Organization = "CALLATOR";
                globalSoftwareVersion.MediaMiniC = true;
            }
            else
            {
                // ParseOrganizationAndComms fills the same instance it is given and returns it.
                // The hardware version set above is therefore kept.
                globalSoftwareVersion = ParseOrganizationAndComms(this.SendReceiveTelnetCommand(OrganizationAndCommsCommand, highPriority: true, maxWaitTimeout: 30), globalSoftwareVersion);
            }

            // Besides parsing, this method can issue up to two further telnet commands. Callers
            // should expect it to block on the unit.
            return globalSoftwareVersion;
        }

        /// <summary>
        /// Parses an hardware version string.
        /// </summary>
        /// <param name="data">The data string.</param>
        /// <returns>A <see cref="string"/> (for now) with the hardware version string.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is <c>null</c>.</exception>
        private static string ParseHardwareVersion(string data)
        {
            // The null check runs before Trim so a missing reply fails with ArgumentNullException
            // and not a NullReferenceException.
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            data = data.Trim();
            // A release string with no hyphen yields an empty hardware version rather than an
            // exception.
            int idx = data.IndexOf("-");
            if (idx == -1)
            {
                return string.Empty;
            }

            // The kernel release is cut at its first hyphen and compared numerically as a Version.
            // For example, "4.14.232-xyz" compares as 4.14.232 and gives "MTM_XTraN_0_1".
            // "2.6.16-abc" gives "Vortex86", and "3.0.0-abc" falls between the two bounds and
            // gives "Vortex86SX". A prefix that is not two to four dotted integers makes the
            // Version constructor throw, and callers report that as a parsing error.
            Version version = new Version(data.Substring(0, idx));
            if (version >= new Version("4.14.232"))
            {
                return "MTM_XTraN_0_1";
            }
            else if (version <= new Version("2.6.16"))
            {
                return "Vortex86";
            }

            return "Vortex86SX";
        }

        /// <summary>
        /// Parses the organization and communications configuration settings parameters.
        /// </summary>
        /// <param name="data">A data string (in the form as in [/etc/mtm/mtm.conf] file).</param>
        /// <param name="globalSoftwareVersion">A reference to the <see cref="GlobalSoftwareVersion"/> instance being parsed.</param>
        /// <returns>The <paramref name="globalSoftwareVersion"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is <c>null</c>.</exception>
        private static GlobalSoftwareVersion ParseOrganizationAndComms(string data, GlobalSoftwareVersion globalSoftwareVersion)
        {
            // A null reply is rejected before any regex runs, because Regex.Match throws on null
            // input.
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (globalSoftwareVersion == null)
            {
                // A null target is replaced with a new instance, so the method always returns a
                // usable object.
                globalSoftwareVersion = new GlobalSoftwareVersion();
            }

            // Organization
            Match orgMatch = new Regex(@"ORGANIZATION\s+(?<Organization>\S*)\s*", RegexOptions.IgnoreCase | RegexOptions.Compiled).Match(data);

            // MiniC
            Match minicMatch = new Regex(@"MINIC_PRESENT\s+(?<Present>\S*)\s*", RegexOptions.IgnoreCase | RegexOptions.Compiled).Match(data);

            // VHF
            Match vhfMatch = new Regex(@"VHF_PRESENT\s+(?<Present>\S*)\s*", RegexOptions.IgnoreCase | RegexOptions.Compiled).Match(data);

            // GPRS
            Match gprsMatch = new Regex(@"GPRS_PRESENT\s+(?<Present>\S*)\s*", RegexOptions.IgnoreCase | RegexOptions.Compiled).Match(data);
            
            // WiFi
            Match wifiMatch = new Regex(@"WIFI_PRESENT\s+(?<Present>\S*)\s*", RegexOptions.IgnoreCase | RegexOptions.Compiled).Match(data);

            // SBD
            Match sbdMatch = new Regex(@"SBD_PRESENT\s+(?<Present>\S*)\s*", RegexOptions.IgnoreCase | RegexOptions.Compiled).Match(data);

            // A key absent from the configuration leaves its match unsuccessful. The group value
            // is then an empty string, so the organisation becomes empty and the media flag false,
            // with no exception.
            globalSoftwareVersion.Organization = orgMatch.Groups["Organization"].Value;
            // A medium counts as present only when its value reads "YES" in any letter case. Any
            // other word, such as "NO" or "1", counts as absent.
            globalSoftwareVersion.MediaMiniC = minicMatch.Groups["Present"].Value.ToUpper() == "YES";
            globalSoftwareVersion.MediaVHF = vhfMatch.Groups["Present"].Value.ToUpper() == "YES";

            if (globalSoftwareVersion.MediaVHF)
            {
                // VHF is reported only when VHF_PRESENT and MEDIUM_4_ENABLED are both "YES". A
                // present but disabled VHF radio reads as false.
                Match medium4EnabledMatch = new Regex(@"MEDIUM_4_ENABLED\s+(?<Enabled>\S*)\s*", RegexOptions.IgnoreCase | RegexOptions.Compiled).Match(data);
                globalSoftwareVersion.MediaVHF = medium4EnabledMatch.Groups["Enabled"].Value.ToUpper() == "YES";
            }

            globalSoftwareVersion.MediaGPRS = gprsMatch.Groups["Present"].Value.ToUpper() == "YES";
            globalSoftwareVersion.MediaWiFi = wifiMatch.Groups["Present"].Value.ToUpper() == "YES";
            globalSoftwareVersion.MediaIridiumSBD = sbdMatch.Groups["Present"].Value.ToUpper() == "YES";
            return globalSoftwareVersion;
        }

        /// <summary>
        /// Parses a <see cref="SoftwareVersion"/> within a data string.
        /// </summary>
        /// <param name="data">The data string.</param>
        /// <returns>The <see cref="SoftwareVersion"/> instance parsed, if any; otherwise <c>null</c>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is <c>null</c>.</exception>
        private static SoftwareVersion ParseSoftwareVersion(string data)
        {
            // Same null contract as the other parsers: ArgumentNullException rather than a failed
            // match.
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // The pattern needs at least "major.minor" with digits. Suffixes are kept in Version.
            // For example, "0.1-t-dirty" gives Version "0.1-t-dirty", major 0 and minor 1. "5.15"
            // gives major 5 and minor 15.
            Match match = _swVersionRegex.Match(data);
            if (match.Success)
            {
                // The groups are digits only, so TryParse fails only on overflow. In that case the
                // part becomes 0.
                Int32.TryParse(match.Groups["MajorVersion"].Value, out int majorVersion);
                Int32.TryParse(match.Groups["MinorVersion"].Value, out int minorVersion);

                return new SoftwareVersion()
                {
                    Version = match.Groups["Version"].Value,
                    MajorVersion = majorVersion,
                    MinorVersion = minorVersion
                };
        }

            // Returns null when no "MTM SW Version" line is present. ParseGlobalSoftwareVersion
            // substitutes an empty SoftwareVersion, while GetSystemInformation stores the null as
            // is.
            return null;
        }
    }
}

/*
 * Requests system information and the global software version from the device, and parses the
 * version reply into typed fields. Both public methods build an uncompressed BlueboxBinMessage
 * with command 19, no ACK and a response required. Format 1 asks for system information and format
 * 2 for the version text. Each request is serialized to the configured binary length and sent
 * through SendReceiveBinCommand. Only the version reply is parsed, by ParseGlobalSoftwareVersion;
 * problems are reported through CommLogic.ThrowCommLogicException.
 */
#region Using Directives

using System;
using GALBEVIK.Communication.Logic.Bluebox.Commands.Local;

#endregion

namespace GALBEVIK.Communication.Logic.Bluebox.Commands.Local
{
    /// <summary>
    /// Class SystemInformationLocalCommand.
    /// </summary>
    public class SystemInformationLocalCommand : LocalCommand, ISystemInformationCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemInformationLocalCommand" /> class.
        /// </summary>
        /// <param name="commLogic">The comm logic.</param>
        public SystemInformationLocalCommand(BlueboxCommLogic commLogic)
            : base(commLogic)
        {
        }

        public MTXStatus GetSystemInformation()
        {
            // The cast requires Config to be a BlueboxCommLogicConfig; any other config type
            // raises InvalidCastException before anything is sent.
            var recvBinLenght = ((Configurations.BlueboxCommLogicConfig) CommLogic.Config).SendReceiveBinaryDataLenght;

            var msg = new BlueboxBinMessage
            {
                commandID = 19,
                formatID = 1,
                requestACK = false,
                respReq = true,
                compressionType = CompressionType.Uncompressed,
                messageLen = 0
            };

            var msgReq = msg.Serialize(recvBinLenght);
            var respMessage = SendReceiveBinCommand(msgReq, null);

            // A non-null reply is deserialized but its result is discarded; the method returns
            // null on every path.
            if (respMessage != null)
            {
                // As we're not using the response message, we don't need to assign it to a variable.
                // This allows us to get rid of the assignment warning.
                BlueboxBinMessage.Deserialize(respMessage, null);
            }

            return null;
        }


        public GlobalSoftwareVersion GetGlobalSoftwareVersion()
        {
            GlobalSoftwareVersion ret = null;
            var recvBinLenght = ((Configurations.BlueboxCommLogicConfig) CommLogic.Config).SendReceiveBinaryDataLenght;

            var msg = new BlueboxBinMessage
            {
                commandID = 19,
                formatID = 2,
                requestACK = false,
                respReq = true,
                compressionType = CompressionType.Uncompressed,
                messageLen = 0
            };

            var msgReq = msg.Serialize(recvBinLenght);
            var respMessage = SendReceiveBinCommand(msgReq, null);

            // A null reply skips parsing, so the caller gets null instead of an exception.
            if (respMessage != null)
                ret = ParseGlobalSoftwareVersion(respMessage);

            return ret;
        }


        private GlobalSoftwareVersion ParseGlobalSoftwareVersion(byte[] data)
        {
            if (data == null) throw new ArgumentNullException("data");

            var msgResp = BlueboxBinMessage.Deserialize(data, null);

            var version = msgResp.messageStr;
            // The null/empty test runs first so Trim is never called on null. Whitespace-only text
            // and any text containing "ERR" are rejected, with the raw reply appended in brackets
            // to the error.
            if (string.IsNullOrEmpty(version) || string.IsNullOrEmpty(version.Trim()) || version.IndexOf("ERR") >= 0)
            {
                CommLogic.ThrowCommLogicException(Properties.Resources.BBResponseError +
                                                  $" [{version}]");
            }

            var ret = new GlobalSoftwareVersion {RawResponse = version};

            try
            {
                // The reply is read as at least four dot-separated fields, the third split on '-'.
                // For example, "2.6.ABC-B.MG" gives Major 2, Minor 6, Organization "ABC",
                // HardwareVersion "Vortex86SX", and MediaMiniC and MediaGPRS true. Fewer fields or
                // a non-numeric version throw, and the catch below handles them.
                var downVersion = version.Split(new[] {'.'});
                var definedVersion = downVersion[2].Split(new[] {'-'});

                var sv = new SoftwareVersion
                {
                    MajorVersion = Convert.ToInt32(downVersion[0]),
                    MinorVersion = Convert.ToInt32(downVersion[1])
                };

                sv.Version = sv.ToString();

                ret.SoftwareVersion = sv;
                ret.Organization = definedVersion[0];

                var pcb = definedVersion[1];
                // Any PCB letter other than A, B or C leaves HardwareVersion unset.
                switch (pcb)
                {
                    case "A":
                        ret.HardwareVersion = "Vortex86";
                        break;
                    case "B":
                        ret.HardwareVersion = "Vortex86SX";
                        break;
                    case "C":
                        ret.HardwareVersion = "MTM_XTraN_0_1";
                        break;
                }


                var comms = downVersion[3];
                char tempChar;
                // Each character of the fourth field is checked on its own and logged to the
                // console. U and T set no flag, unlisted letters are ignored, and a repeated
                // letter just sets the same flag again.
                for (var i = 0; i < comms.Length; i++)
                {
                    tempChar = comms[i];
                    Console.WriteLine("Media comms: " + tempChar);
                    switch (tempChar)
                    {
                        case 'U':
                        case 'T':
                            //mini-C
                            break;
                        case 'M':
                            ret.MediaMiniC = true;
                            break;
                        case 'V':
                            ret.MediaVHF = true;
                            break;
                        case 'G':
                            ret.MediaGPRS = true;
                            break;
                        case 'W':
                            ret.MediaWiFi = true;
                            break;
                        case 'S':
                            ret.MediaIridiumSBD = true;
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from splitting, indexing or conversion is passed on, wrapped with
                // the deserialize-error resource.
                CommLogic.ThrowCommLogicException(Properties.Resources.BBDeserializeGlobalSoftwareVersionMsgError,
                    e);
            }

            return ret;
        }
    }
}

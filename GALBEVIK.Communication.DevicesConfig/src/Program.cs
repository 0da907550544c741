/*
 * Entry point that reads the command line and shows the configuration form. It reports the result
 * as the process exit code: -1 for a wrong argument count, -2 for a non-numeric type, and -3 when
 * nothing was selected or nothing changed. Otherwise the exit code is the bluebox type and
 * connection type written side by side as digits.
 */
using System;
using System.Windows.Forms;
using BELNETEC.Utilities;
using System.Globalization;
using System.Threading;

namespace BELNETEC.Communication.DevicesConfig
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main()
        {
            // GetCommandLineArgs includes the executable path, so args[0] is never treated as an
            // option.
            return Run(System.Environment.GetCommandLineArgs());
        }

        /// <summary>
        /// Takes the arguments as GetCommandLineArgs gives them, executable path first. MainForm's
        /// options -f:"folder" -b:N -s:N -l:"lang" are read as the positional arguments, in that order.
        /// </summary>
        internal static int Run(string[] args)
        {
            Application.EnableVisualStyles();
            Application.DoEvents();

            for (int i = 1; i < args.Length; i++)
            {
                // Any "-x:" prefix is cut off, whatever the letter: "-b:1" becomes "1". Meaning
                // comes only from position, so the options must be given in order.
                if (args[i].Length > 2 && args[i][0] == '-' && args[i][2] == ':')
                {
                    args[i] = args[i].Substring(3);
                }
            }
            // A length of 1 means only the executable path was given, and the defaults below are
            // used.
            if (args.Length != 4 && args.Length != 5 && args.Length != 1)
            {
                MessageBox.Show("You must pass 3 or 4 command arguments for this app <communication folder path> <current bluebox type> <current connection type> [<gui language (en, pt, etc.)>], or no arguments",
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            String tempCFFP = "";
            String tempBBT = "0";
            String tempCT = "0";
            if (args.Length >= 4)
            {
                tempCFFP = args[1];
                tempBBT = args[2];
                tempCT = args[3];
            }

            // if there is a 5 parameter set the language to the one passed
            if (args.Length == 5)
            {
                // An unknown culture name is ignored, and the current culture stays in place.
                try
                {
                    CultureInfo ci = new CultureInfo(args[4]);
                    Thread.CurrentThread.CurrentCulture = ci;
                    Thread.CurrentThread.CurrentUICulture = ci;
                }
                catch
                {
                }
            }

            SelectAndConfigBBCommForm frmSB = new SelectAndConfigBBCommForm();
            frmSB.CfgFilesFolderPath = tempCFFP;

            int tempInt = 0;
            if (!Int32.TryParse(tempBBT, out tempInt))
            {
                MessageBox.Show("Second argument <current bluebox type> must be an int (0 - MTX, 1 - M4X)",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -2;
            }
            // The cast has no range check, so any integer is accepted as a bluebox type; the same
            // holds for the connection type below.
            BlueboxType tempBBxT = (BlueboxType)tempInt;
            frmSB.SelectedBlueboxType = tempBBxT;

            int tempInt2 = -1;
            if (!Int32.TryParse(tempCT, out tempInt2))
            {
                MessageBox.Show("Third argument <current connection type> must be an int (0 - None, 1 - RS232, 2 - Bluetooth, 3 - WiFi)",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -2;
            }
            ConnectionType tempNT = (ConnectionType)tempInt2;
            frmSB.SelectedConnectionType = tempNT;         

            Application.Run(frmSB);
            // Returns -3 when the user chose None, or when both types are unchanged and Configured
            // is false.
            if (frmSB.SelectedConnectionType == ConnectionType.None || (tempNT == frmSB.SelectedConnectionType && tempBBxT == frmSB.SelectedBlueboxType && !frmSB.Configured))
            {
                return -3;
            }
            // For example, bluebox type 1 and connection type 2 give "12", which becomes exit code
            // 12.
            return Int32.Parse(String.Format("{0}{1}", (int)frmSB.SelectedBlueboxType, (int)frmSB.SelectedConnectionType));
        }
    }
}

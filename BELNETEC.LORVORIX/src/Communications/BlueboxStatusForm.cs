/*
 * Shows a health summary for the bluebox hardware. On form load and on each Update click,
 * ReloadDataAsync clears the indicator panels, fetches the device status and battery data off the
 * UI thread through _commLogic, and colours each panel green, orange or red. It then picks an
 * overall colour for the bluebox panel and draws a QR code encoding the same status and battery
 * data. While a reload runs, the Update button is disabled, and it is re-enabled in every outcome.
 */
using BELNETEC.LORVORIX.UIControls;
using Net.Codecrete.QrCodeGenerator;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Linq;
using BELNETEC.LORVORIX.Business;
using GALBEVIK.Communication.Logic;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.Utilities;
using GALBEVIK.Communication.Logic.Bluebox.Commands;
using System.Collections.Generic;
using GALBEVIK.Communication.Logic.Serialization;

namespace BELNETEC.LORVORIX.Communications
{
    public partial class BlueboxStatusForm : LightForm
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used; ReloadDataAsync then only resets
        /// the panels and loads nothing.
        /// </summary>
        private AbstractCommLogic _commLogic;

        #region Constructors

        public BlueboxStatusForm()
        {
            InitializeComponent();//initial component

            // Load is hooked here rather than in the designer file, so both constructors get it,
            // because the other one chains to this one.
            Load += BlueboxStatusForm_Load;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commLogic"></param>
        public BlueboxStatusForm(AbstractCommLogic commLogic)
            : this()
        {
            // Set after the chained constructor returns, which is still before Load can fire,
            // since Load only fires when the form is shown.
            _commLogic = commLogic;
        }

        #endregion

        #region Private interface method

        /// <summary>
        /// Form load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BlueboxStatusForm_Load(object sender, EventArgs e)
        {
            // This is an async void handler, but ReloadDataAsync catches its own exceptions, so
            // none escapes the event.
            await ReloadDataAsync();
        }

        /// <summary>
        /// Reloads the data AN async
        /// </summary>
        private async Task ReloadDataAsync()
        {
            // Disabling the button first prevents a second reload from overlapping this one; the
            // finally block re-enables it even on failure.
            try
            {
                //lock the buttom
                buttonUpdate.Enabled = false;
                //show loading
                labelLoading.Visible = true;
                //cleans the image
                pictureBoxQRCode.Image = null;

                // All seven panels go back to transparent, so a component missing from this reload
                // shows no colour left over from the previous one.
                panelSBD.BackColor =
                panelAnomalies.BackColor =
                panelBluebox.BackColor =
                panelGPS.BackColor =
                panelGPSMiniC.BackColor =
                panelMiniC.BackColor =
                panelBattery.BackColor = Color.Transparent;

                // With no comm logic the method skips straight to finally: the panels stay
                // transparent and no QR code is drawn.
                if (_commLogic != null)
                {
                    string imageString = "";
                    //creates the assets
                    var list = new List<IHardwareEquipment>();
                    // Set by a GPS without a fix or by reported system anomalies; it can only
                    // raise the overall colour to orange, never red.
                    var hasAnomaly = false;
                    BatteryData battery = null;
                    // Stays null when the capability flag is off or the call returns null; when
                    // null, row visibility is left as it was and only battery data can contribute.
                    MTXStatus mtxStatus = null;

                    //loads data
                    if (_commLogic.CommCapabilities.ReceiveMTMStatus)
                        mtxStatus = await Task.Run(() => _commLogic.GetBlueboxStatus());

                    //checks if the status was loaded
                    if (mtxStatus != null)
                    {
                        //validate le visibility
                        if (CommunicationsManager.Instance.Config != null)
                        {
                            // A loaded config decides by bluebox type. IridiumSBD shows the SBD
                            // row and hides both MiniC rows, and any other type does the reverse.
                            var isSBD = CommunicationsManager.Instance.Config.BlueboxType ==
                                CommunicationsManagerConfig.BlueboxTypeEnum.IridiumSBD;

                            labelSBD.Visible = isSBD;
                            panelSBD.Visible = isSBD;

                            labelMiniC.Visible = !isSBD;
                            panelMiniC.Visible = !isSBD;

                            labelGPSMiniC.Visible = !isSBD;
                            panelGPSMiniC.Visible = !isSBD;
                        }
                        else
                        {
                            //components only to MTX
                            var hasSBD = mtxStatus.MTX.HasIridiumSBDComm;
                            // Without a config, the device's own reported capabilities decide, so
                            // SBD and MiniC rows may both show or both hide.
                            labelSBD.Visible = hasSBD;
                            panelSBD.Visible = hasSBD;

                            var hasMiniC = mtxStatus.MTX.HasMiniCComm;
                            labelMiniC.Visible = hasMiniC;
                            panelMiniC.Visible = hasMiniC;

                            //GPS MiniC
                            labelGPSMiniC.Visible = hasMiniC;
                            panelGPSMiniC.Visible = hasMiniC;
                        }

                        #region SBD

                        //validates if the SBD exists
                        if (mtxStatus.SBD != null && panelSBD.Visible == true)
                        {
                            // Components are only added when their row is visible, so a hidden
                            // component cannot turn the overall panel red.
                            list.Add(mtxStatus.SBD);
                            panelSBD.BackColor = mtxStatus.SBD.Status == HardwareStatus.OK ? Color.Green : Color.Red;
                        }

                        //processes the miniC
                        if (mtxStatus.MiniC != null && panelMiniC.Visible == true)
                        {
                            list.Add(mtxStatus.MiniC);
                            panelMiniC.BackColor = mtxStatus.MiniC.Status == HardwareStatus.OK ? Color.Green : Color.Red;
                        }

                        //MiniC GPS
                        if (mtxStatus.MiniCGPS != null && panelGPSMiniC.Visible == true)
                        {
                            list.Add(mtxStatus.MiniCGPS);
                            // A Fix value of "INV" counts as no fix. For example, Status OK with
                            // Fix "INV" gives orange here and sets hasAnomaly.
                            var hasFix = (mtxStatus.MiniCGPS.Fix != "INV");
                            hasAnomaly = hasAnomaly || !hasFix;
                            //validates the panel
                            if (mtxStatus.MiniCGPS.Status != HardwareStatus.OK)
                            {
                                // A bad hardware status outranks a missing fix, so a failed GPS is
                                // red whatever its fix.
                                this.panelGPSMiniC.BackColor = Color.Red;
                            }
                            else if (!hasFix)
                            {
                                this.panelGPSMiniC.BackColor = Color.Orange;
                            }
                            else
                            {
                                this.panelGPSMiniC.BackColor = Color.Green;
                            }
                        }

                        //validate internal GPS
                        if (mtxStatus.InternalGPS != null)
                        {
                            // The internal GPS is not gated on panel visibility, unlike the SBD
                            // and MiniC entries.
                            list.Add(mtxStatus.InternalGPS);
                            var hasFix = (mtxStatus.InternalGPS.Fix != "INV");
                            hasAnomaly = hasAnomaly || !hasFix;
                            if (mtxStatus.InternalGPS.Status != HardwareStatus.OK)
                            {
                                this.panelGPS.BackColor = Color.Red;
                            }
                            else if (!hasFix)
                            {
                                this.panelGPS.BackColor = Color.Orange;
                            }
                            else
                            {
                                this.panelGPS.BackColor = Color.Green;
                            }
                        }

                        //system anomalies
                        if (mtxStatus.Anomalies != null)
                        {
                            // Anomalies are not added to the list, so they can only make the
                            // overall colour orange.
                            hasAnomaly = hasAnomaly || mtxStatus.Anomalies.HasAnomalies;
                            panelAnomalies.BackColor = mtxStatus.Anomalies.HasAnomalies ? Color.Orange : Color.Green;
                        }

                        #endregion
                    }

                    #region Battery

                    //loads battery
                    if (_commLogic.CommCapabilities.ReceiveBatteryStatus)
                    {
                        //loads data
                        battery = await Task.Run(() => _commLogic.GetBatteryStatus());

                        //checks if the battery data was loaded
                        if (battery != null)
                        {
                            // Battery has no orange state; only its Status affects its panel and
                            // the overall colour.
                            list.Add(battery);
                            panelBattery.BackColor = battery.Status == HardwareStatus.OK ? Color.Green : Color.Red;
                        }
                    }

                    #endregion

                    //apply the panel bluebox
                    if (list.Any(x => x.Status != HardwareStatus.OK))
                    {
                        // Red wins over orange, and orange over green. For example, an SBD with a
                        // non-OK status plus a missing GPS fix gives red. An empty list with no
                        // anomaly, such as no status and no battery capability, gives green.
                        panelBluebox.BackColor = Color.Red;
                    }
                    else if (hasAnomaly)
                    {
                        panelBluebox.BackColor = Color.Orange;
                    }
                    else
                    {
                        panelBluebox.BackColor = Color.Green;
                    }

                    //create the qrcode
                    imageString = StringEncoderUtils.EncodeToBase64(
                        mtxStatus,
                        battery
                    ); 

                    // When encoding yields nothing, the picture box keeps the null image set at
                    // the start.
                    if (!string.IsNullOrEmpty(imageString))
                    {
                        //loads image
                        QrCode qr0 = QrCode.EncodeText(imageString, Net.Codecrete.QrCodeGenerator.QrCode.Ecc.Medium);
                        Bitmap bmp = qr0.ToBitmap(6, 4); // Creates a QR code with 6 px per QR module and a 4-module border.
                        // Replaces the bitmap shown by the picture box on each successful reload.
                        pictureBoxQRCode.Image = bmp;
                    }

                    //clean the variables to disposal
                    list = null;
                    battery = null;
                    mtxStatus = null;
                }
            }
            catch (Exception ex)
            {
                //error loading the data
                MessageBox.Show(Resources.ErrorLoadingMONICAPStatus, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // MessageBox.Show blocks until the user dismisses it, so the error is logged only
                // after that.
                Logger.WriteError(Resources.ErrorLoadingMONICAPStatus, ex);
            }
            finally
            {
                //unlocks the layout
                labelLoading.Visible = false;
                // Runs on success, failure and the null comm logic path alike, hiding the loading
                // text and re-enabling the Update button.
                buttonUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// Close click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            //close form
            Close();
        }

        /// <summary>
        /// Update button click event
        /// </summary>
        private async void buttonUpdate_Click(object sender, EventArgs e)
        {
            // Runs the same reload as form load; the button stays disabled until that reload
            // finishes.
            await ReloadDataAsync();
        }

        #endregion
    }
}

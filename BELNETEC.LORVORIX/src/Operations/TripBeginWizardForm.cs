/*
 * Runs a wizard that gathers what is needed to start a trip and builds a Trip plus a finished
 * DepartureOperation from it. Load initializes the trip, operations and reports managers, warns
 * when no fishing gear is on board, and fills in defaults. Next and Finish both call Validate,
 * which checks only the tab currently selected. Finish copies the control values into a new Trip
 * and a DepartureReport, may show a confirmation preview, then hands over to the base wizard.
 * Callers read Trip, Operation and SendReportNow afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.DataAccess;
using BELNETEC.LORVORIX.Properties;

namespace BELNETEC.LORVORIX.Operations
{
		public class TripBeginWizardForm : GenericWizardForm
		{

				/// <summary>
				/// Stays null until Finish passes validation, so the Operation and Trip properties
				/// return null before that.
				/// </summary>
				private DepartureOperation mOperation;
				private Trip mTrip;
				/// <summary>
				/// Holds the logged user's Address, not the DisplayAddress shown in
				/// txMasterAddress. Finish compares this value with the saved settings and stores
				/// it.
				/// </summary>
				private string mAddress;
				private Label label5;
				private DateTimePicker dtpOperation;
				private TextBox textBoxTripName;
				private Label label3;
				private Label label4;
				private ComboBox cbAntecipatedActivity;
				private Label label1;
				private TabPage tabPage3;
				private GenericWizPage genericWizPage3;
				private RelevantAreaPickerControl fishZonePickerControl1;
				private TabPage tabPage5;
				private GenericWizPage genericWizPage4;
				private TabPage tabPage6;
				private GenericWizPage genericWizPage5;
				private TabPage tabPage4;
				private GenericWizPage genericWizPage6;
				private SpecieCatchControl specieCatchControl1;
				private LinkLabel linkUserManagement;
				private Label label2;
				private TextBox txMasterAddress;
				private TextBox txMasterName;
				private Label label6;
				private Label label7;
				private ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;
				private CheckBox ckDontPreview;
				private CheckBox ckDontSendReportNow;
				private AreaPortPickerControl areaPortPickerControl1;
				private LinkLabel linkChangeOnboardFishingGear;

				/// <summary>
				/// Required designer variable.
				/// </summary>
				private IContainer components = null;

				public Trip Trip
				{
						get { return mTrip; }
				}

				public DepartureOperation Operation
				{
						get { return mOperation; }
				}

				/// <summary>
				/// Inverts the checkbox. After a confirmed preview, Finish ticks that box, so this
				/// then returns false.
				/// </summary>
				public bool SendReportNow
				{
						get { return ckDontSendReportNow.Checked == false; }
				}



				public TripBeginWizardForm()
				{
						InitializeComponent();
						// Set before Load fills the species list, so the extra bait and area
						// controls are present when data arrives.
						specieCatchControl1.ShowBaitControls = true;
						specieCatchControl1.ShowRelevantAreaControls = true;
				}

				private void TripBeginWizardForm_Load(object sender, EventArgs e)
				{
						// Leaves early in the designer so that manager initialization and message
						// boxes do not run there.
						if (Utils.IsInDesingMode(this))
						{
								return;
						}

						// Esconder o botão de alternância entre modo guiado e modo avançado
						this.buttonAdvanceMode.Visible = false;

						// Init trip manager
						specieCatchControl1.TestCanEditSpecie += new SpecieCatchControl.CatchControlHandler(specieCatchControl1_TestCanEditSpecie);
						// A failure in any of the three manager initializations only shows an
						// error; loading carries on.
						if (TripManager.Initialize() == false)
						{
								MessageBox.Show(this, Resources.ErrorStartingTripsManager, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}

						// Carregar o registo do diário de pesca
						if (OperationsManager.Initialize() == false)
						{
								MessageBox.Show(this, Resources.ErrorInitFishingRegistries, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}

						// Inicializar o gestor de relatórios
						try
						{
								ReportsManager.Initialize();
						}
						catch
						{
								MessageBox.Show(this, Resources.ErrorStartingReportsManager, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}


						// With no gear on board, any answer other than Yes calls Close. Load has
						// no return here, so the remaining defaults are still filled in.
						if (FishingGearManager.GearOnBoard.Count < 1)
						{
								if (MessageBox.Show(this, Resources.NoGearOnBoardConfigured + ". " + Resources.ReallyContinue,
										Resources.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation,
										MessageBoxDefaultButton.Button2) != DialogResult.Yes)
										this.Close();
						}

						WriteUserDataToForm();
						if (NavigationManager.Instance.CurrentPort != null)
						{
								this.areaPortPickerControl1.SelectedPort = NavigationManager.Instance.CurrentPort;
						}
						// The departure date starts in UTC, and the default trip name below is
						// derived from it.
						dtpOperation.Value = DateTime.UtcNow;

						cbAntecipatedActivity.DataSource = TripManager.VesselActivities;
						// Preselects the fifth entry of TripManager.VesselActivities.
						cbAntecipatedActivity.SelectedIndex = 4;
						// The default name takes the yyyy-MM-dd form. Its 10 characters pass the
						// 3-character minimum in Validate.
						textBoxTripName.Text = this.dtpOperation.Value.ToString("yyyy-MM-dd");
						// Preloads the species stock that OperationsManager carries into a new
						// trip.
						this.specieCatchControl1.SetSpecies(OperationsManager.GetStockToNewTrip());
				}

				/// <summary>
				/// Checks only the page on screen and returns false after showing a warning. Tabs
				/// are ordered 1 to 6 as destinations, departure data, area, species, master, send
				/// options.
				/// </summary>
				private bool Validate()
				{
						if (mTabControl.SelectedTab == tabPage1)
						{
								if (!this.reportsDestinationEntitiesControl1.Validate())
								{
										return false;
								}
						}

						if (mTabControl.SelectedTab == tabPage2)
						{
								// Measured after trimming: "ab " has length 2 and fails.
								if (textBoxTripName.Text.Trim().Length < 3)
								{
										MessageBox.Show(this, Resources.TripNameMustHaveSpecNumberOfChars, Resources.AppName,
												MessageBoxButtons.OK, MessageBoxIcon.Warning);
										return false;
								}

								if (areaPortPickerControl1.SelectedPort == null)
								{
										MessageBox.Show(this, Resources.MustSelectPort, Resources.AppName,
													   MessageBoxButtons.OK, MessageBoxIcon.Warning);
										return false;
								}

								if (cbAntecipatedActivity.SelectedItem == null)
								{
										MessageBox.Show(this, Resources.MustSelectActivity, Resources.AppName,
												MessageBoxButtons.OK, MessageBoxIcon.Warning);
										return false;
								}
						}

						if (mTabControl.SelectedTab == tabPage3)
						{
								if (fishZonePickerControl1.SelectedRelevantArea == null)
								{
										MessageBox.Show(this, Resources.MustSelectArea, Resources.AppName,
												MessageBoxButtons.OK, MessageBoxIcon.Warning);
										return false;
								}
						}

						if (mTabControl.SelectedTab == tabPage5)
						{
								// No trimming here, so text made only of spaces passes. Both boxes
								// are read-only and filled from the logged user.
								if (string.IsNullOrEmpty(txMasterName.Text))
								{
										MessageBox.Show(this, Resources.MustFillMasterName, Resources.AppName,
												MessageBoxButtons.OK, MessageBoxIcon.Warning);
										return false;
								}

								if (string.IsNullOrEmpty(txMasterAddress.Text))
								{
										MessageBox.Show(this, Resources.MustFillMasterAddress, Resources.AppName,
												MessageBoxButtons.OK, MessageBoxIcon.Warning);
										return false;
								}

						}
						if (mTabControl.SelectedTab == tabPage6)
						{
								// confirmar se pretende enviar a sigla AC de imediato
								if (this.ckDontSendReportNow.Checked)
								{
										if (MessageBox.Show(this, Resources.ReallyDontSendRepNow, Resources.AppName,
												MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
										{
												return false;
										}
								}
						}

						return true;
				}

				/// <summary>
				/// Called on Load and again after the user management dialog, so edits made there
				/// reach the form.
				/// </summary>
				private void WriteUserDataToForm()
				{
						txMasterName.Text = UserManager.LoggedUser.UserName;
						txMasterAddress.Text = UserManager.LoggedUser.DisplayAddress;
						mAddress = UserManager.LoggedUser.Address;
				}

				/// <summary>
				/// Returning false blocks editing or deleting any species that OperationsManager
				/// does not report as on board.
				/// </summary>
				bool specieCatchControl1_TestCanEditSpecie(object sender, CatchControlEventArgs e)
				{
						if (!OperationsManager.IsSpecieOnBoard(e.Specie))
						{
								MessageBox.Show(Resources.SelectSpecieCannotBeDeletedOrModified, Resources.AppName,
										MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return false;
						}

						return true;
				}

				private void linkUserManagement_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
				{
						UserManagementForm userMngForm = new UserManagementForm();
						userMngForm.ShowDialog(this);
						WriteUserDataToForm();
				}


				/// <summary>
				/// Moves to the next page only when the page being left validates.
				/// </summary>
				protected override void Next()
				{
						if (Validate())
						{
								base.Next();
						}
				}

				protected override void Finish()
				{
						// Only the page selected at the moment of finishing is validated here.
						if (!Validate())
						{
								return;
						}

						// Built before the preview. If the preview is cancelled, these objects
						// exist but the base Finish is not called.
						mTrip = new Trip();
						mTrip.DepartureDate = dtpOperation.Value;
						mTrip.DeparturePort = this.areaPortPickerControl1.SelectedPort;
						mTrip.VesselActivity = (VesselActivity)cbAntecipatedActivity.SelectedItem;
						mTrip.Name = textBoxTripName.Text.Trim();
						mTrip.ReportDestinationEntities = this.reportsDestinationEntitiesControl1.SelectedDestinationEntities;
						mTrip.RelevantArea = this.fishZonePickerControl1.SelectedRelevantArea;

						mOperation = new DepartureOperation();
						mOperation.OperationData = new DepartureReport();
						mOperation.StateEnum = StockOperationStateEnum.Finished;
						mOperation.OperationData.DepartureDateTime = dtpOperation.Value;
						mOperation.OperationData.InitialSpecies = specieCatchControl1.GetSpecies();
						mOperation.OperationData.DeparturePort = mTrip.DeparturePort;
						mOperation.OperationData.FishingGearOnBoard = FishingGearManager.GearOnBoard;

						// Save name and address on user profile
						if (Settings.Default.LastReportSentMasterName != txMasterName.Text)
						{
								// The name goes on the report only when it differs from the name
								// saved after the last report, and each change is saved to
								// settings at once.
								mOperation.OperationData.MasterName = txMasterName.Text;
								Settings.Default.LastReportSentMasterName = txMasterName.Text;
								Settings.Default.Save();
						}
						if (Settings.Default.LastReportSentMasterAddress != mAddress)
						{
								// Same rule as the name, compared against mAddress rather than the
								// displayed address.
								mOperation.OperationData.MasterAddress = mAddress;
								Settings.Default.LastReportSentMasterAddress = mAddress;
								Settings.Default.Save();
						}

						mOperation.OperationData.VesselActivity = mTrip.VesselActivity;
						mOperation.OperationData.DepartureDateTime = mTrip.DepartureDate;
						mOperation.OperationData.ReportDestinationEntities = this.reportsDestinationEntitiesControl1.SelectedDestinationEntities;

						// Unless the user chose to skip the preview, the report is shown for
						// confirmation. Any result other than OK leaves the wizard open.
						if (!this.ckDontPreview.Checked)
						{
								OperationConfirmationForm reportForm = new OperationConfirmationForm(true, mOperation.OperationData, false, this.ckDontSendReportNow.Checked);
								if (reportForm.ShowDialog() != DialogResult.OK) return;
								// After an accepted preview the don't-send box is ticked, so
								// SendReportNow returns false.
								this.ckDontSendReportNow.Checked = true;
						}

						base.Finish();
				}

				/// <summary>
				/// Nothing on the form is refreshed after this dialog. Finish reads
				/// FishingGearManager.GearOnBoard directly, so changes made here are still picked
				/// up.
				/// </summary>
				private void linkChangeOnboardFishingGear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
				{
						FishingGearOnBoardManagementForm frmApparelMng = new FishingGearOnBoardManagementForm();
						frmApparelMng.ShowDialog();
				}

				/// <summary>
				/// Clean up any resources being used.
				/// </summary>
				protected override void Dispose(bool disposing)
				{
						if (disposing && (components != null))
						{
								components.Dispose();
						}
						base.Dispose(disposing);
				}

				/// <summary>
				/// Adds tabs 3 to 6 to the base tab control. The SetChildIndex calls, run from
				/// tabPage6 down to tabPage1, leave the pages in order 1 through 6. The remaining
				/// calls wire the two link handlers and Load.
				/// </summary>
				private void InitializeComponent()
				{
						System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripBeginWizardForm));
						this.label5 = new System.Windows.Forms.Label();
						this.dtpOperation = new System.Windows.Forms.DateTimePicker();
						this.textBoxTripName = new System.Windows.Forms.TextBox();
						this.label3 = new System.Windows.Forms.Label();
						this.label4 = new System.Windows.Forms.Label();
						this.cbAntecipatedActivity = new System.Windows.Forms.ComboBox();
						this.label1 = new System.Windows.Forms.Label();
						this.tabPage3 = new System.Windows.Forms.TabPage();
						this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
						this.fishZonePickerControl1 = new BELNETEC.LORVORIX.UIControls.RelevantAreaPickerControl();
						this.tabPage5 = new System.Windows.Forms.TabPage();
						this.genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
						this.linkUserManagement = new System.Windows.Forms.LinkLabel();
						this.label2 = new System.Windows.Forms.Label();
						this.txMasterAddress = new System.Windows.Forms.TextBox();
						this.txMasterName = new System.Windows.Forms.TextBox();
						this.label6 = new System.Windows.Forms.Label();
						this.tabPage6 = new System.Windows.Forms.TabPage();
						this.genericWizPage5 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
						this.ckDontPreview = new System.Windows.Forms.CheckBox();
						this.ckDontSendReportNow = new System.Windows.Forms.CheckBox();
						this.tabPage4 = new System.Windows.Forms.TabPage();
						this.genericWizPage6 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
						this.specieCatchControl1 = new BELNETEC.LORVORIX.Operations.SpecieCatchControl();
						this.label7 = new System.Windows.Forms.Label();
						this.linkChangeOnboardFishingGear = new System.Windows.Forms.LinkLabel();
						this.reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
						this.areaPortPickerControl1 = new BELNETEC.LORVORIX.UIControls.AreaPortPickerControl();
						this.tabPage1.SuspendLayout();
						this.tabPage2.SuspendLayout();
						this.genericWizPage1.SuspendLayout();
						this.genericWizPage2.SuspendLayout();
						this.mTabControl.SuspendLayout();
						this.tabPage3.SuspendLayout();
						this.genericWizPage3.SuspendLayout();
						this.tabPage5.SuspendLayout();
						this.genericWizPage4.SuspendLayout();
						this.tabPage6.SuspendLayout();
						this.genericWizPage5.SuspendLayout();
						this.tabPage4.SuspendLayout();
						this.genericWizPage6.SuspendLayout();
						this.SuspendLayout();
						// 
						// tabPage1
						// 
						resources.ApplyResources(this.tabPage1, "tabPage1");
						// 
						// tabPage2
						// 
						resources.ApplyResources(this.tabPage2, "tabPage2");
						// 
						// genericWizPage1
						// 
						this.genericWizPage1.Controls.Add(this.label7);
						this.genericWizPage1.Controls.Add(this.reportsDestinationEntitiesControl1);
						resources.ApplyResources(this.genericWizPage1, "genericWizPage1");
						// 
						// genericWizPage2
						// 
						this.genericWizPage2.Controls.Add(this.label1);
						this.genericWizPage2.Controls.Add(this.cbAntecipatedActivity);
						this.genericWizPage2.Controls.Add(this.label3);
						this.genericWizPage2.Controls.Add(this.label4);
						this.genericWizPage2.Controls.Add(this.linkChangeOnboardFishingGear);
						this.genericWizPage2.Controls.Add(this.textBoxTripName);
						this.genericWizPage2.Controls.Add(this.label5);
						this.genericWizPage2.Controls.Add(this.dtpOperation);
						this.genericWizPage2.Controls.Add(this.areaPortPickerControl1);
						resources.ApplyResources(this.genericWizPage2, "genericWizPage2");
						// 
						// mTabControl
						// 
						this.mTabControl.Controls.Add(this.tabPage3);
						this.mTabControl.Controls.Add(this.tabPage4);
						this.mTabControl.Controls.Add(this.tabPage5);
						this.mTabControl.Controls.Add(this.tabPage6);
						resources.ApplyResources(this.mTabControl, "mTabControl");
						this.mTabControl.Controls.SetChildIndex(this.tabPage6, 0);
						this.mTabControl.Controls.SetChildIndex(this.tabPage5, 0);
						this.mTabControl.Controls.SetChildIndex(this.tabPage4, 0);
						this.mTabControl.Controls.SetChildIndex(this.tabPage3, 0);
						this.mTabControl.Controls.SetChildIndex(this.tabPage2, 0);
						this.mTabControl.Controls.SetChildIndex(this.tabPage1, 0);
						// 
						// label5
						// 
						resources.ApplyResources(this.label5, "label5");
						this.label5.BackColor = System.Drawing.Color.Transparent;
						this.label5.ForeColor = System.Drawing.Color.White;
						this.label5.Name = "label5";
						// 
						// dtpOperation
						// 
						resources.ApplyResources(this.dtpOperation, "dtpOperation");
						this.dtpOperation.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
						this.dtpOperation.Name = "dtpOperation";
						// 
						// textBoxTripName
						// 
						this.textBoxTripName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
						resources.ApplyResources(this.textBoxTripName, "textBoxTripName");
						this.textBoxTripName.ForeColor = System.Drawing.Color.Black;
						this.textBoxTripName.Name = "textBoxTripName";
						// 
						// label3
						// 
						resources.ApplyResources(this.label3, "label3");
						this.label3.BackColor = System.Drawing.Color.Transparent;
						this.label3.ForeColor = System.Drawing.Color.White;
						this.label3.Name = "label3";
						// 
						// label4
						// 
						resources.ApplyResources(this.label4, "label4");
						this.label4.BackColor = System.Drawing.Color.Transparent;
						this.label4.ForeColor = System.Drawing.Color.White;
						this.label4.Name = "label4";
						// 
						// cbAntecipatedActivity
						// 
						this.cbAntecipatedActivity.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
						this.cbAntecipatedActivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
						resources.ApplyResources(this.cbAntecipatedActivity, "cbAntecipatedActivity");
						this.cbAntecipatedActivity.FormattingEnabled = true;
						this.cbAntecipatedActivity.Name = "cbAntecipatedActivity";
						// 
						// label1
						// 
						resources.ApplyResources(this.label1, "label1");
						this.label1.BackColor = System.Drawing.Color.Transparent;
						this.label1.ForeColor = System.Drawing.Color.White;
						this.label1.Name = "label1";
						// 
						// tabPage3
						// 
						this.tabPage3.Controls.Add(this.genericWizPage3);
						resources.ApplyResources(this.tabPage3, "tabPage3");
						this.tabPage3.Name = "tabPage3";
						this.tabPage3.UseVisualStyleBackColor = true;
						// 
						// genericWizPage3
						// 
						this.genericWizPage3.BackColor = System.Drawing.Color.Transparent;
						this.genericWizPage3.Controls.Add(this.fishZonePickerControl1);
						resources.ApplyResources(this.genericWizPage3, "genericWizPage3");
						this.genericWizPage3.Name = "genericWizPage3";
						// 
						// fishZonePickerControl1
						// 
						this.fishZonePickerControl1.BackColor = System.Drawing.Color.Transparent;
						resources.ApplyResources(this.fishZonePickerControl1, "fishZonePickerControl1");
						this.fishZonePickerControl1.Name = "fishZonePickerControl1";
						// 
						// tabPage5
						// 
						this.tabPage5.Controls.Add(this.genericWizPage4);
						resources.ApplyResources(this.tabPage5, "tabPage5");
						this.tabPage5.Name = "tabPage5";
						this.tabPage5.UseVisualStyleBackColor = true;
						// 
						// genericWizPage4
						// 
						this.genericWizPage4.BackColor = System.Drawing.Color.Transparent;
						this.genericWizPage4.Controls.Add(this.linkUserManagement);
						this.genericWizPage4.Controls.Add(this.label2);
						this.genericWizPage4.Controls.Add(this.txMasterAddress);
						this.genericWizPage4.Controls.Add(this.txMasterName);
						this.genericWizPage4.Controls.Add(this.label6);
						resources.ApplyResources(this.genericWizPage4, "genericWizPage4");
						this.genericWizPage4.Name = "genericWizPage4";
						// 
						// linkUserManagement
						// 
						resources.ApplyResources(this.linkUserManagement, "linkUserManagement");
						this.linkUserManagement.LinkColor = System.Drawing.Color.White;
						this.linkUserManagement.Name = "linkUserManagement";
						this.linkUserManagement.TabStop = true;
						this.linkUserManagement.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUserManagement_LinkClicked);
						// 
						// label2
						// 
						resources.ApplyResources(this.label2, "label2");
						this.label2.BackColor = System.Drawing.Color.Transparent;
						this.label2.ForeColor = System.Drawing.Color.White;
						this.label2.Name = "label2";
						// 
						// txMasterAddress
						// 
						this.txMasterAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
						resources.ApplyResources(this.txMasterAddress, "txMasterAddress");
						this.txMasterAddress.Name = "txMasterAddress";
						this.txMasterAddress.ReadOnly = true;
						// 
						// txMasterName
						// 
						this.txMasterName.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
						this.txMasterName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
						resources.ApplyResources(this.txMasterName, "txMasterName");
						this.txMasterName.Name = "txMasterName";
						this.txMasterName.ReadOnly = true;
						// 
						// label6
						// 
						resources.ApplyResources(this.label6, "label6");
						this.label6.BackColor = System.Drawing.Color.Transparent;
						this.label6.ForeColor = System.Drawing.Color.White;
						this.label6.Name = "label6";
						// 
						// tabPage6
						// 
						this.tabPage6.Controls.Add(this.genericWizPage5);
						resources.ApplyResources(this.tabPage6, "tabPage6");
						this.tabPage6.Name = "tabPage6";
						this.tabPage6.UseVisualStyleBackColor = true;
						// 
						// genericWizPage5
						// 
						this.genericWizPage5.BackColor = System.Drawing.Color.Transparent;
						this.genericWizPage5.Controls.Add(this.ckDontPreview);
						this.genericWizPage5.Controls.Add(this.ckDontSendReportNow);
						resources.ApplyResources(this.genericWizPage5, "genericWizPage5");
						this.genericWizPage5.Name = "genericWizPage5";
						// 
						// ckDontPreview
						// 
						resources.ApplyResources(this.ckDontPreview, "ckDontPreview");
						this.ckDontPreview.BackColor = System.Drawing.Color.Transparent;
						this.ckDontPreview.Name = "ckDontPreview";
						this.ckDontPreview.UseVisualStyleBackColor = false;
						// 
						// ckDontSendReportNow
						// 
						resources.ApplyResources(this.ckDontSendReportNow, "ckDontSendReportNow");
						this.ckDontSendReportNow.Name = "ckDontSendReportNow";
						this.ckDontSendReportNow.UseVisualStyleBackColor = true;
						// 
						// tabPage4
						// 
						this.tabPage4.Controls.Add(this.genericWizPage6);
						resources.ApplyResources(this.tabPage4, "tabPage4");
						this.tabPage4.Name = "tabPage4";
						this.tabPage4.UseVisualStyleBackColor = true;
						// 
						// genericWizPage6
						// 
						this.genericWizPage6.BackColor = System.Drawing.Color.Transparent;
						this.genericWizPage6.Controls.Add(this.specieCatchControl1);
						resources.ApplyResources(this.genericWizPage6, "genericWizPage6");
						this.genericWizPage6.Name = "genericWizPage6";
						// 
						// specieCatchControl1
						// 
						resources.ApplyResources(this.specieCatchControl1, "specieCatchControl1");
						this.specieCatchControl1.LinkColor = System.Drawing.Color.White;
						this.specieCatchControl1.Name = "specieCatchControl1";
						// 
						// label7
						// 
						this.label7.BackColor = System.Drawing.Color.Transparent;
						resources.ApplyResources(this.label7, "label7");
						this.label7.ForeColor = System.Drawing.Color.White;
						this.label7.Name = "label7";
						// 
						// linkChangeOnboardFishingGear
						// 
						resources.ApplyResources(this.linkChangeOnboardFishingGear, "linkChangeOnboardFishingGear");
						this.linkChangeOnboardFishingGear.LinkColor = System.Drawing.Color.White;
						this.linkChangeOnboardFishingGear.Name = "linkChangeOnboardFishingGear";
						this.linkChangeOnboardFishingGear.TabStop = true;
						this.linkChangeOnboardFishingGear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkChangeOnboardFishingGear_LinkClicked);
						// 
						// reportsDestinationEntitiesControl1
						// 
						resources.ApplyResources(this.reportsDestinationEntitiesControl1, "reportsDestinationEntitiesControl1");
						this.reportsDestinationEntitiesControl1.Name = "reportsDestinationEntitiesControl1";
						// 
						// areaPortPickerControl1
						// 
						this.areaPortPickerControl1.BackColor = System.Drawing.Color.Transparent;
						this.areaPortPickerControl1.LevelsCount = 2;
						resources.ApplyResources(this.areaPortPickerControl1, "areaPortPickerControl1");
						this.areaPortPickerControl1.Name = "areaPortPickerControl1";
						this.areaPortPickerControl1.ShowTitle = false;
						this.areaPortPickerControl1.Title = "Selecção de Porto";
						// 
						// TripBeginWizardForm
						// 
						this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
						resources.ApplyResources(this, "$this");
						this.Name = "TripBeginWizardForm";
						this.Load += new System.EventHandler(this.TripBeginWizardForm_Load);
						this.tabPage1.ResumeLayout(false);
						this.tabPage1.PerformLayout();
						this.tabPage2.ResumeLayout(false);
						this.tabPage2.PerformLayout();
						this.genericWizPage1.ResumeLayout(false);
						this.genericWizPage2.ResumeLayout(false);
						this.genericWizPage2.PerformLayout();
						this.mTabControl.ResumeLayout(false);
						this.tabPage3.ResumeLayout(false);
						this.tabPage3.PerformLayout();
						this.genericWizPage3.ResumeLayout(false);
						this.tabPage5.ResumeLayout(false);
						this.tabPage5.PerformLayout();
						this.genericWizPage4.ResumeLayout(false);
						this.genericWizPage4.PerformLayout();
						this.tabPage6.ResumeLayout(false);
						this.tabPage6.PerformLayout();
						this.genericWizPage5.ResumeLayout(false);
						this.genericWizPage5.PerformLayout();
						this.tabPage4.ResumeLayout(false);
						this.tabPage4.PerformLayout();
						this.genericWizPage6.ResumeLayout(false);
						this.ResumeLayout(false);

				}
		}
}

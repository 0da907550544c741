/*
 * Runs the application's main window. Main installs a policy for unhandled UI exceptions and runs
 * one MainForm. Its Load event starts the services one after another behind a splash screen:
 * database, login, updates, areas, navigation and map layers, trips, gear, processing, reports,
 * operations, chat and events. Last comes the communications manager, which needs a connection
 * type chosen through an external tool and a certificate password kept in settings. Most startup
 * failures are shown through HandleException and startup continues, but a database failure, a
 * cancelled login or declining to configure the connection end it early. The static Instance and
 * terminate flag are shared by every closing, restart and failure path, and report and chat events
 * reach the UI thread through BeginInvoke on delegate fields that must be assigned before those
 * events fire.
 */
using MonicapCommunicationLibrary;
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Security;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.Mobile;
using BELNETEC.Mobile.GIS;
using BELNETEC.LORVORIX.Model;
using BELNETEC.Utilities;
using Interface;
using GALBEVIK.LORVORIX.Protocol;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using System.Threading;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Operations.UIControls;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Operations;
using BELNETEC.LORVORIX.Reports;
using System.Reflection;
using BELNETEC.LORVORIX.Model.Messages;
using MessageBox = System.Windows.Forms.MessageBox;
using GALBEVIK.Communication.Logic;
using BELNETEC.LORVORIX.Communications;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.LORVORIX.Protocol.Messages;
using BELNETEC.LORVORIX.Events;
using System.Diagnostics;
using BELNETEC.LORVORIX.Properties;

namespace BELNETEC.LORVORIX
{
    /// <summary>
    /// Represents the main form ot the application
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Delegate types for queuing calls onto the UI thread with BeginInvoke. Each one matches
        /// the signature of the private method it wraps, so BeginInvoke can pass the event
        /// arguments on unchanged.
        /// </summary>
        private delegate void NewMessageArrivedDelegate();
        private delegate void NewNavigationEventsDelegate(ArrayList lst);
        private delegate void TripStatusDelegate();
        private delegate void ShowFormDelegate(Form frm);
        private delegate void ReportDeliveryStateChangedDelegate(ReportDBData report, CCIReportResponseMessage message);
        private delegate void CommunicationTestResponseDelegate(CCICommunicationTestResponseMessage testResponseMessage, int messageID);
        private delegate void CommunicationMessageFailledDelegate(MonicapOutMessage msg);
        private delegate void ChatMessageDeliveryStateChangedDelegate(ChatTextMessage message, ChatResponseMessage responseMessage);
        private delegate void ChatTextMessageReceivedDelegate(ChatTextMessage message);
        private delegate void SetLabelTextDelegate(Label label, String text);
        private delegate void UpdateImageDelegate();

        private const int maxRoutePoints = 500;
        /// <summary>
        /// Time of the last unhandled exception the user chose not to restart after. It starts at
        /// the time the type is initialised, so an exception within 500 ms of startup also counts
        /// as a repeat crash and forces a restart without asking.
        /// </summary>
        private static DateTime lastTimeCrash = DateTime.Now;
        /// <summary>
        /// LoadCommunicationsManager accepts a certificate file only if its Subject equals one of
        /// these two strings exactly. The comparison is ordinal, so the order, spacing and casing
        /// of the name parts must match character for character.
        /// </summary>
        private const string CERT_SUBJECT_M4X = "E=src@caldetia.pt, CN=MTX_Manager, OU=DELTA, O=Melvaza, S=Sintra, C=PT";
        private const string CERT_SUBJECT_MTX = "CN=MTX_Manager, O=MELVAZA, S=Lisboa, C=PT";

        /// <summary>
        /// This is a file name relative to the entry assembly's folder.
        /// LoadSelectBBConnectionConfigForm joins it to that folder with Path.Combine before
        /// starting the process.
        /// </summary>
        private const string devicesConfigAppFilePath = @"GALBEVIK.Communication.DevicesConfig.exe";

        /// <summary>
        /// This is the name offered by default when the log is exported. The file actually written
        /// carries the Windows user name between the two parts below, as set in MainForm_Load.
        /// </summary>
        public const string LOG_FILE_NAME = "BELNETEC.LORVORIX.txt";
        private const string LOG_FILE_NAME_WITHOUT_EXT = "BELNETEC.LORVORIX";
        private const string LOG_FILE_EXTENSION = ".txt";
        /// <summary>
        /// Set in MainForm_Load by DataAccessManager.CreateDataAccess. It stays null if that call
        /// throws, and in that case Load closes the form before anything else reads it.
        /// </summary>
        private DataAccess.DataAccess DAO;
        private StartAppSplash splash;
        /// <summary>
        /// Holds the received EGCMessage objects, oldest first, and never more than 30 because
        /// EGCMessageReceiver drops the oldest first. The same Queue instance is handed to
        /// EGCMessagesForm, so what that form changes is what UpdateEGCMessagesToolStripStatus
        /// counts afterwards.
        /// </summary>
        private Queue EGCMessages;

        /// <summary>
        /// Static, so RestartApp, ForceAppRestart and the update handler can set it without a form
        /// reference. When it is true, MainForm_FormClosing skips the exit confirmation and goes
        /// straight to ClearMainFormResources; when false, the user is asked first.
        /// </summary>
        private static bool terminate;

        
        private ToolStripStatusLabel toolStripStatusLabelReportStatusUpdates;
        /// <summary>
        /// A queue of status strings shown one per timerMessageStatus tick. Items are cast to
        /// string when dequeued, so anything else placed here throws InvalidCastException on the UI
        /// thread.
        /// </summary>
        private Queue messageStateUpdateInformationRepository;

        /// <summary>
        /// These are created once in the constructor, so BeginInvoke always gets a ready delegate
        /// without allocating one each time the trip state changes.
        /// </summary>
        private TripStatusDelegate showTripStatusHandler;
        private TripStatusDelegate hideTripStatusHandler;
        private TripStatusDelegate showAreasPanel;
        private TripStatusDelegate hideAreasPanel;
        private TripStatusDelegate refreshTripStatusHandler;
        private ShowFormDelegate showFormHandler;
        private SetLabelTextDelegate setLabelTextHandler;
        /// <summary>
        /// These are assigned only by ConstructAndBindEventDelegates. The Com*EventHandler methods
        /// pass them to statusStrip.BeginInvoke, so that method must have run before those handlers
        /// are used.
        /// </summary>
        private UpdateImageDelegate updateComWrite;
        private UpdateImageDelegate updateComWriteError;
        private UpdateImageDelegate updateComWriteNormal;
        private UpdateImageDelegate updateComRead;
        private UpdateImageDelegate updateComReadError;
        private UpdateImageDelegate updateComReadNormal;

        /// <summary>
        /// Each of these is assigned in MainForm_Load right after subscribing to the matching
        /// manager event. The subscribed handler only calls BeginInvoke with the field, and the
        /// wrapped method does the UI work.
        /// </summary>
        private MainForm.ReportDeliveryStateChangedDelegate mReportDeliveryStateChangedDelegate;
        private MainForm.CommunicationTestResponseDelegate mCommunicationTestResponseDelegate;
        private MainForm.CommunicationMessageFailledDelegate mCommunicationMessageFailedDelegate;
        private ChatMessageDeliveryStateChangedDelegate mChatMessageDeliveryStateChangedDelegate;
        private ChatTextMessageReceivedDelegate mChatTextMessageReceivedDelegate;

        // Singleton
        private static MainForm mInstance;
        /// <summary>
        /// Created only when Settings.ConnectionDroppedDelay is positive; otherwise it stays null.
        /// The connection handlers test for null to choose between reporting a drop immediately and
        /// reporting it only after the delay has passed without a reconnect.
        /// </summary>
        private System.Windows.Forms.Timer _connectionDroppedTimer;

        /// <summary>
        /// Liberta as recursos utilizados pelo Windows Form
        /// </summary>
        /// <param name="disposing">True se os recursos geridos devem ser destruídos; caso contrário, falso.</param>
        protected override void Dispose(bool disposing)
        {
            // The timers and the image list were constructed with the components container,
            // including _connectionDroppedTimer. Disposing the container therefore stops and
            // releases all of them together.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        
        /// <summary>
        /// Container that owns the non-visual components created with it, such as the timers and
        /// the image list, so Dispose can release them in one call.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private BELNETEC.Mobile.GIS.InterfaceGISControl interfaceGIS1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxAreaName;
        private System.Windows.Forms.TextBox textBoxAreaGroup;
        private System.Windows.Forms.Timer timerDEBUG1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxPortName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBoxPointOrder;
        private System.Windows.Forms.TextBox textBoxPointLongitude;
        private System.Windows.Forms.TextBox textBoxPointLatitude;
        private System.Windows.Forms.TextBox textBoxPointHour;
        private System.Windows.Forms.TextBox textBoxPointDate;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label labelArea;
        private System.Windows.Forms.Timer timerMessageStatus;
        private System.Windows.Forms.ToolStripMenuItem menuMapa;
        private System.Windows.Forms.ToolStripMenuItem menuViagem;
        private System.Windows.Forms.ToolStripMenuItem menuHistórico;
        private System.Windows.Forms.ToolStripMenuItem menuStock;
        private System.Windows.Forms.ToolStripMenuItem menuRelatorios;
        private System.Windows.Forms.ToolStripMenuItem menuMessages;
        private System.Windows.Forms.ToolStripMenuItem separador2;
        private System.Windows.Forms.ToolStripMenuItem menuZoom;
        private System.Windows.Forms.ToolStripMenuItem menuCentrar;
        private System.Windows.Forms.ToolStripMenuItem separador3;
        private System.Windows.Forms.ToolStripMenuItem menuEmbarc;


        private System.Windows.Forms.ToolStripMenuItem menuConfig;

        private System.Windows.Forms.ToolStripMenuItem menuAvisos;
        private System.Windows.Forms.ToolStripMenuItem menuAjuda;
        private System.Windows.Forms.ToolStripMenuItem menuPortugal;
        private System.Windows.Forms.ToolStripMenuItem menuGrelha;
        private System.Windows.Forms.ToolStripMenuItem menuIniciarViagem;
        private System.Windows.Forms.ToolStripMenuItem menuFinalizarViagem;
        private System.Windows.Forms.Panel panel1;
        private TestProject.GradientPanel panelExPointDescription;
        private TestProject.GradientPanel panelExAreaRules;
        private TestProject.GradientPanel panelExSelectedPort;
        private TestProject.GradientPanel panelExSelectedArea;
        private TestProject.GradientPanel panelExTripStatus;
        private TestProject.GradientPanel labelDrawingRoute;
        private System.Windows.Forms.Label label4;
        private ToolStripStatusLabel toolStripStatusLabelWrite;
        private ToolStripStatusLabel toolStripStatusLabelRead;
        private ToolStripStatusLabel toolStripStatusLabelCOM;
        private ToolStripStatusLabel toolStripStatusLabelSpring;
        private ToolStripStatusLabel toolStripStatusLabelSatellitesNumber;
        private ToolStripStatusLabel toolStripStatusLabelSpringRight;
        private ToolStripStatusLabel toolStripStatusLabelSpringLeft;
        private ToolStripStatusLabel toolStripStatusLabelSignalStrenght;
        private ToolStripStatusLabel toolStripStatusLabelSignalLevelImage;
        private ToolStripStatusLabel toolStripStatusLabelEGC;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.MenuStrip menuStrip2;
        private System.Windows.Forms.Label labelDestiny;
        private ToolStripMenuItem userManagementMenuItem;
        private ToolStripMenuItem changePasswordMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem exportLoggerMenuItem;
        private ToolStripMenuItem changeUserMenuItem;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txUser;
        private ToolStripMenuItem fishingGearOnBoardMenuItem;
        private ToolStripMenuItem vesselInfoMenuItem;

        private ToolStripMenuItem operationsManagementMenuItem;

        private ToolStripMenuItem editarAvisosDeUtilizadorToolStripMenuItem;
        private ToolStripMenuItem mostrarEventosActivosToolStripMenuItem;
        private ActiveEventsControl activeEventsControl1;
        private ToolStripMenuItem startOperationMenuItem;
        private ToolStripMenuItem reportsManagementMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem currentTripDataMenuItem;
        private ToolStripMenuItem fishProcessingMenuItem;
        private ToolStripMenuItem sentMessagesMenuItem;
        private ToolStripMenuItem messagesEGCToolStripMenuItem;
        private ToolStripMenuItem auditOperationsMenuItem;
        private System.Windows.Forms.TextBox txRelevantArea;
        private TestProject.GradientPanel panelTestCommunication;
        private System.Windows.Forms.Label lblCom;
        private System.Windows.Forms.Label lblCom1;
        private System.Windows.Forms.Label lblCom4;
        private System.Windows.Forms.Label lblCom3;
        private System.Windows.Forms.Label lblCom2;
        private System.Windows.Forms.Button btTestCommunication;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem stockMenuItem;
        private System.Windows.Forms.Label label6;
        private ToolStripMenuItem acercaToolStripMenuItem;
        private ToolStripMenuItem ajudaToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem chatMessages_MenuItem;
        private ToolStripMenuItem menuCommunications;
        private ToolStripMenuItem estadoDaLigaçãoToolStripMenuItem;
        private ToolStripMenuItem testarComunicacaoToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabelConnState;
        private ToolStripMenuItem exportedReportsMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem comunicaçãoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem avisosToolStripMenuItem;
        private BackgroundWorker backgroundWorker1;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripMenuItem previousTripsMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem SendInspectionReportToolStripMenuItem;
        private ToolStripMenuItem importarFactoresDeConversãoToolStripMenuItem;
        private OpenFileDialog openFileDialogImportFactors;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem exportarFactoresDeConversãoToolStripMenuItem;
        private SaveFileDialog saveFileDialogExportFactors;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem validarOperacionalidadeToolStripMenuItem;
        private ToolStripMenuItem blueboxStatusToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;

        /// <summary>
        /// Builds the controls and menus and wires their event handlers. Each
        /// resources.ApplyResources call loads text, size and position for a control from the
        /// resource set of the current UI culture, keyed by the control's name. That is why the
        /// constructor sets the thread culture before calling this method. The image list keys set
        /// here fix the lamp images used later: index 0 is the green ball, 1 the red ball and 2 the
        /// yellow ball.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripMenuItem separador5;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.timerDEBUG1 = new System.Windows.Forms.Timer(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelConnState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelWrite = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelRead = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelCOM = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabelSpringRight = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelSignalLevelImage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelSpringLeft = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelSignalStrenght = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelSatellitesNumber = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelSpring = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelReportStatusUpdates = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelEGC = new System.Windows.Forms.ToolStripStatusLabel();
            this.timerMessageStatus = new System.Windows.Forms.Timer(this.components);
            this.menuStrip2 = new System.Windows.Forms.MenuStrip();
            this.menuViagem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuIniciarViagem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFinalizarViagem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.currentTripDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previousTripsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStock = new System.Windows.Forms.ToolStripMenuItem();
            this.startOperationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.operationsManagementMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.stockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRelatorios = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsManagementMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.SendInspectionReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.chatMessages_MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.messagesEGCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sentMessagesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separador2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMapa = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPortugal = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGrelha = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCentrar = new System.Windows.Forms.ToolStripMenuItem();
            this.separador3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEmbarc = new System.Windows.Forms.ToolStripMenuItem();
            this.vesselInfoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fishingGearOnBoardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fishProcessingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.importarFactoresDeConversãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportarFactoresDeConversãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCommunications = new System.Windows.Forms.ToolStripMenuItem();
            this.estadoDaLigaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testarComunicacaoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHistórico = new System.Windows.Forms.ToolStripMenuItem();
            this.auditOperationsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportedReportsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAvisos = new System.Windows.Forms.ToolStripMenuItem();
            this.editarAvisosDeUtilizadorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mostrarEventosActivosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.comunicaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.userManagementMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changePasswordMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeUserMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exportLoggerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.avisosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAjuda = new System.Windows.Forms.ToolStripMenuItem();
            this.acercaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ajudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            separador5 = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.activeEventsControl1 = new BELNETEC.LORVORIX.Events.ActiveEventsControl();
            this.panelExTripStatus = new TestProject.GradientPanel();
            this.txRelevantArea = new System.Windows.Forms.TextBox();
            this.txUser = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.labelDestiny = new System.Windows.Forms.Label();
            this.labelDrawingRoute = new TestProject.GradientPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.panelTestCommunication = new TestProject.GradientPanel();
            this.btTestCommunication = new System.Windows.Forms.Button();
            this.lblCom = new System.Windows.Forms.Label();
            this.lblCom4 = new System.Windows.Forms.Label();
            this.lblCom3 = new System.Windows.Forms.Label();
            this.lblCom2 = new System.Windows.Forms.Label();
            this.lblCom1 = new System.Windows.Forms.Label();
            this.panelExAreaRules = new TestProject.GradientPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.labelArea = new System.Windows.Forms.Label();
            this.panelExSelectedPort = new TestProject.GradientPanel();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.textBoxPortName = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panelExSelectedArea = new TestProject.GradientPanel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxAreaGroup = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxAreaName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panelExPointDescription = new TestProject.GradientPanel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxPointHour = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxPointDate = new System.Windows.Forms.TextBox();
            this.textBoxPointOrder = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxPointLatitude = new System.Windows.Forms.TextBox();
            this.textBoxPointLongitude = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.interfaceGIS1 = new BELNETEC.Mobile.GIS.InterfaceGISControl();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.openFileDialogImportFactors = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogExportFactors = new System.Windows.Forms.SaveFileDialog();
            this.validarOperacionalidadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blueboxStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.statusStrip.SuspendLayout();
            this.menuStrip2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelExTripStatus.SuspendLayout();
            this.labelDrawingRoute.SuspendLayout();
            this.panelTestCommunication.SuspendLayout();
            this.panelExAreaRules.SuspendLayout();
            this.panelExSelectedPort.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.panelExSelectedArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.panelExPointDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // timerDEBUG1
            // 
            this.timerDEBUG1.Interval = 500;
            this.timerDEBUG1.Tick += new System.EventHandler(this.timerDEBUG1_Tick);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "bullet_ball_glass_green.ico");
            this.imageList.Images.SetKeyName(1, "bullet_ball_glass_red.ico");
            this.imageList.Images.SetKeyName(2, "bullet_ball_glass_yellow.ico");
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(225)))), ((int)(((byte)(252)))));
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelConnState,
            this.toolStripStatusLabelWrite,
            this.toolStripStatusLabelRead,
            this.toolStripStatusLabelCOM,
            this.toolStripProgressBar1,
            this.toolStripStatusLabelSpringRight,
            this.toolStripStatusLabelSignalLevelImage,
            this.toolStripStatusLabelSpringLeft,
            this.toolStripStatusLabelSignalStrenght,
            this.toolStripStatusLabelSatellitesNumber,
            this.toolStripStatusLabelSpring,
            this.toolStripStatusLabelReportStatusUpdates,
            this.toolStripStatusLabelEGC});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.ShowItemToolTips = true;
            this.statusStrip.SizingGrip = false;
            // 
            // toolStripStatusLabelConnState
            // 
            this.toolStripStatusLabelConnState.Image = global::BELNETEC.LORVORIX.Properties.Resources.NetworkDisable;
            this.toolStripStatusLabelConnState.Name = "toolStripStatusLabelConnState";
            resources.ApplyResources(this.toolStripStatusLabelConnState, "toolStripStatusLabelConnState");
            this.toolStripStatusLabelConnState.Click += new System.EventHandler(this.toolStripStatusLabelConnState_Click);
            // 
            // toolStripStatusLabelWrite
            // 
            this.toolStripStatusLabelWrite.ForeColor = System.Drawing.Color.Navy;
            this.toolStripStatusLabelWrite.Image = global::BELNETEC.LORVORIX.Properties.Resources.bullet_ball_glass_yellow;
            this.toolStripStatusLabelWrite.Name = "toolStripStatusLabelWrite";
            resources.ApplyResources(this.toolStripStatusLabelWrite, "toolStripStatusLabelWrite");
            // 
            // toolStripStatusLabelRead
            // 
            this.toolStripStatusLabelRead.ForeColor = System.Drawing.Color.Navy;
            this.toolStripStatusLabelRead.Image = global::BELNETEC.LORVORIX.Properties.Resources.bullet_ball_glass_yellow;
            this.toolStripStatusLabelRead.Name = "toolStripStatusLabelRead";
            resources.ApplyResources(this.toolStripStatusLabelRead, "toolStripStatusLabelRead");
            // 
            // toolStripStatusLabelCOM
            // 
            this.toolStripStatusLabelCOM.ForeColor = System.Drawing.Color.Navy;
            this.toolStripStatusLabelCOM.Image = global::BELNETEC.LORVORIX.Properties.Resources.plug;
            this.toolStripStatusLabelCOM.Name = "toolStripStatusLabelCOM";
            resources.ApplyResources(this.toolStripStatusLabelCOM, "toolStripStatusLabelCOM");
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // toolStripStatusLabelSpringRight
            // 
            this.toolStripStatusLabelSpringRight.Name = "toolStripStatusLabelSpringRight";
            resources.ApplyResources(this.toolStripStatusLabelSpringRight, "toolStripStatusLabelSpringRight");
            this.toolStripStatusLabelSpringRight.Spring = true;
            // 
            // toolStripStatusLabelSignalLevelImage
            // 
            this.toolStripStatusLabelSignalLevelImage.Image = global::BELNETEC.LORVORIX.Properties.Resources.signal0;
            resources.ApplyResources(this.toolStripStatusLabelSignalLevelImage, "toolStripStatusLabelSignalLevelImage");
            this.toolStripStatusLabelSignalLevelImage.Name = "toolStripStatusLabelSignalLevelImage";
            // 
            // toolStripStatusLabelSpringLeft
            // 
            this.toolStripStatusLabelSpringLeft.Name = "toolStripStatusLabelSpringLeft";
            resources.ApplyResources(this.toolStripStatusLabelSpringLeft, "toolStripStatusLabelSpringLeft");
            this.toolStripStatusLabelSpringLeft.Spring = true;
            // 
            // toolStripStatusLabelSignalStrenght
            // 
            this.toolStripStatusLabelSignalStrenght.ForeColor = System.Drawing.Color.Navy;
            this.toolStripStatusLabelSignalStrenght.Name = "toolStripStatusLabelSignalStrenght";
            resources.ApplyResources(this.toolStripStatusLabelSignalStrenght, "toolStripStatusLabelSignalStrenght");
            // 
            // toolStripStatusLabelSatellitesNumber
            // 
            this.toolStripStatusLabelSatellitesNumber.ForeColor = System.Drawing.Color.Navy;
            this.toolStripStatusLabelSatellitesNumber.Image = global::BELNETEC.LORVORIX.Properties.Resources.satellite_dish;
            this.toolStripStatusLabelSatellitesNumber.Name = "toolStripStatusLabelSatellitesNumber";
            resources.ApplyResources(this.toolStripStatusLabelSatellitesNumber, "toolStripStatusLabelSatellitesNumber");
            // 
            // toolStripStatusLabelSpring
            // 
            this.toolStripStatusLabelSpring.ForeColor = System.Drawing.Color.Navy;
            this.toolStripStatusLabelSpring.Name = "toolStripStatusLabelSpring";
            resources.ApplyResources(this.toolStripStatusLabelSpring, "toolStripStatusLabelSpring");
            // 
            // toolStripStatusLabelReportStatusUpdates
            // 
            this.toolStripStatusLabelReportStatusUpdates.ForeColor = System.Drawing.Color.Navy;
            this.toolStripStatusLabelReportStatusUpdates.Image = global::BELNETEC.LORVORIX.Properties.Resources.document_edit;
            this.toolStripStatusLabelReportStatusUpdates.Name = "toolStripStatusLabelReportStatusUpdates";
            resources.ApplyResources(this.toolStripStatusLabelReportStatusUpdates, "toolStripStatusLabelReportStatusUpdates");
            // 
            // toolStripStatusLabelEGC
            // 
            this.toolStripStatusLabelEGC.ForeColor = System.Drawing.Color.Navy;
            this.toolStripStatusLabelEGC.Image = global::BELNETEC.LORVORIX.Properties.Resources.mail_earth;
            this.toolStripStatusLabelEGC.Name = "toolStripStatusLabelEGC";
            resources.ApplyResources(this.toolStripStatusLabelEGC, "toolStripStatusLabelEGC");
            this.toolStripStatusLabelEGC.DoubleClick += new System.EventHandler(this.toolStripStatusLabelEGC_DoubleClick);
            // 
            // timerMessageStatus
            // 
            this.timerMessageStatus.Interval = 5000;
            this.timerMessageStatus.Tick += new System.EventHandler(this.timerMessageStatus_Tick);
            // 
            // menuStrip2
            // 
            resources.ApplyResources(this.menuStrip2, "menuStrip2");
            this.menuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViagem,
            this.menuStock,
            this.toolStripMenuItem1,
            this.menuRelatorios,
            this.menuMessages,
            this.separador2,
            this.menuMapa,
            this.menuZoom,
            this.menuCentrar,
            this.separador3,
            this.menuEmbarc,
            this.menuCommunications,
            this.menuHistórico,
            this.menuAvisos,
            this.menuConfig,
            separador5,
            this.menuAjuda});
            this.menuStrip2.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStrip2.Name = "menuStrip2";
            // 
            // menuViagem
            // 
            this.menuViagem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuIniciarViagem,
            this.menuFinalizarViagem,
            this.toolStripSeparator8,
            this.currentTripDataMenuItem,
            this.previousTripsMenuItem});
            this.menuViagem.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.menuViagem, "menuViagem");
            this.menuViagem.Name = "menuViagem";
            this.menuViagem.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // menuIniciarViagem
            // 
            resources.ApplyResources(this.menuIniciarViagem, "menuIniciarViagem");
            this.menuIniciarViagem.Name = "menuIniciarViagem";
            this.menuIniciarViagem.Click += new System.EventHandler(this.menuIniciarViagem_Click);
            // 
            // menuFinalizarViagem
            // 
            resources.ApplyResources(this.menuFinalizarViagem, "menuFinalizarViagem");
            this.menuFinalizarViagem.Name = "menuFinalizarViagem";
            this.menuFinalizarViagem.Click += new System.EventHandler(this.menuFinalizarViagem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // currentTripDataMenuItem
            // 
            this.currentTripDataMenuItem.Name = "currentTripDataMenuItem";
            resources.ApplyResources(this.currentTripDataMenuItem, "currentTripDataMenuItem");
            this.currentTripDataMenuItem.Click += new System.EventHandler(this.currentTripDataMenuItem_Click);
            // 
            // previousTripsMenuItem
            // 
            this.previousTripsMenuItem.Image = global::BELNETEC.LORVORIX.Properties.Resources.document_view;
            this.previousTripsMenuItem.Name = "previousTripsMenuItem";
            resources.ApplyResources(this.previousTripsMenuItem, "previousTripsMenuItem");
            this.previousTripsMenuItem.Click += new System.EventHandler(this.previousTripsMenuItem_Click);
            // 
            // menuStock
            // 
            this.menuStock.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startOperationMenuItem,
            this.operationsManagementMenuItem,
            this.toolStripSeparator1,
            this.stockMenuItem});
            this.menuStock.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.menuStock, "menuStock");
            this.menuStock.Name = "menuStock";
            this.menuStock.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // startOperationMenuItem
            // 
            this.startOperationMenuItem.AutoToolTip = true;
            this.startOperationMenuItem.Name = "startOperationMenuItem";
            resources.ApplyResources(this.startOperationMenuItem, "startOperationMenuItem");
            this.startOperationMenuItem.Click += new System.EventHandler(this.startOperationMenuItem_Click);
            // 
            // operationsManagementMenuItem
            // 
            this.operationsManagementMenuItem.Name = "operationsManagementMenuItem";
            resources.ApplyResources(this.operationsManagementMenuItem, "operationsManagementMenuItem");
            this.operationsManagementMenuItem.Click += new System.EventHandler(this.operationsManagementMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // stockMenuItem
            // 
            this.stockMenuItem.Name = "stockMenuItem";
            resources.ApplyResources(this.stockMenuItem, "stockMenuItem");
            this.stockMenuItem.Click += new System.EventHandler(this.stockMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripSeparator9,
            this.toolStripMenuItem4});
            this.toolStripMenuItem1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.toolStripMenuItem1.Image = global::BELNETEC.LORVORIX.Properties.Resources.production1;
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.AutoToolTip = true;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Click += new System.EventHandler(this.startProductionMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Click += new System.EventHandler(this.productionManagementMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Click += new System.EventHandler(this.productionStockMenuItem_Click);
            // 
            // menuRelatorios
            // 
            this.menuRelatorios.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reportsManagementMenuItem,
            this.toolStripSeparator4,
            this.SendInspectionReportToolStripMenuItem});
            this.menuRelatorios.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.menuRelatorios, "menuRelatorios");
            this.menuRelatorios.Name = "menuRelatorios";
            this.menuRelatorios.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.menuRelatorios.Click += new System.EventHandler(this.menuRelatorios_Click);
            // 
            // reportsManagementMenuItem
            // 
            this.reportsManagementMenuItem.Name = "reportsManagementMenuItem";
            resources.ApplyResources(this.reportsManagementMenuItem, "reportsManagementMenuItem");
            this.reportsManagementMenuItem.Click += new System.EventHandler(this.reportsManagementMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // SendInspectionReportToolStripMenuItem
            // 
            this.SendInspectionReportToolStripMenuItem.Name = "SendInspectionReportToolStripMenuItem";
            resources.ApplyResources(this.SendInspectionReportToolStripMenuItem, "SendInspectionReportToolStripMenuItem");
            this.SendInspectionReportToolStripMenuItem.Click += new System.EventHandler(this.enviarRelatórioDeInspecçãoToolStripMenuItem_Click);
            // 
            // menuMessages
            // 
            this.menuMessages.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chatMessages_MenuItem,
            this.messagesEGCToolStripMenuItem,
            this.toolStripSeparator5,
            this.sentMessagesMenuItem});
            this.menuMessages.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.menuMessages, "menuMessages");
            this.menuMessages.Name = "menuMessages";
            this.menuMessages.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // chatMessages_MenuItem
            // 
            this.chatMessages_MenuItem.Name = "chatMessages_MenuItem";
            resources.ApplyResources(this.chatMessages_MenuItem, "chatMessages_MenuItem");
            this.chatMessages_MenuItem.Click += new System.EventHandler(this.chatMessages_MenuItem_Click);
            // 
            // messagesEGCToolStripMenuItem
            // 
            this.messagesEGCToolStripMenuItem.Name = "messagesEGCToolStripMenuItem";
            resources.ApplyResources(this.messagesEGCToolStripMenuItem, "messagesEGCToolStripMenuItem");
            this.messagesEGCToolStripMenuItem.Click += new System.EventHandler(this.messagesEGCToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // sentMessagesMenuItem
            // 
            this.sentMessagesMenuItem.Name = "sentMessagesMenuItem";
            resources.ApplyResources(this.sentMessagesMenuItem, "sentMessagesMenuItem");
            this.sentMessagesMenuItem.Click += new System.EventHandler(this.sentMessagesMenuItem_Click);
            // 
            // separador2
            // 
            resources.ApplyResources(this.separador2, "separador2");
            this.separador2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.separador2.Name = "separador2";
            this.separador2.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // menuMapa
            // 
            this.menuMapa.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPortugal,
            this.menuGrelha});
            this.menuMapa.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.menuMapa, "menuMapa");
            this.menuMapa.Name = "menuMapa";
            this.menuMapa.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // menuPortugal
            // 
            resources.ApplyResources(this.menuPortugal, "menuPortugal");
            this.menuPortugal.Name = "menuPortugal";
            this.menuPortugal.Click += new System.EventHandler(this.menuPortugal_Click);
            // 
            // menuGrelha
            // 
            resources.ApplyResources(this.menuGrelha, "menuGrelha");
            this.menuGrelha.Checked = true;
            this.menuGrelha.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuGrelha.Name = "menuGrelha";
            this.menuGrelha.Click += new System.EventHandler(this.menuGrelha_Click);
            // 
            // menuZoom
            // 
            this.menuZoom.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.menuZoom, "menuZoom");
            this.menuZoom.Name = "menuZoom";
            this.menuZoom.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.menuZoom.Click += new System.EventHandler(this.menuZoom_Click);
            // 
            // menuCentrar
            // 
            this.menuCentrar.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.menuCentrar, "menuCentrar");
            this.menuCentrar.Name = "menuCentrar";
            this.menuCentrar.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.menuCentrar.Click += new System.EventHandler(this.menuCentrar_Click);
            // 
            // separador3
            // 
            resources.ApplyResources(this.separador3, "separador3");
            this.separador3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.separador3.Name = "separador3";
            this.separador3.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // menuEmbarc
            // 
            this.menuEmbarc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vesselInfoMenuItem,
            this.fishingGearOnBoardMenuItem,
            this.fishProcessingMenuItem,
            this.toolStripSeparator6,
            this.importarFactoresDeConversãoToolStripMenuItem,
            this.exportarFactoresDeConversãoToolStripMenuItem});
            this.menuEmbarc.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.menuEmbarc, "menuEmbarc");
            this.menuEmbarc.Name = "menuEmbarc";
            this.menuEmbarc.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // vesselInfoMenuItem
            // 
            this.vesselInfoMenuItem.Name = "vesselInfoMenuItem";
            resources.ApplyResources(this.vesselInfoMenuItem, "vesselInfoMenuItem");
            this.vesselInfoMenuItem.Click += new System.EventHandler(this.vesselInfoMenuItem_Click);
            // 
            // fishingGearOnBoardMenuItem
            // 
            this.fishingGearOnBoardMenuItem.Name = "fishingGearOnBoardMenuItem";
            resources.ApplyResources(this.fishingGearOnBoardMenuItem, "fishingGearOnBoardMenuItem");
            this.fishingGearOnBoardMenuItem.Click += new System.EventHandler(this.fishingGearOnBoardMenuItem_Click);
            // 
            // fishProcessingMenuItem
            // 
            this.fishProcessingMenuItem.Name = "fishProcessingMenuItem";
            resources.ApplyResources(this.fishProcessingMenuItem, "fishProcessingMenuItem");
            this.fishProcessingMenuItem.Click += new System.EventHandler(this.fishProcessingMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // importarFactoresDeConversãoToolStripMenuItem
            // 
            this.importarFactoresDeConversãoToolStripMenuItem.Name = "importarFactoresDeConversãoToolStripMenuItem";
            resources.ApplyResources(this.importarFactoresDeConversãoToolStripMenuItem, "importarFactoresDeConversãoToolStripMenuItem");
            this.importarFactoresDeConversãoToolStripMenuItem.Click += new System.EventHandler(this.importarFactoresDeConversãoToolStripMenuItem_Click);
            // 
            // exportarFactoresDeConversãoToolStripMenuItem
            // 
            this.exportarFactoresDeConversãoToolStripMenuItem.Name = "exportarFactoresDeConversãoToolStripMenuItem";
            resources.ApplyResources(this.exportarFactoresDeConversãoToolStripMenuItem, "exportarFactoresDeConversãoToolStripMenuItem");
            this.exportarFactoresDeConversãoToolStripMenuItem.Click += new System.EventHandler(this.exportarFactoresDeConversãoToolStripMenuItem_Click);
            // 
            // menuCommunications
            // 
            this.menuCommunications.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.estadoDaLigaçãoToolStripMenuItem,
            this.blueboxStatusToolStripMenuItem,
            this.toolStripSeparator10,
            this.testarComunicacaoToolStripMenuItem,
            this.validarOperacionalidadeToolStripMenuItem});
            this.menuCommunications.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.menuCommunications.Image = global::BELNETEC.LORVORIX.Properties.Resources.Network_Internet;
            resources.ApplyResources(this.menuCommunications, "menuCommunications");
            this.menuCommunications.Name = "menuCommunications";
            this.menuCommunications.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // estadoDaLigaçãoToolStripMenuItem
            // 
            this.estadoDaLigaçãoToolStripMenuItem.Name = "estadoDaLigaçãoToolStripMenuItem";
            resources.ApplyResources(this.estadoDaLigaçãoToolStripMenuItem, "estadoDaLigaçãoToolStripMenuItem");
            this.estadoDaLigaçãoToolStripMenuItem.Click += new System.EventHandler(this.estadoDaLigaçãoToolStripMenuItem_Click);
            // 
            // testarComunicacaoToolStripMenuItem
            // 
            this.testarComunicacaoToolStripMenuItem.Name = "testarComunicacaoToolStripMenuItem";
            resources.ApplyResources(this.testarComunicacaoToolStripMenuItem, "testarComunicacaoToolStripMenuItem");
            this.testarComunicacaoToolStripMenuItem.Click += new System.EventHandler(this.CommunicationTestToolStripMenuItem_Click);
            // 
            // menuHistórico
            // 
            this.menuHistórico.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.auditOperationsMenuItem,
            this.exportedReportsMenuItem});
            this.menuHistórico.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.menuHistórico, "menuHistórico");
            this.menuHistórico.Name = "menuHistórico";
            this.menuHistórico.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.menuHistórico.Click += new System.EventHandler(this.menuHistorico_Click);
            // 
            // auditOperationsMenuItem
            // 
            this.auditOperationsMenuItem.Image = global::BELNETEC.LORVORIX.Properties.Resources.document_view;
            this.auditOperationsMenuItem.Name = "auditOperationsMenuItem";
            resources.ApplyResources(this.auditOperationsMenuItem, "auditOperationsMenuItem");
            this.auditOperationsMenuItem.Click += new System.EventHandler(this.auditOperationsMenuItem_Click);
            // 
            // exportedReportsMenuItem
            // 
            this.exportedReportsMenuItem.Image = global::BELNETEC.LORVORIX.Properties.Resources.document_view;
            this.exportedReportsMenuItem.Name = "exportedReportsMenuItem";
            resources.ApplyResources(this.exportedReportsMenuItem, "exportedReportsMenuItem");
            this.exportedReportsMenuItem.Click += new System.EventHandler(this.exportedReportsMenuItem_Click);
            // 
            // menuAvisos
            // 
            this.menuAvisos.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editarAvisosDeUtilizadorToolStripMenuItem,
            this.mostrarEventosActivosToolStripMenuItem});
            this.menuAvisos.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.menuAvisos, "menuAvisos");
            this.menuAvisos.Name = "menuAvisos";
            this.menuAvisos.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.menuAvisos.Click += new System.EventHandler(this.menuAvisos_Click);
            // 
            // editarAvisosDeUtilizadorToolStripMenuItem
            // 
            this.editarAvisosDeUtilizadorToolStripMenuItem.Name = "editarAvisosDeUtilizadorToolStripMenuItem";
            resources.ApplyResources(this.editarAvisosDeUtilizadorToolStripMenuItem, "editarAvisosDeUtilizadorToolStripMenuItem");
            this.editarAvisosDeUtilizadorToolStripMenuItem.Click += new System.EventHandler(this.editarAvisosDeUtilizadorToolStripMenuItem_Click);
            // 
            // mostrarEventosActivosToolStripMenuItem
            // 
            this.mostrarEventosActivosToolStripMenuItem.Name = "mostrarEventosActivosToolStripMenuItem";
            resources.ApplyResources(this.mostrarEventosActivosToolStripMenuItem, "mostrarEventosActivosToolStripMenuItem");
            this.mostrarEventosActivosToolStripMenuItem.Click += new System.EventHandler(this.mostrarEventosActivosToolStripMenuItem_Click);
            // 
            // menuConfig
            // 
            this.menuConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.comunicaçãoToolStripMenuItem,
            this.toolStripSeparator2,
            this.userManagementMenuItem,
            this.changePasswordMenuItem,
            this.changeUserMenuItem,
            this.toolStripSeparator3,
            this.exportLoggerMenuItem,
            this.toolStripSeparator7,
            this.avisosToolStripMenuItem});
            this.menuConfig.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.menuConfig, "menuConfig");
            this.menuConfig.Name = "menuConfig";
            this.menuConfig.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // comunicaçãoToolStripMenuItem
            // 
            this.comunicaçãoToolStripMenuItem.Image = global::BELNETEC.LORVORIX.Properties.Resources.satellite_dish;
            this.comunicaçãoToolStripMenuItem.Name = "comunicaçãoToolStripMenuItem";
            resources.ApplyResources(this.comunicaçãoToolStripMenuItem, "comunicaçãoToolStripMenuItem");
            this.comunicaçãoToolStripMenuItem.Click += new System.EventHandler(this.communicationMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // userManagementMenuItem
            // 
            this.userManagementMenuItem.Image = global::BELNETEC.LORVORIX.Properties.Resources.key1;
            this.userManagementMenuItem.Name = "userManagementMenuItem";
            resources.ApplyResources(this.userManagementMenuItem, "userManagementMenuItem");
            this.userManagementMenuItem.Click += new System.EventHandler(this.userManagementMenuItem_Click);
            // 
            // changePasswordMenuItem
            // 
            this.changePasswordMenuItem.Image = global::BELNETEC.LORVORIX.Properties.Resources.key1;
            this.changePasswordMenuItem.Name = "changePasswordMenuItem";
            resources.ApplyResources(this.changePasswordMenuItem, "changePasswordMenuItem");
            this.changePasswordMenuItem.Click += new System.EventHandler(this.changePasswordMenuItem_Click);
            // 
            // changeUserMenuItem
            // 
            this.changeUserMenuItem.Image = global::BELNETEC.LORVORIX.Properties.Resources.key1;
            this.changeUserMenuItem.Name = "changeUserMenuItem";
            resources.ApplyResources(this.changeUserMenuItem, "changeUserMenuItem");
            this.changeUserMenuItem.Click += new System.EventHandler(this.changeUserMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // exportLoggerMenuItem
            // 
            this.exportLoggerMenuItem.Image = global::BELNETEC.LORVORIX.Properties.Resources.mail_forward;
            this.exportLoggerMenuItem.Name = "exportLoggerMenuItem";
            resources.ApplyResources(this.exportLoggerMenuItem, "exportLoggerMenuItem");
            this.exportLoggerMenuItem.Click += new System.EventHandler(this.exportLoggerMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // avisosToolStripMenuItem
            // 
            this.avisosToolStripMenuItem.Name = "avisosToolStripMenuItem";
            resources.ApplyResources(this.avisosToolStripMenuItem, "avisosToolStripMenuItem");
            this.avisosToolStripMenuItem.Click += new System.EventHandler(this.configuraçõesToolStripMenuItem_Click);
            // 
            // menuAjuda
            // 
            this.menuAjuda.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.acercaToolStripMenuItem,
            this.ajudaToolStripMenuItem});
            this.menuAjuda.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.menuAjuda, "menuAjuda");
            this.menuAjuda.Name = "menuAjuda";
            this.menuAjuda.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.menuAjuda.Click += new System.EventHandler(this.menuAjuda_Click);
            // 
            // acercaToolStripMenuItem
            // 
            this.acercaToolStripMenuItem.Name = "acercaToolStripMenuItem";
            resources.ApplyResources(this.acercaToolStripMenuItem, "acercaToolStripMenuItem");
            this.acercaToolStripMenuItem.Click += new System.EventHandler(this.acercaToolStripMenuItem_Click);
            // 
            // ajudaToolStripMenuItem
            // 
            this.ajudaToolStripMenuItem.Name = "ajudaToolStripMenuItem";
            resources.ApplyResources(this.ajudaToolStripMenuItem, "ajudaToolStripMenuItem");
            this.ajudaToolStripMenuItem.Click += new System.EventHandler(this.ajudaToolStripMenuItem_Click);
            // 
            // separador5
            // 
            resources.ApplyResources(separador5, "separador5");
            separador5.ForeColor = System.Drawing.SystemColors.HotTrack;
            separador5.Name = "separador5";
            separador5.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(56)))), ((int)(((byte)(148)))));
            this.panel1.Controls.Add(this.activeEventsControl1);
            this.panel1.Controls.Add(this.panelExTripStatus);
            this.panel1.Controls.Add(this.labelDrawingRoute);
            this.panel1.Controls.Add(this.panelTestCommunication);
            this.panel1.Controls.Add(this.panelExAreaRules);
            this.panel1.Controls.Add(this.panelExSelectedPort);
            this.panel1.Controls.Add(this.panelExSelectedArea);
            this.panel1.Controls.Add(this.panelExPointDescription);
            this.panel1.Controls.Add(this.interfaceGIS1);
            this.panel1.Name = "panel1";
            // 
            // activeEventsControl1
            // 
            resources.ApplyResources(this.activeEventsControl1, "activeEventsControl1");
            this.activeEventsControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(225)))), ((int)(((byte)(252)))));
            this.activeEventsControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.activeEventsControl1.Name = "activeEventsControl1";
            // 
            // panelExTripStatus
            // 
            this.panelExTripStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelExTripStatus.Controls.Add(this.txRelevantArea);
            this.panelExTripStatus.Controls.Add(this.txUser);
            this.panelExTripStatus.Controls.Add(this.label5);
            this.panelExTripStatus.Controls.Add(this.labelDestiny);
            this.panelExTripStatus.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(56)))), ((int)(((byte)(148)))));
            this.panelExTripStatus.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            resources.ApplyResources(this.panelExTripStatus, "panelExTripStatus");
            this.panelExTripStatus.Name = "panelExTripStatus";
            // 
            // txRelevantArea
            // 
            resources.ApplyResources(this.txRelevantArea, "txRelevantArea");
            this.txRelevantArea.Name = "txRelevantArea";
            this.txRelevantArea.ReadOnly = true;
            // 
            // txUser
            // 
            resources.ApplyResources(this.txUser, "txUser");
            this.txUser.Name = "txUser";
            this.txUser.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Name = "label5";
            // 
            // labelDestiny
            // 
            resources.ApplyResources(this.labelDestiny, "labelDestiny");
            this.labelDestiny.BackColor = System.Drawing.Color.Transparent;
            this.labelDestiny.ForeColor = System.Drawing.Color.White;
            this.labelDestiny.Name = "labelDestiny";
            // 
            // labelDrawingRoute
            // 
            this.labelDrawingRoute.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelDrawingRoute.Controls.Add(this.label4);
            this.labelDrawingRoute.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(56)))), ((int)(((byte)(148)))));
            this.labelDrawingRoute.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            resources.ApplyResources(this.labelDrawingRoute, "labelDrawingRoute");
            this.labelDrawingRoute.Name = "labelDrawingRoute";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            // 
            // panelTestCommunication
            // 
            resources.ApplyResources(this.panelTestCommunication, "panelTestCommunication");
            this.panelTestCommunication.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTestCommunication.Controls.Add(this.btTestCommunication);
            this.panelTestCommunication.Controls.Add(this.lblCom);
            this.panelTestCommunication.Controls.Add(this.lblCom4);
            this.panelTestCommunication.Controls.Add(this.lblCom3);
            this.panelTestCommunication.Controls.Add(this.lblCom2);
            this.panelTestCommunication.Controls.Add(this.lblCom1);
            this.panelTestCommunication.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(56)))), ((int)(((byte)(148)))));
            this.panelTestCommunication.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            this.panelTestCommunication.Name = "panelTestCommunication";
            // 
            // btTestCommunication
            // 
            resources.ApplyResources(this.btTestCommunication, "btTestCommunication");
            this.btTestCommunication.Name = "btTestCommunication";
            this.btTestCommunication.UseVisualStyleBackColor = true;
            this.btTestCommunication.Click += new System.EventHandler(this.CommunicationTestToolStripMenuItem_Click);
            // 
            // lblCom
            // 
            this.lblCom.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCom, "lblCom");
            this.lblCom.ForeColor = System.Drawing.Color.White;
            this.lblCom.Name = "lblCom";
            // 
            // lblCom4
            // 
            this.lblCom4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCom4, "lblCom4");
            this.lblCom4.ForeColor = System.Drawing.Color.DimGray;
            this.lblCom4.Name = "lblCom4";
            // 
            // lblCom3
            // 
            this.lblCom3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCom3, "lblCom3");
            this.lblCom3.ForeColor = System.Drawing.Color.DimGray;
            this.lblCom3.Name = "lblCom3";
            // 
            // lblCom2
            // 
            this.lblCom2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCom2, "lblCom2");
            this.lblCom2.ForeColor = System.Drawing.Color.DimGray;
            this.lblCom2.Name = "lblCom2";
            // 
            // lblCom1
            // 
            this.lblCom1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCom1, "lblCom1");
            this.lblCom1.ForeColor = System.Drawing.Color.Lime;
            this.lblCom1.Name = "lblCom1";
            // 
            // panelExAreaRules
            // 
            resources.ApplyResources(this.panelExAreaRules, "panelExAreaRules");
            this.panelExAreaRules.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelExAreaRules.Controls.Add(this.label6);
            this.panelExAreaRules.Controls.Add(this.labelArea);
            this.panelExAreaRules.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(56)))), ((int)(((byte)(148)))));
            this.panelExAreaRules.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            this.panelExAreaRules.Name = "panelExAreaRules";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Name = "label6";
            // 
            // labelArea
            // 
            this.labelArea.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelArea, "labelArea");
            this.labelArea.ForeColor = System.Drawing.Color.White;
            this.labelArea.Name = "labelArea";
            // 
            // panelExSelectedPort
            // 
            this.panelExSelectedPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelExSelectedPort.Controls.Add(this.pictureBox7);
            this.panelExSelectedPort.Controls.Add(this.textBoxPortName);
            this.panelExSelectedPort.Controls.Add(this.label8);
            this.panelExSelectedPort.Controls.Add(this.label7);
            this.panelExSelectedPort.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(56)))), ((int)(((byte)(148)))));
            this.panelExSelectedPort.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            resources.ApplyResources(this.panelExSelectedPort, "panelExSelectedPort");
            this.panelExSelectedPort.Name = "panelExSelectedPort";
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            // 
            // textBoxPortName
            // 
            this.textBoxPortName.BackColor = System.Drawing.Color.White;
            this.textBoxPortName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBoxPortName, "textBoxPortName");
            this.textBoxPortName.ForeColor = System.Drawing.Color.RoyalBlue;
            this.textBoxPortName.Name = "textBoxPortName";
            this.textBoxPortName.ReadOnly = true;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Name = "label8";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Name = "label7";
            // 
            // panelExSelectedArea
            // 
            this.panelExSelectedArea.Controls.Add(this.pictureBox3);
            this.panelExSelectedArea.Controls.Add(this.label1);
            this.panelExSelectedArea.Controls.Add(this.textBoxAreaGroup);
            this.panelExSelectedArea.Controls.Add(this.label3);
            this.panelExSelectedArea.Controls.Add(this.textBoxAreaName);
            this.panelExSelectedArea.Controls.Add(this.label2);
            this.panelExSelectedArea.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(56)))), ((int)(((byte)(148)))));
            this.panelExSelectedArea.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            resources.ApplyResources(this.panelExSelectedArea, "panelExSelectedArea");
            this.panelExSelectedArea.Name = "panelExSelectedArea";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // textBoxAreaGroup
            // 
            this.textBoxAreaGroup.BackColor = System.Drawing.Color.White;
            this.textBoxAreaGroup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBoxAreaGroup, "textBoxAreaGroup");
            this.textBoxAreaGroup.ForeColor = System.Drawing.Color.RoyalBlue;
            this.textBoxAreaGroup.Name = "textBoxAreaGroup";
            this.textBoxAreaGroup.ReadOnly = true;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            // 
            // textBoxAreaName
            // 
            this.textBoxAreaName.BackColor = System.Drawing.Color.White;
            this.textBoxAreaName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBoxAreaName, "textBoxAreaName");
            this.textBoxAreaName.ForeColor = System.Drawing.Color.RoyalBlue;
            this.textBoxAreaName.Name = "textBoxAreaName";
            this.textBoxAreaName.ReadOnly = true;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // panelExPointDescription
            // 
            this.panelExPointDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelExPointDescription.Controls.Add(this.pictureBox2);
            this.panelExPointDescription.Controls.Add(this.label12);
            this.panelExPointDescription.Controls.Add(this.textBoxPointHour);
            this.panelExPointDescription.Controls.Add(this.label13);
            this.panelExPointDescription.Controls.Add(this.label10);
            this.panelExPointDescription.Controls.Add(this.textBoxPointDate);
            this.panelExPointDescription.Controls.Add(this.textBoxPointOrder);
            this.panelExPointDescription.Controls.Add(this.label14);
            this.panelExPointDescription.Controls.Add(this.textBoxPointLatitude);
            this.panelExPointDescription.Controls.Add(this.textBoxPointLongitude);
            this.panelExPointDescription.Controls.Add(this.label9);
            this.panelExPointDescription.Controls.Add(this.label11);
            this.panelExPointDescription.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(56)))), ((int)(((byte)(148)))));
            this.panelExPointDescription.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            resources.ApplyResources(this.panelExPointDescription, "panelExPointDescription");
            this.panelExPointDescription.Name = "panelExPointDescription";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Name = "label12";
            // 
            // textBoxPointHour
            // 
            this.textBoxPointHour.BackColor = System.Drawing.Color.White;
            this.textBoxPointHour.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBoxPointHour, "textBoxPointHour");
            this.textBoxPointHour.ForeColor = System.Drawing.Color.RoyalBlue;
            this.textBoxPointHour.Name = "textBoxPointHour";
            this.textBoxPointHour.ReadOnly = true;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Name = "label13";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Name = "label10";
            // 
            // textBoxPointDate
            // 
            this.textBoxPointDate.BackColor = System.Drawing.Color.White;
            this.textBoxPointDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBoxPointDate, "textBoxPointDate");
            this.textBoxPointDate.ForeColor = System.Drawing.Color.RoyalBlue;
            this.textBoxPointDate.Name = "textBoxPointDate";
            this.textBoxPointDate.ReadOnly = true;
            // 
            // textBoxPointOrder
            // 
            this.textBoxPointOrder.BackColor = System.Drawing.Color.White;
            this.textBoxPointOrder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBoxPointOrder, "textBoxPointOrder");
            this.textBoxPointOrder.ForeColor = System.Drawing.Color.RoyalBlue;
            this.textBoxPointOrder.Name = "textBoxPointOrder";
            this.textBoxPointOrder.ReadOnly = true;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Name = "label14";
            // 
            // textBoxPointLatitude
            // 
            this.textBoxPointLatitude.BackColor = System.Drawing.Color.White;
            this.textBoxPointLatitude.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBoxPointLatitude, "textBoxPointLatitude");
            this.textBoxPointLatitude.ForeColor = System.Drawing.Color.RoyalBlue;
            this.textBoxPointLatitude.Name = "textBoxPointLatitude";
            this.textBoxPointLatitude.ReadOnly = true;
            // 
            // textBoxPointLongitude
            // 
            this.textBoxPointLongitude.BackColor = System.Drawing.Color.White;
            this.textBoxPointLongitude.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBoxPointLongitude, "textBoxPointLongitude");
            this.textBoxPointLongitude.ForeColor = System.Drawing.Color.RoyalBlue;
            this.textBoxPointLongitude.Name = "textBoxPointLongitude";
            this.textBoxPointLongitude.ReadOnly = true;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Name = "label9";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Name = "label11";
            // 
            // interfaceGIS1
            // 
            this.interfaceGIS1.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.interfaceGIS1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.interfaceGIS1, "interfaceGIS1");
            this.interfaceGIS1.Name = "interfaceGIS1";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // openFileDialogImportFactors
            // 
            resources.ApplyResources(this.openFileDialogImportFactors, "openFileDialogImportFactors");
            // 
            // saveFileDialogExportFactors
            // 
            resources.ApplyResources(this.saveFileDialogExportFactors, "saveFileDialogExportFactors");
            // 
            // validarOperacionalidadeToolStripMenuItem
            // 
            this.validarOperacionalidadeToolStripMenuItem.Name = "validarOperacionalidadeToolStripMenuItem";
            resources.ApplyResources(this.validarOperacionalidadeToolStripMenuItem, "validarOperacionalidadeToolStripMenuItem");
            this.validarOperacionalidadeToolStripMenuItem.Click += new System.EventHandler(this.OperabilityTestToolStripMenuItem_Click);
            // 
            // blueboxStatusToolStripMenuItem
            // 
            this.blueboxStatusToolStripMenuItem.Name = "blueboxStatusToolStripMenuItem";
            resources.ApplyResources(this.blueboxStatusToolStripMenuItem, "blueboxStatusToolStripMenuItem");
            this.blueboxStatusToolStripMenuItem.Click += new System.EventHandler(this.BlueboxStatusToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip2);
            this.Controls.Add(this.panel1);
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuStrip2.ResumeLayout(false);
            this.menuStrip2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelExTripStatus.ResumeLayout(false);
            this.panelExTripStatus.PerformLayout();
            this.labelDrawingRoute.ResumeLayout(false);
            this.panelTestCommunication.ResumeLayout(false);
            this.panelExAreaRules.ResumeLayout(false);
            this.panelExSelectedPort.ResumeLayout(false);
            this.panelExSelectedPort.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            this.panelExSelectedArea.ResumeLayout(false);
            this.panelExSelectedArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.panelExPointDescription.ResumeLayout(false);
            this.panelExPointDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Main entry
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The handler is attached before Run, so exceptions thrown on the UI thread go to
            // Application_ThreadException instead of the default WinForms error dialog.
            Application.ThreadException += Application_ThreadException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.DoEvents();
            Application.Run(new MainForm());
        }

        /// <summary>
        /// Releases the communication, events and navigation managers through the singleton, waits
        /// one more second, and then hands over to ForceAppRestart, which ends this process.
        /// Instance must already be set, which the constructor does as its last step.
        /// </summary>
        private static void RestartApp()
        {
            Instance.ClearMainFormResources();
            Thread.Sleep(1000);
            ForceAppRestart();
        }

        /// <summary>
        /// Applies a two-level policy to unhandled UI exceptions. Example: the user declines a
        /// restart, so lastTimeCrash is set to the moment of that answer. If another exception
        /// arrives 300 ms later, the first branch runs and the application restarts without asking.
        /// If it arrives 2 s later, the user is asked again.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // If there was a recent crash, then terminate app
            if ((DateTime.Now - lastTimeCrash).TotalMilliseconds < 500)
            {
                // This branch neither logs the exception nor updates lastTimeCrash; it tells the
                // user recovery is impossible and restarts.
                MessageBox.Show(
                    Properties.Resources.AppCannotRecover,
                    Properties.Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);

                RestartApp();
            }
            else
            {
                // The exception is logged and shown in detail through HandleException before the
                // user is asked about restarting.
                HandleException(Properties.Resources.UnexpectedError, e.Exception);

                // Button2 makes "No" the default, so pressing Enter keeps the application running
                // rather than restarting it.
                DialogResult r = MessageBox.Show(
                    Properties.Resources.AskingToRestartApp,
                    Properties.Resources.AppName,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);

                if (r == DialogResult.Yes)
                {
                    RestartApp();
                    return;
                }

                // The time is taken after both dialogs have closed, so the 500 ms window is
                // counted from the user's answer, not from the moment of the crash.
                lastTimeCrash = DateTime.Now;
            }
        }

        /// <summary>
        /// Set at the end of the constructor and null before then. HandleException uses it as the
        /// owner of the exception dialog.
        /// </summary>
        public static MainForm Instance
        {
            get { return mInstance; }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public MainForm()
        {
            // Both the resource culture and the formatting culture follow the same Language
            // setting. They are set before InitializeComponent so that ApplyResources picks the
            // localized texts and layout.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Settings.Default.Language);
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(Settings.Default.Language);
            InitializeComponent();

            // A zero or negative delay leaves _connectionDroppedTimer null, which makes drops
            // reported immediately. Example: a delay of 30 seconds gives an Interval of 30000 ms.
            // The timer starts disabled and is started only by
            // CommunicationLogic_ConnectionDropped.
            if (Settings.Default.ConnectionDroppedDelay.TotalMilliseconds > 0)
            {
                _connectionDroppedTimer = new System.Windows.Forms.Timer(components)
                {
                    Enabled = false,
                    Interval = (int)Settings.Default.ConnectionDroppedDelay.TotalMilliseconds,
                };
                _connectionDroppedTimer.Tick += ConnectionDroppedTimer_Tick;
            }

            // With CanOverflow set, top-level items marked Overflow.AsNeeded move into the
            // overflow drop-down when the window is too narrow to show them all.
            this.menuStrip2.CanOverflow = true;
            this.EGCMessages = new Queue();
            this.messageStateUpdateInformationRepository = new Queue();
            this.showTripStatusHandler = new TripStatusDelegate(ShowTripStatus);
            this.hideTripStatusHandler = new TripStatusDelegate(HideTripStatus);
            this.showAreasPanel = new TripStatusDelegate(ShowAreasPanel);
            this.hideAreasPanel = new TripStatusDelegate(HideAreasPanel);
            this.showFormHandler = new ShowFormDelegate(this.ShowForm);
            this.setLabelTextHandler = new SetLabelTextDelegate(this.SetLabelText);
            this.refreshTripStatusHandler = new TripStatusDelegate(RefreshTripStatus);

            // The singleton is published only after every delegate field above exists, so code
            // that reaches the form through Instance finds it fully constructed.
            mInstance = this;
        }

        /// <summary>
        /// Holds the IDs of operability-test messages sent from this window whose
        /// TestOperabilityForm is still open. Instance_OnCCIResponseMessageReceived checks it so
        /// that a response to one of those tests does not open a second form.
        /// </summary>
        private List<int> _operabilityFormsOpened = new List<int>();

        /// <summary>
        /// Método que inicializa os gestores, a consola e todos os processos necessários ao funcionamento da aplicação,
        /// </summary>
        /// <param name="sender">Evento originador.</param>
        /// <param name="e">Argumentos do evento.</param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // In the designer the whole runtime startup, including databases, login and
            // communications, is skipped.
            if (FormsUtils.IsInDesingMode(this))
            {
                
                return;
            }
            bool updateSettings = false;

            // When the UpdateSettings flag is set, Upgrade copies values from the previous
            // settings version. The flag is then cleared and saved, so this happens once. The
            // local updateSettings carries the fact on to CreateDataAccess.
            if (Settings.Default.UpdateSettings)
            {
                updateSettings = true;

                Settings.Default.Upgrade();
                Settings.Default.UpdateSettings = false;
                Settings.Default.Save();
            }

            //Create App Data Folder if it doesn't exist
            splash = new StartAppSplash(this);
            // Load runs on the UI thread and pumps no messages between steps, so Update forces the
            // splash to paint now instead of staying blank until startup ends.
            splash.Show();
            splash.Update();
            splash.SetStatusText(Properties.Resources.SplashScreenStartMainForm);

            Utilities.AppDataFolderUtils.CompanyNameFromCopyright = true;
            string appDataPath = Utilities.AppDataFolderUtils.GetAppDataPathCP();

            // The parent folder is found by cutting the path at its last backslash. Example: for
            // "C:\Data\Co\App" the code creates "C:\Data\Co" first and then "C:\Data\Co\App".
            if (!Directory.Exists(appDataPath.Substring(0, appDataPath.LastIndexOf("\\"))))
                Directory.CreateDirectory(appDataPath.Substring(0, appDataPath.LastIndexOf("\\")));

            if (!Directory.Exists(appDataPath))
            {
                Directory.CreateDirectory(appDataPath);
            }

            try
            {
                // This grants the local "Users" group full control over everything created inside
                // the app data folder. InheritOnly applies the rule to child folders and files,
                // not to the folder itself. A failure is only logged and startup goes on.
                var dirInfo = new DirectoryInfo(appDataPath);
                DirectorySecurity dirSecurity = dirInfo.GetAccessControl();
                dirSecurity.AddAccessRule(new FileSystemAccessRule("Users", System.Security.AccessControl.FileSystemRights.FullControl,
                    System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                    System.Security.AccessControl.PropagationFlags.InheritOnly,
                    System.Security.AccessControl.AccessControlType.Allow));
                dirInfo.SetAccessControl(dirSecurity);
            }
            catch (Exception ex)
            {
                Utilities.Logger.WriteError("Error setting App Data Directory Permissions.", ex);
            }

            splash.SetStatusText(Properties.Resources.SplashScreenStartLogging);
            // Logs go to the same app data folder; the file name is set per Windows user below.
            Utilities.Logger.LoggerFolder = Utilities.AppDataFolderUtils.GetAppDataPathCP();
            // Each Windows user gets a separate log file. For user "joao" the file is
            // BELNETEC.LORVORIX.joao.txt.
            Utilities.Logger.LoggerFileName = LOG_FILE_NAME_WITHOUT_EXT + "." + Environment.UserName + LOG_FILE_EXTENSION;
            // The log size limit and the audit retention period are applied before the database is
            // opened, so both are in force from the first write.
            Utilities.Logger.SetLogFileMaxSizeMB(Settings.Default.LoggerFileMaxSizeMB);
            LORVORIX.Business.AuditOperationManager.SetMonthsToKeepDataInDB(Settings.Default.AuditOperationsMonthsToKeepDataInDB);

            splash.SetStatusText(Properties.Resources.SplashScreenStartingDBs);

            //Connect to the DB     
            try
            {
                // Two database locations are passed: one under the per-user app data folder and
                // one beside the executable. CreateDataAccess returns two flags.
                // errorAccessingReadOnly ends the application, and useUserDB opens the recovery
                // form over the DAO it returned.
                string appDataPathDB = Utilities.AppDataFolderUtils.GetAppDataPathCP() + "\\" + "DataBase";
                string appPathDB = Utilities.AssemblyUtils.GetEntryAssemblyDirPath() + "\\" + "DataBase";
                bool errorAccessingReadOnly, useUserDB;
                DAO = DataAccessManager.CreateDataAccess(appPathDB, appDataPathDB, updateSettings, out errorAccessingReadOnly, out useUserDB);

                if (errorAccessingReadOnly)
                {
                    MessageBox.Show(Properties.Resources.StartingDBErrorReadOnlyFile,
                                    Properties.Resources.NoPermissions,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    // terminate is set first so that Close, called from inside Load, does not ask
                    // for exit confirmation. The return stops all later steps, which would
                    // otherwise run without a database.
                    terminate = true;
                    this.Close();
                    return;
                }
                else if (useUserDB)
                {
                    RecoverUserDBDataForm f = new RecoverUserDBDataForm(this.DAO);
                    f.ShowDialog();
                }
              
            }
            catch (Exception exc)
            {
                HandleException(Properties.Resources.ErrorConnectingDB, exc);

                terminate = true;
                this.Close();
                return;
            }

            // Subscribing before the login dialog means UserManager_UserLoginEvent also runs for
            // the first login, so the inspector menu items get their visibility from the start.
            UserManager.UserLoginEvent += UserManager_UserLoginEvent;

            //Authenticate
            splash.SetStatusText(Properties.Resources.SplashScreenStartingAuthentication);
            // LoginForm reports a successful login through UserLoggedInEvent. The splash is the
            // dialog's owner because the main form is not yet visible. Any result other than OK
            // closes the application.
            LoginForm f2 = new LoginForm(new EventHandler<UserLoggedEventArgs>(this.UserLoggedInEvent));

            if (f2.ShowDialog(splash) != DialogResult.OK)
            {
                terminate = true;
                this.Close();
                return;
            }

            //Check for DB updates
            splash.Update();
            splash.SetStatusText(Properties.Resources.SplashScreenStartingUpdatesManager);

            try
            {
                // If an update is already pending after Initialize, the update form is shown
                // modally now. Updates announced later arrive through NewUpdateEvent and are
                // handled by Instance_NewUpdateEvent. An exception is reported and startup
                // continues.
                UpdatesManager.Instance.Initialize();
                UpdatesManager.Instance.NewUpdateEvent += new System.EventHandler(this.Instance_NewUpdateEvent);

                if (UpdatesManager.Instance.NewUpdate)
                {
                    BELNETEC.LORVORIX.Update.DBEntitiesUpdateForm dbUpdateForm = new LORVORIX.Update.DBEntitiesUpdateForm(this);
                    dbUpdateForm.ShowDialog();
                    splash.Update();
                }
            }
            catch (Exception exc)
            {
                HandleException(Properties.Resources.ErrorStartingUpdatesManager, exc);
            }

            //Definitions for vessel info
            if (String.IsNullOrEmpty(ApplicationUserSettings.VesselRadioCallSign))
            {
                //import user settings from the old save system. These settings can be deleted in the future
                try
                {
                    // GetPreviousVersion reads a value stored by an earlier settings version. Any
                    // exception here is ignored, and a missing value simply leaves the field
                    // empty.
                    ApplicationUserSettings.VesselRadioCallSign = Settings.Default.GetPreviousVersion("RadioCallSign") as string;
                    ApplicationUserSettings.VesselName = Settings.Default.GetPreviousVersion("VesselName") as string;
                }
                catch { }

                // An OK-only message box returns OK however it is closed, so the vessel info
                // dialog opens whenever the call sign is still empty after the import attempt.
                if(String.IsNullOrEmpty(ApplicationUserSettings.VesselRadioCallSign)
                    && MessageBox.Show(this,
                        Properties.Resources.VesselDataNotDefined,
                        Properties.Resources.Settings,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    SetVesselInfo f = new SetVesselInfo();
                    f.ShowDialog(this);
                    // txUser is refilled from the logged user after the dialog closes.
                    txUser.Text = UserManager.LoggedUser.UserName;
                }
            }

            //Start Areas Manager
            splash.SetStatusText(Properties.Resources.SplashScreenStartingAreasManager);

            try
            {
                // AreasManager is started before the map layers are drawn, because that drawing
                // reads GetTopAreasList and FishingZones from it.
                AreasManager.Instance.Initialize();
            }
            catch (Exception exc)
            {
                HandleException(Properties.Resources.ErrorStartingAreasManager, exc);
            }

            //Start Navigation Manager
            splash.SetStatusText(Properties.Resources.SplashScreenStartingNavManager);

            try
            {
                // The navigation manager is given the map control. Its GPS reports update the
                // status strip and the area panel through NavigationManager_NewGPSReport.
                NavigationManager.Instance.Initialize(this.interfaceGIS1);
                NavigationManager.Instance.NewGPSReport += new NewGPSReportEventHandler(NavigationManager_NewGPSReport);
            }
            catch (Exception exc)
            {
                HandleException(Properties.Resources.ErrorStartingNavManager, exc);
            }

            //Draw areas & ports
            this.interfaceGIS1.SuspendLayout();
            // The try/catch sits between LockGis and UnlockGis, so an error while building layers
            // is reported and the map is still unlocked. SuspendLayout is paired with the
            // ResumeLayout below.
            interfaceGIS1.LockGis();

            try
            {
                splash.SetStatusText(Properties.Resources.SplashScreenDrawingAreas);

                List<LORVORIX.Model.GIS.Area> lstAreas = new List<LORVORIX.Model.GIS.Area>();
                // Areas are added in this order: regulated (other) areas, then fishing areas.
                // ConstructFishingAreasLayers receives them in that order.
                lstAreas.AddRange(AreasManager.Instance.GetTopAreasList(AreaType.Other));
                lstAreas.AddRange(AreasManager.Instance.FishingZones);
                interfaceGIS1.ConstructFishingAreasLayers((IList<LORVORIX.Model.GIS.Area>)lstAreas);

                splash.SetStatusText(Properties.Resources.SplashScreenDrawingPorts);
                interfaceGIS1.ConstructPortsLayers((IList<LORVORIX.Model.GIS.Area>)AreasManager.Instance.GetTopAreasList(AreaType.Port));
            }
            catch (Exception exc)
            {
                HandleException(Properties.Resources.ErrorDrawingAreas, exc);
            }

            splash.SetStatusText(Properties.Resources.SplashScreenRegLocalEvents);
            // Object selection and drag-zoom handlers are registered only after the layers exist.
            interfaceGIS1.SetSelectedObjectEvent(new BELNETEC.Mobile.GIS.InterfaceGISControl.eventSelectedObjectDelegate(SelectedObjectEvent));
            interfaceGIS1.DragZoomEndedHandler += DragBoxZoomEnded;
            interfaceGIS1.UnlockGis();
            this.interfaceGIS1.ResumeLayout();

            //Start trips manager
            splash.SetStatusText(Properties.Resources.StartingTripsManager);

            // A false result only shows an error and startup continues. RefreshTripStatus returns
            // early while TripManager.IsInitialized is false, so the trip menus keep the state
            // EnableOrDisabledotNetBarButtons gives them.
            if (!TripManager.Initialize())
            {
                MessageBox.Show(this,
                                Properties.Resources.ErrorStartingTripsManager,
                                Properties.Resources.AppName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
            
            //Load MyRoutePoints into list
            splash.SetStatusText(Properties.Resources.SplashScreenReadingTripRoute);

            // The stored track of an open trip is redrawn on the map. If loading fails, the error
            // is logged and shown, and the map starts without the track.
            if (TripManager.CurrentTrip != null)
            {
                try
                {
                    List<RoutePoint> lstRoutePoints = MyRoutePointsMapper.Instance.FindAllForTripID(TripManager.CurrentTripID);
                    interfaceGIS1.SetMyCurrentRoute(lstRoutePoints);
                }
                catch (Exception exc)
                {
                    Utilities.Logger.WriteError("Error loading vessel track", exc);
                    MessageBox.Show(this,
                                    Properties.Resources.ErrorLoadingVesselTrack,
                                    Properties.Resources.AppName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error
                                   );
                }
            }

            try
            {
                //Start OperationsManager
                splash.SetStatusText(Properties.Resources.SplashScreenStartingReportsManager);
                // A false return only shows a message, but an exception jumps to the single catch
                // below. Everything after the throwing call in this block is then skipped,
                // including ReportsManager.Initialize and the delivery-state delegate.
                if (!FishingGearManager.Initialize())
                {
                    MessageBox.Show(this,
                                    Properties.Resources.ErrorStartingFishingGearManager,
                                    Properties.Resources.AppName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
                }

                if (!FishProcessingManager.Initialize())
                {
                    MessageBox.Show(this,
                                    Properties.Resources.ErrorStartingFishingGearManager,
                                    Properties.Resources.AppName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
                }

                // The confirmation timeout is set before Initialize so the manager starts with the
                // configured value.
                ReportsManager.MessageWaitingConfirmationTimeout = Settings.Default.ReportsWaitingForConfirmationTimeout;
                ReportsManager.Initialize();
                // The handler forwards to mReportDeliveryStateChangedDelegate, which is assigned
                // on the next line, so BeginInvoke has its target ready.
                ReportsManager.ReportDeliveryStateChanged +=
                    new LORVORIX.Business.ReportsManager.ReportDeliveryStateChangedEvent(ReportsManager_ReportDeliveryStateChanged);
                this.mReportDeliveryStateChangedDelegate = new ReportDeliveryStateChangedDelegate(this.ReportDeliveryStateChanged);

                //Start Operations Manager
                if (!OperationsManager.Initialize())
                {
                    MessageBox.Show(this,
                                    Properties.Resources.ErrorStartingReportsManager,
                                    Properties.Resources.AppName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception exc)
            {
                HandleException(Properties.Resources.ErrorStartingReportsManager, exc);
            }


            try
            {
                // The chat manager gets the same treatment: each of its two events has a handler
                // that forwards to a UI-thread delegate assigned right after subscribing.
                ChatTextMessagesManager.Initialize();
                ChatTextMessagesManager.ChatTextMessageDeliveryStateChanged += ChatTextMessagesManager_ChatTextMessageDeliveryStateChanged;
                mChatMessageDeliveryStateChangedDelegate = new ChatMessageDeliveryStateChangedDelegate(ChatMessageDeliveryStateChanged);

                ChatTextMessagesManager.ChatTextMessageReceived += ChatTextMessagesManager_ChatTextMessageReceived;
                mChatTextMessageReceivedDelegate = new ChatTextMessageReceivedDelegate(ChatTextMessageReceived);
            }
            catch (Exception exc)
            {
                HandleException(Properties.Resources.ErrorStartingTextMessagesManager, exc);
            }

            //Start events manager
            splash.SetStatusText(Properties.Resources.SplashScreenStartingEventsManager);

            try
            {
                // The warning flags and timeouts are copied from settings before
                // EventsManager.Initialize, so the manager starts with them. The active-events
                // control is then bound to the same instance.
                LoadEventsManagerConfig();
                EventsManager.Instance.Initialize(this.interfaceGIS1, this);
                this.activeEventsControl1.StartEventsManager(EventsManager.Instance);
            }
            catch (Exception exc)
            {
                HandleException(Properties.Resources.ErrorStartingEventsManager, exc);
            }
            
            //Loading finished
            splash.SetStatusText(Properties.Resources.SplashScreenOpenApp);

            // These three run after all managers have started: menu states from the trip state,
            // the initial map view, and transparent label backgrounds.
            EnableOrDisabledotNetBarButtons();
            CenterMapOnInitialPosition();
            SetTransparentLabels();

            this.WindowState = FormWindowState.Maximized;
            this.Focus();

            // The splash is disposed only after every manager step has run, whatever the outcome
            // of each.
            splash.Dispose();
            this.Text = Properties.Resources.AppName + " - " + GetLicencedToString();

            this.toolStripStatusLabelSpring.Text = Properties.Resources.GPSNotReceived;
            // This resets every trip menu from the trip state and the logged user's role,
            // replacing what EnableOrDisabledotNetBarButtons set a moment earlier.
            RefreshTripStatus();

            User user = UserManager.LoggedUser;
            // A non-certified user whose address holds no newline is treated as having an
            // incomplete address. A one-line value triggers the prompt and a two-line value does
            // not. NotifiedToChangeAddress is saved before the user dialog opens, and UpdateUser
            // is called only when that dialog returns OK.
            if (!user.IsCertifiedUser && !user.Address.Contains("\n"))
            {
                MessageBox.Show(this,
                                Properties.Resources.AttentionCompleteAddressInUserSettings,
                                Properties.Resources.CompleteAddressData,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);

                Settings.Default.NotifiedToChangeAddress = true;
                Settings.Default.Save();

                Form fUser = new UserPropertiesForm(UserManager.LoggedUser, false);
                DialogResult dr = fUser.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    if (!UserManager.UpdateUser(user, AuditOperationCode.UserEdit))
                    {
                        MessageBox.Show(Properties.Resources.ErrorSavingUserData,
                                        Properties.Resources.Users,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                }
            }

            // exitApp is true only when the user refused to configure a connection.
            // Application.Exit has then already run, so Load must stop before it touches the
            // communications manager.
            bool exitApp;
            LoadCommunicationsManager(out exitApp);
            if (exitApp)
            {
                return;
            }

            // Communications stay off when LoadCommunicationsManager failed (no valid certificate):
            // there is then nothing to connect nor messages to load.
            if (CommunicationsManager.Instance.Initialized)
            {
                var cf = new ConnectingForm(this, CommunicationsManager.Instance.CommunicationLogic);
                cf.Show();

                CommunicationsManager.Instance.LoadMessages();
                CommunicationsManager.Instance.OnCCIResponseMessageReceived += Instance_OnCCIResponseMessageReceived;
            }

            //Center map on boat
            interfaceGIS1.CenterMapOnMyBoat();
            // The status timer starts last, after communications may have begun queuing status
            // texts.
            timerMessageStatus.Enabled = true;
        }

        /// <summary>
        /// Shows the inspection-report item and its separator only to inspectors. It also refreshes
        /// trip status, because the start and end trip menus depend on whether the logged user is
        /// external.
        /// </summary>
        private void UserManager_UserLoginEvent(object sender, UserManager.UserLoginEventArgs e)
        {
            this.SendInspectionReportToolStripMenuItem.Visible = UserManager.IsLoggedUserInspector;
            this.toolStripSeparator4.Visible = UserManager.IsLoggedUserInspector;
            RefreshTripStatus();
        }

        /// <summary>
        /// Overload for callers that do not need to know whether the user chose to quit.
        /// </summary>
        private void LoadCommunicationsManager()
        {
            bool exitApp;
            LoadCommunicationsManager(out exitApp);
        }

        /// <summary>
        /// Keeps asking until a connection type is configured, then builds the certificate password
        /// and checks every certificate file. Only then does it initialize the communications
        /// manager and subscribe to its events. Any exception, such as a wrong subject or a bad
        /// password, is reported and leaves the manager uninitialized. MainForm_Load checks that
        /// through CommunicationsManager.Instance.Initialized.
        /// </summary>
        private void LoadCommunicationsManager(out bool exitApp)
        {
            exitApp = false;

            //No comm config setting saved
            //Ask user to configure valid communication settings
            //if he cancels, ask if wants to exit app
            SecureString securedPassword = null;
            try
            {
                CommunicationsManagerConfig.ConnectionType type = 0;
                type = CommunicationsManager.Instance.Config.BlueboxConnectionType;
                // Each pass runs the external configuration tool. If the type is still None, the
                // user is asked: Yes runs the tool again, and No ends the application.
                while (CommunicationsManager.Instance.Config.BlueboxConnectionType == CommunicationsManagerConfig.ConnectionType.None)
                {
                    bool needsAppRestart;
                    LoadSelectBBConnectionConfigForm(out needsAppRestart);
                    if (CommunicationsManager.Instance.Config.BlueboxConnectionType != CommunicationsManagerConfig.ConnectionType.None)
                    {
                        break;
                    }

                    if (MessageBox.Show(Properties.Resources.MustConfigConnection, this.Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        MainForm.terminate = true;
                        // Application.Exit returns here, having disposed the form within its Load. Under
                        // Mono, Application.Run then reaches a maximized form's handle and fails: a Normal
                        // one lets Run end. exitApp tells MainForm_Load to stop before using a manager
                        // that was never started.
                        this.WindowState = FormWindowState.Normal;
                        Application.Exit();
                        exitApp = true;
                        return;
                    }
                }

                // Each pair of hex digits in the setting becomes one byte, so "FF" gives 255 and a
                // setting of 2n characters gives an n-byte array.
                int index = 0;
                byte[] bytes = new byte[Settings.Default.PFXPassword.Length / 2];
                for (int n = 0; n < Settings.Default.PFXPassword.Length; n += 2)
                {
                    bytes[index++] = byte.Parse(Settings.Default.PFXPassword.Substring(n, 2), System.Globalization.NumberStyles.HexNumber);
                }

                // The decrypted password is copied character by character into a SecureString.
                // That SecureString is used both to open each certificate file below and by
                // CommunicationsManager.Initialize.
                securedPassword = new SecureString();
                var pass = GALBEVIK.Communication.Channel.Utilities.Utils.DesencryptString(bytes);
                for (int i = 0; i < pass.Length; i++)
                {
                    char tmp = pass[i];
                    securedPassword.AppendChar(tmp);
                }

                // PFXFilePath may name one file or a folder. A value that does not end in ".pfx"
                // and names an existing folder makes every *.pfx file inside it checked. Any other
                // value is treated as a single file path.
                string[] certFilePaths;
                if (!Settings.Default.PFXFilePath.EndsWith(".pfx")
                    && Directory.Exists(Settings.Default.PFXFilePath))
                    certFilePaths = Directory.GetFiles(Settings.Default.PFXFilePath, "*.pfx");
                else certFilePaths = new string[] { Settings.Default.PFXFilePath };

                foreach (var certFilePath in certFilePaths)
                {
                    // MachineKeySet stores the private key in the machine key store instead of the
                    // current user's profile.
                    X509Certificate2 cert = new X509Certificate2(certFilePath, securedPassword, X509KeyStorageFlags.MachineKeySet);

                    // A single file with any other subject throws. The catch below then reports
                    // it, and the manager is left uninitialized even if other files were valid.
                    if (cert.Subject != CERT_SUBJECT_MTX && cert.Subject != CERT_SUBJECT_M4X)
                    {
                        throw new ApplicationException(Properties.Resources.InvalidConnCertificate);
                    }

                    // TimeSpan.Days drops the fractional day. Example: 45 days and 6 hours left
                    // gives 45 and a warning that names the file. Half a day left gives 0, which
                    // is reported as invalid. 90 or more days raises nothing.
                    int days = (cert.NotAfter - DateTime.Now).Days;
                    if (days < 90 && days > 0)
                    {
                        EventsManager.Instance.RaiseWarningEvent(Properties.Resources.MonicapConnectionCertAlmostExpiring + " [" + Path.GetFileName(certFilePath) + "]. " + String.Format(Properties.Resources.MissingNDays, days));
                    }
                    else if (days <= 0)
                    {
                        EventsManager.Instance.RaiseWarningEvent(Properties.Resources.InvalidMonicapCert);
                    }
                }

                // The manager receives the configured path as it stands, file or folder, not the
                // individual files checked above.
                CommunicationsManager.Instance.Initialize(this, Settings.Default.PFXFilePath, securedPassword);

                // Sending, delivered and confirmed notifications all go to
                // Instance_SendingMessage, which shows the message's progress form. Connection
                // drops and restarts go to the handlers that drive _connectionDroppedTimer.
                CommunicationsManager.Instance.GPSReportEvent += new CommunicationsManager.GPSReportEventHandler(this.ShowGPSReportOnStatus);
                CommunicationsManager.Instance.SendingMessage += Instance_SendingMessage;
                CommunicationsManager.Instance.EGCMessageEvent += new CommunicationsManager.EGCMessageEventHandler(this.EGCMessageReceiver);
                CommunicationsManager.Instance.MessageDeliveredEvent += Instance_SendingMessage;
                CommunicationsManager.Instance.MessageConfirmedEvent += Instance_SendingMessage;
                CommunicationsManager.Instance.MessageNotDeliveredEvent += Instance_MessageNotDeliveredEvent;

                CommunicationsManager.Instance.CommunicationLogic.StateChangedEvent += CommunicationLogic_StateChangedEvent;

                CommunicationsManager.Instance.CommunicationLogic.ConnectionDroppedEvent += CommunicationLogic_ConnectionDropped;
                CommunicationsManager.Instance.CommunicationLogic.ConnectionDoneEvent += this.CommunicationLogic_ConnectionDoneEvent;

                CommunicationsManager.Instance.PCAndCommDateTimeBigDiffEvent += Instance_PCAndCommDateTimeBigDiffEvent;

                // The read and write lamps are hidden. timerDEBUG1 instead polls the channel
                // states every 500 ms.
                toolStripStatusLabelRead.Visible = false;
                toolStripStatusLabelWrite.Visible = false; 
                timerDEBUG1.Enabled = true;
            }

            catch (Exception exc)
            {
                HandleException(Properties.Resources.ErrorStartingCommManager, exc);
            }
        }

        /// <summary>
        /// Copies the warning switches and operation timeouts from user settings into the events
        /// manager's configuration. MainForm_Load calls it just before EventsManager.Initialize.
        /// </summary>
        private void LoadEventsManagerConfig()
        {
            EventsManager.Instance.EventsConfig.WarnEntryArea = Settings.Default.WarnEntryArea;
            EventsManager.Instance.EventsConfig.WarnExitArea = Settings.Default.WarnExitArea;
            EventsManager.Instance.EventsConfig.WarnInfractions = Settings.Default.WarnInfractions;
            EventsManager.Instance.EventsConfig.WarnOperations = Settings.Default.WarnOperations;
            EventsManager.Instance.EventsConfig.WarnPeriodicCatch = Settings.Default.WarnPeriodicCatch;
            EventsManager.Instance.EventsConfig.WarnSendReports = Settings.Default.WarnSendReports;
            EventsManager.Instance.EventsConfig.WarnUserEvents = Settings.Default.WarnUserEvents;
            EventsManager.Instance.EventsConfig.WarnTripEvents = Settings.Default.WarnTripEvents;

            EventsManager.Instance.EventsConfig.OperationEventNotFinishTimeOut = Settings.Default.OperationEventNotFinishTimeOut;
            EventsManager.Instance.EventsConfig.OperationEventNotReportedTimeOut = Settings.Default.OperationEventNotReportedTimeOut;
        }

        /// <summary>
        /// Runs the external configuration tool with the verb "runas" and blocks until it exits.
        /// The exit code carries the choice as two decimal digits: the first is the box type and
        /// the second the connection type. Example: 12 gives type 1 and connection 2, and 5 becomes
        /// "05" and gives 0 and 5. A negative code or one with three or more digits changes nothing
        /// and returns needsAppRestart = false.
        /// </summary>
        private void LoadSelectBBConnectionConfigForm(out bool needsAppRestart)
        {
            string args = string.Format(@"-f:""{0}"" -b:{1} -s:{2} -l:""{3}""",
                                        CommunicationsManager.Instance.CommConfigsFolderPath,
                                        CommunicationsManager.Instance.Config.BlueboxTypeAsInt,
                                        CommunicationsManager.Instance.Config.BlueboxConnectionTypeAsInt,
                                        System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
            ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(Utilities.AssemblyUtils.GetEntryAssemblyDirPath(), devicesConfigAppFilePath), args);
            startInfo.Verb = "runas";
            // WaitForExit blocks the UI thread until the tool closes. If the user declines the
            // elevation prompt, Process.Start throws, and the exception goes to the caller.
            Process appProcess = Process.Start(startInfo);
            appProcess.WaitForExit();

            int res = appProcess.ExitCode;
            if (res >= 0)
            {
                string resStr = res.ToString("00");
                if (resStr.Length == 2)
                {
                    CommunicationsManager.Instance.Config.BlueboxTypeAsInt = int.Parse(resStr[0].ToString());
                    CommunicationsManager.Instance.Config.BlueboxConnectionTypeAsInt = int.Parse(resStr[1].ToString());
                    CommunicationsManager.Instance.Config.SaveDataToLoadedFile();
                    needsAppRestart = true;
                    return;
                }
            }
            needsAppRestart = false;
        }

        /// <summary>
        /// Initializes the fields associated with the monicap messaging.
        /// </summary>
        private void Init_MTM()
        {
            try
            {
                // Load certificate
                Stream myStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("BELNETEC.LORVORIX.Certificates.cert.pem");
                if (myStream == null) return;
                int len = Convert.ToInt32(myStream.Length);
                byte[] arr = new byte[len];
                myStream.Read(arr, 0, len);
                myStream.Close();
                X509Certificate2 cert = new X509Certificate2(arr);

                // Timestamps
                DateTime dateTimeCreation = cert.NotBefore;
                DateTime dateTimeEnd = cert.NotAfter;

                // Current timestamp
                DateTime dateTimeNow = DateTime.Now;

                // Certificate date ranges
                if (dateTimeNow < dateTimeCreation || dateTimeNow > dateTimeEnd)
                {
                    string aboutAppCertInvalid = Properties.Resources.InvalidMonicapCert;
                    MessageBox.Show(aboutAppCertInvalid, Properties.Resources.MonicapCert, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if ((dateTimeEnd - dateTimeNow).Days <= 30)
                {
                    string aboutAppCertAlmostExpired = Properties.Resources.MonicapCertAlmostExpired;
                    aboutAppCertAlmostExpired = String.Format(aboutAppCertAlmostExpired, (dateTimeEnd - dateTimeNow).Days);
                    MessageBox.Show(aboutAppCertAlmostExpired,
                        Properties.Resources.MonicapCert,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
            catch (CryptographicException)
            {
            }
            catch (Exception )
            {
            }
            return;
        }

        /// <summary>
        /// Only disables items, based on whether the last trip has ended. BeginInvoke defers the
        /// panel's show or hide until Load has finished its current step.
        /// </summary>
        private void EnableOrDisabledotNetBarButtons()
        {
            //Enable\disable Menus & Toolbar options
            if (TripManager.LastTripEnded())
            {
                this.menuFinalizarViagem.Enabled = false;
                this.menuStock.Enabled = false;
                this.menuRelatorios.Enabled = false;
                this.toolStripMenuItem1.Enabled = false;

                this.BeginInvoke(this.hideTripStatusHandler);
            }
            else
            {
                this.menuIniciarViagem.Enabled = false;

                this.BeginInvoke(this.showTripStatusHandler);
            }
        }

        /// <summary>
        /// Creates the six lamp delegates that the Com*EventHandler methods queue onto the status
        /// strip.
        /// </summary>
        private void ConstructAndBindEventDelegates()
        {
            this.updateComWrite = new UpdateImageDelegate(this.ComWrite);
            this.updateComWriteError = new UpdateImageDelegate(this.ComWriteError);
            this.updateComWriteNormal = new UpdateImageDelegate(this.ComWriteNormal);

            this.updateComRead = new UpdateImageDelegate(this.ComRead);
            this.updateComReadError = new UpdateImageDelegate(this.ComReadError);
            this.updateComReadNormal = new UpdateImageDelegate(this.ComReadNormal);
        }

        /// <summary>
        /// Yes sets terminate so that the closing caused by Application.Restart skips the exit
        /// confirmation. No records the pending update through EventsManager instead.
        /// </summary>
        private void Instance_NewUpdateEvent(object sender, System.EventArgs e)
        {
            if (MessageBox.Show(this,
                Properties.Resources.NewDBUpdateReceived,
                Properties.Resources.NewDBUpdateReceivedTitle,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                MainForm.terminate = true;
                Application.Restart();
            }
            else
            {
                EventsManager.NewDBUpdateEvents.NewDBUpdateEvent();
            }
        }

        /// <summary>
        /// Under Mono, the Exit within Restart ends only the innermost message loop (the login's, or a dialog's),
        /// and Application.Run would wait on with no window: this process ends here, as the restart means.
        /// </summary>
        public static void ForceAppRestart()
        {
            // terminate is set first so the closing caused by Restart runs ClearMainFormResources
            // without a prompt. Environment.Exit(0) then ends the process even if a message loop
            // is still running.
            MainForm.terminate = true;
            Application.Restart();
            Environment.Exit(0);
        }

        /// <summary>
        /// true closes without asking. false sets the flag back so the confirmation is shown, even
        /// if an earlier path had set it.
        /// </summary>
        public void Close(bool ignoreExitQuestion)
        {
            MainForm.terminate = ignoreExitQuestion;
            Close();
        }

        /// <summary>
        /// Closes communications first, then events and navigation. DoEvents runs queued UI
        /// messages before the wait. It is called on every accepted close and by RestartApp.
        /// </summary>
        public void ClearMainFormResources()
        {
            CommunicationsManager.Instance.Close();
            EventsManager.Instance.Close();
            NavigationManager.Instance.Close();

            Application.DoEvents();
            Thread.Sleep(1000); //Wait for communication logic closed message
        }

        #region Private Methods

        /// <summary>
        /// Adopts a transparent surface for mobile GIS presentation labels.
        /// </summary>
        private void SetTransparentLabels()
        {
            this.pictureBox2.BackColor = Color.Transparent;
            this.pictureBox7.BackColor = Color.Transparent;

            this.label7.BackColor = Color.Transparent;
            this.label2.BackColor = Color.Transparent;
            this.label9.BackColor = Color.Transparent;
            this.label10.BackColor = Color.Transparent;
            this.label11.BackColor = Color.Transparent;
            this.label12.BackColor = Color.Transparent;
            this.label13.BackColor = Color.Transparent;
            this.label14.BackColor = Color.Transparent;
            this.label1.BackColor = Color.Transparent;
            this.label3.BackColor = Color.Transparent;
            this.label4.BackColor = Color.Transparent;
            this.label8.BackColor = Color.Transparent;
            this.labelArea.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Places the alert in the bottom-right corner of the main form with a 5-pixel margin.
        /// Example: a form at (0,0) sized 1024x768 and an alert of 300x100 gives (719,663).
        /// ShowDialog blocks until the alert is closed.
        /// </summary>
        private void Alert(String msg)
        {
            Alerter alt = new Alerter();
            alt.Location = new System.Drawing.Point(this.Location.X + this.Width - alt.Width - 5,
                                     this.Location.Y + this.Height - alt.Height - 5);
            alt.Message(msg);
            alt.ShowDialog();
        }

        /// <summary>
        /// Uses the same centre and zoom as menuPortugal_Click. Locking the map around both calls
        /// lets them take effect together.
        /// </summary>
        private void CenterMapOnInitialPosition()
        {
            //Map Auto Location
            interfaceGIS1.LockGis();
            interfaceGIS1.CenterMap(39.27, -12);
            interfaceGIS1.Zoom(0.001);
            interfaceGIS1.UnlockGis();
        }

        /// <summary>
        /// Called by the map when a drag-box zoom ends, so the menu check no longer claims the mode
        /// is on.
        /// </summary>
        private void DragBoxZoomEnded()
        {
            menuZoom.Checked = false;
        }

        /// <summary>
        /// All three detail panels are hidden first, so a null selection, such as a click on empty
        /// map, just clears them. A port is looked up in AreasManager by ID, and a track point
        /// through MyRoutePointsMapper. The true and false arguments to DoubleToDegreeString
        /// distinguish latitude from longitude.
        /// </summary>
        private void SelectedObjectEvent(BELNETEC.Mobile.GIS.GISSelectedObject obj)
        {
            panelExSelectedArea.Visible = false;
            panelExSelectedPort.Visible = false;
            panelExPointDescription.Visible = false;

            if (obj == null) return;

            if (obj.GetObjectType() == GISSelectedObject.selectedObjectType.Area)
            {
                int areaID = obj.GetObjectID();

                panelExSelectedArea.Visible = true;
            }

            if (obj.GetObjectType() == GISSelectedObject.selectedObjectType.Port)
            {
                BELNETEC.LORVORIX.Protocol.Model.Port port =
                    AreasManager.Instance.GetPort(obj.GetObjectID());

                panelExSelectedPort.Visible = true;
                textBoxPortName.Text = port.Name;
            }

            if (obj.GetObjectType() == GISSelectedObject.selectedObjectType.Point)
            {
                LORVORIX.Model.GIS.Point point =
                    MyRoutePointsMapper.Instance.Find(obj.GetObjectID());

                textBoxPointOrder.Text = point.PointOrder.ToString();
                textBoxPointDate.Text = point.Date;
                textBoxPointHour.Text = point.Hour;
                textBoxPointLatitude.Text = GALBEVIK.LORVORIX.Protocol.Utilities.Converter.DoubleToDegreeString(point.Latitude, true);
                textBoxPointLongitude.Text = GALBEVIK.LORVORIX.Protocol.Utilities.Converter.DoubleToDegreeString(point.Longitude, false);

                panelExPointDescription.Visible = true;
            }
        }

        /// <summary>
        /// These lamp methods use imageList index 2 (yellow) for idle, 0 (green) for activity and 1
        /// (red) for error, in the order the keys are set in InitializeComponent.
        /// </summary>
        private void ComWriteNormal()
        {
            this.statusStrip.SuspendLayout();
            this.toolStripStatusLabelWrite.Image = this.imageList.Images[2];
            this.statusStrip.ResumeLayout();
        }

        private void ComWrite()
        {
            this.statusStrip.SuspendLayout();
            this.toolStripStatusLabelWrite.Image = this.imageList.Images[0];
            this.statusStrip.ResumeLayout();

        }

        private void ComWriteError()
        {
            this.statusStrip.SuspendLayout();
            this.toolStripStatusLabelWrite.Image = this.imageList.Images[1];
            this.statusStrip.ResumeLayout();
        }

        private void ComReadNormal()
        {
            this.statusStrip.SuspendLayout();
            this.toolStripStatusLabelRead.Image = this.imageList.Images[2];
            this.statusStrip.ResumeLayout();
        }

        private void ComRead()
        {
            this.statusStrip.SuspendLayout();
            this.toolStripStatusLabelRead.Image = this.imageList.Images[0];
            this.statusStrip.ResumeLayout();
        }

        private void ComReadError()
        {
            this.statusStrip.SuspendLayout();
            this.toolStripStatusLabelRead.Image = this.imageList.Images[1];
            this.statusStrip.ResumeLayout();
        }

        /// <summary>
        /// read_write picks the read lamp, green or yellow, and on_off picks the write lamp, green
        /// or red. Any exception is discarded.
        /// </summary>
        private void ComWriteEventHandler(bool read_write, bool on_off)
        {
            try
            {
                if (read_write)
                {
                    ComRead();
                }
                else
                {
                    this.ComReadNormal();
                }

                if (on_off)
                {
                    ComWrite();
                }
                else
                {
                    ComWriteError();
                }
            }
            catch { }
        }

        /// <summary>
        /// The argument is ignored; any broken connection turns the write lamp red.
        /// </summary>
        private void ConnectionIsBrokenEventHandler(bool _wifi)
        {
            ComWriteError();
        }

        /// <summary>
        /// Blinks the write lamp red and, 200 ms later, back to yellow. Sleep blocks the calling
        /// thread. Both updates are queued with BeginInvoke, so on the UI thread itself they would
        /// run back to back after the sleep. An empty string is ignored, but null is not equal to
        /// "" and still blinks.
        /// </summary>
        private void ComWriteErrorEventHandler(string data)
        {
            if (data == "") return;

            try
            {
                this.statusStrip.BeginInvoke(this.updateComWriteError);
                System.Threading.Thread.Sleep(200);
                this.statusStrip.BeginInvoke(this.updateComWriteNormal);
            }
            catch { }
        }

        /// <summary>
        /// Same blink as above for the read lamp in green. Empty data is ignored.
        /// </summary>
        private void ComReadEventHandler(string data)
        {
            if (data == "") return;

            try
            {
                this.statusStrip.BeginInvoke(this.updateComRead);
                System.Threading.Thread.Sleep(200);
                this.statusStrip.BeginInvoke(this.updateComReadNormal);
            }
            catch { }
        }

        /// <summary>
        /// Unlike the two handlers above, this one blinks for any data, empty or not.
        /// </summary>
        private void ComReadErrorEventHandler(string data)
        {
            try
            {
                this.statusStrip.BeginInvoke(this.updateComReadError);
                System.Threading.Thread.Sleep(200);
                this.statusStrip.BeginInvoke(this.updateComReadNormal);
            }
            catch { }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the rules panel shows when there is a non-empty
        /// area list or there is a current port.
        /// </summary>
        private void NavigationManager_NewGPSReport(object sender, GPS_Report gpsReport)
        {
            ShowGPSReportOnStatus(gpsReport);

            SetCurrentAreaLabel();

            if (NavigationManager.Instance.CurrentAreas != null && NavigationManager.Instance.CurrentAreas.Count > 0 ||
                NavigationManager.Instance.CurrentPort != null)
            {
                this.panelExAreaRules.Visible = true;
            }
            else
            {
                this.panelExAreaRules.Visible = false;
            }
        }

        /// <summary>
        /// On a port, the label shows the port. Otherwise it shows the first current area in
        /// detail. A null or empty area list, or a null first area, returns before the assignment,
        /// so the label keeps its previous text.
        /// </summary>
        private void SetCurrentAreaLabel()
        {
            String labelText = "";

            if (NavigationManager.Instance.IsOnPort)
            {
                BELNETEC.LORVORIX.Protocol.Model.Port port = NavigationManager.Instance.CurrentPort;

                labelText = Properties.Resources.Port + ": " + port.ToString();
            }
            else
            {
                IList<LORVORIX.Model.GIS.Area> areaList = NavigationManager.Instance.CurrentAreas;

                if (areaList == null || areaList.Count <= 0) return;

                LORVORIX.Model.GIS.Area area = areaList[0];

                if (area == null) return;

                labelText = Properties.Resources.Area + ": " + area.ToDetailedString();
            }

            labelArea.Text = labelText;
        }

        /// <summary>
        /// Target of showFormHandler; the form opens modally with this window as owner.
        /// </summary>
        private void ShowForm(Form frm)
        {
            frm.ShowDialog(this);
        }

        /// <summary>
        /// These four methods are the targets of the TripStatusDelegate fields, so BeginInvoke can
        /// run them later on the UI thread.
        /// </summary>
        private void ShowTripStatus()
        {
            this.panelExTripStatus.Visible = true;
        }

        private void HideTripStatus()
        {
            this.panelExTripStatus.Visible = false;
        }

        private void ShowAreasPanel()
        {
            this.panelExAreaRules.Visible = true;
        }

        private void HideAreasPanel()
        {
            this.panelExAreaRules.Visible = false;
        }

        /// <summary>
        /// Target of setLabelTextHandler, so a label can be set from another thread through
        /// BeginInvoke.
        /// </summary>
        public void SetLabelText(Label label, String text)
        {
            label.Text = text;
        }

        /// <summary>
        /// Copies the current GPS report field by field into a new report, leaving the two string
        /// fields empty. With no report yet, it uses a zero position, speed and bearing, the time
        /// "00:00", the current UTC date and zero satellites and signal.
        /// </summary>
        private BELNETEC.Mobile.NavigationEvent CreateNavigationEvent()
        {
            //Navigation event 
            BELNETEC.Mobile.NavigationEvent navEvent;

            if (NavigationManager.Instance.CurrentGPSReport != null)
            {
                navEvent =
                    new NavigationEvent(
                            new GPS_Report(NavigationManager.Instance.CurrentGPSReport.latitude,
                                           NavigationManager.Instance.CurrentGPSReport.longitude,
                                           NavigationManager.Instance.CurrentGPSReport.speed,
                                           NavigationManager.Instance.CurrentGPSReport.bearing,
                                           NavigationManager.Instance.CurrentGPSReport.satellite_time,
                                           "",
                                           "",
                                           NavigationManager.Instance.CurrentGPSReport.date,
                                           NavigationManager.Instance.CurrentGPSReport.satellitesNumber,
                                           NavigationManager.Instance.CurrentGPSReport.signalStrenght));
            }
            else
            {
                navEvent =
                    new NavigationEvent(
                            new GPS_Report(
                                0,
                                0,
                                0,
                                0,
                                "00:00",
                                "",
                                "",
                                DateTime.UtcNow,
                                0, 
                                0));
            }

            return navEvent;
        }

        /// <summary>
        /// An invalid report still updates the satellite count and the signal image; only the text
        /// changes to "GPS not received". Strength 0 to 5 selects signal0 to signal5. Any other
        /// value leaves the previous image, so 7 keeps what was shown.
        /// </summary>
        private void ShowGPSReportOnStatus(GPS_Report report)
        {
            if (report.valid)
            {
                this.toolStripStatusLabelSpring.Text = report.ToString() + "    ";
            }
            else
            {
                this.toolStripStatusLabelSpring.Text = Properties.Resources.GPSNotReceived;
            }

            this.toolStripStatusLabelSatellitesNumber.Text = " : " + report.satellitesNumber.ToString();
            this.toolStripStatusLabelSatellitesNumber.Visible = true;

            if (report.signalStrenght == 0)
            {
                this.toolStripStatusLabelSignalLevelImage.Image = Properties.Resources.signal0;
            }
            else if (report.signalStrenght == 1)
            {
                this.toolStripStatusLabelSignalLevelImage.Image = Properties.Resources.signal1;
            }
            else if (report.signalStrenght == 2)
            {
                this.toolStripStatusLabelSignalLevelImage.Image = Properties.Resources.signal2;
            }
            else if (report.signalStrenght == 3)
            {
                this.toolStripStatusLabelSignalLevelImage.Image = Properties.Resources.signal3;
            }
            else if (report.signalStrenght == 4)
            {
                this.toolStripStatusLabelSignalLevelImage.Image = Properties.Resources.signal4;
            }
            else if (report.signalStrenght == 5)
            {
                this.toolStripStatusLabelSignalLevelImage.Image = Properties.Resources.signal5;
            }
        }

        #endregion

        /// <summary>
        /// A failed LoginUser is reported, but the login name is still saved as the last user.
        /// txUser is then read from UserManager.LoggedUser.
        /// </summary>
        private void UserLoggedInEvent(object sender, UserLoggedEventArgs e)
        {
            try
            {
                UserManager.LoginUser(e.User);
            }
            catch (Exception ex)
            {
                HandleException(Properties.Resources.ErrorInUserLogin + e.User.UserName + ".", ex);
            }

            Settings.Default.LastUserLoggedIn = e.User.LoginName;
            Settings.Default.Save();

            txUser.Text = UserManager.LoggedUser.UserName;
        }

        /// <summary>
        /// Logs the user out and clears the user box.
        /// </summary>
        private void UserLoggedOutEvent(object sender, UserLoggedEventArgs e)
        {
            UserManager.LogoutUser();

            txUser.Text = string.Empty;
        }


        /// <summary>
        /// Runs on the UI thread through BeginInvoke. Only ConfirmedWithErrors reports produce a message.
        /// It is built from the error code, its description when known, the server error text, the
        /// related register numbers and the rejecting recipients.
        /// </summary>
        private void ReportDeliveryStateChanged(ReportDBData report, CCIReportResponseMessage message)
        {
            // Example: report 5 rejected with code 12 builds the ErrorReportNotSent text with 5.
            // It then adds the code, and either its description from the error table or
            // UnknownCode, followed by each further section only when it has data.
            if (report.DeliveryStateEnum == ReportDeliveryStateEnum.ConfirmedWithErrors)
            {
                List<int> operationIDs = OperationsManager.GetReportOperationsGUIIDs(report.ID);
                String msgBoxMessage = string.Format(Properties.Resources.ErrorReportNotSent, report.GUIID.ToString());

                if (report.DeliveryErrorCodeEnum != CCIReportResponseErrorCodeEnum.None)
                {
                    msgBoxMessage = msgBoxMessage + Properties.Resources.ErrorCode + ((int)report.DeliveryErrorCodeEnum).ToString();
                    CCIReportResponseError err = LORVORIX.DataAccess.DataMappers.CCIReportResponseErrorsMapper.Instance.Find((int)report.DeliveryErrorCodeEnum);

                    if (err != null)
                    {
                        msgBoxMessage = msgBoxMessage + " (" + err.Description + ")";
                    }
                    else
                    {
                        msgBoxMessage = msgBoxMessage + Properties.Resources.UnknownCode;
                    }
                }

                if (!string.IsNullOrEmpty(report.DeliveryErrorMessage))
                {
                    msgBoxMessage = msgBoxMessage + "\r\n" + Properties.Resources.ErrorMessage + ": " + report.DeliveryErrorMessage;
                }

                if (operationIDs.Count > 0)
                {
                    msgBoxMessage = msgBoxMessage + "\r\n" + Properties.Resources.FishingDiaryRegisters + ":";
                    foreach (var opID in operationIDs)
                    {
                        msgBoxMessage = msgBoxMessage + " Nº" + opID.ToString();
                    }
                }

                if (message.NackDestinationEntities != null && message.NackDestinationEntities.Count > 0)
                {
                    msgBoxMessage = msgBoxMessage + "\r\n" + Properties.Resources.RecipientsWithErrors + ":";
                    foreach (var recipient in message.NackDestinationEntities)
                    {
                        // An ID with no known destination entity adds just a space, because ?.
                        // yields null and concatenation treats null as empty.
                        msgBoxMessage = msgBoxMessage + " " + TripManager.GetReportDestinationEntity(recipient.ID)?.ToString();
                    }
                }

                msgBoxMessage = msgBoxMessage + "\r\n\r\n" + Properties.Resources.GivenTheErrorCorrectTheReport;

                DialogResult res = MessageBox.Show(this,
                                msgBoxMessage,
                                Properties.Resources.AppName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// BeginInvoke queues the message box on the form's UI thread and returns at once, so the
        /// thread raising the event is not held up while the user reads it.
        /// </summary>
        void ReportsManager_ReportDeliveryStateChanged(ReportDBData report, CCIReportResponseMessage message)
        {
            this.BeginInvoke(this.mReportDeliveryStateChangedDelegate, report, message);
        }

        /// <summary>
        /// The form receives the live queue. After it closes, the unread count is recomputed from
        /// each message's read flag.
        /// </summary>
        private void ShowEGCMessageList()
        {
            EGCMessagesForm f = new EGCMessagesForm(this.EGCMessages);
            f.ShowDialog(this);

            UpdateEGCMessagesToolStripStatus();

        }

        /// <summary>
        /// Example: five stored messages, two of them unread, show "EGC (2)". With none unread, the
        /// label is hidden.
        /// </summary>
        private void UpdateEGCMessagesToolStripStatus()
        {
            // Update the toolstrip
            int unreadMessages = 0;

            foreach (EGCMessage o in EGCMessages)
            {
                if (!o.read) unreadMessages++;
            }

            if (unreadMessages > 0)
            {
                this.toolStripStatusLabelEGC.Text = "EGC (" + unreadMessages.ToString() + ")";
                this.toolStripStatusLabelEGC.Visible = true;
            }
            else
            {
                this.toolStripStatusLabelEGC.Visible = false;
            }
        }

        /// <summary>
        /// Removes the "rx_show" and prompt markers, and ignores any text still containing
        /// "rx_list". Before queuing, the oldest messages are dropped while 30 or more are stored.
        /// With 30 stored, one is dropped and the new one added, leaving 30.
        /// </summary>
        private void EGCMessageReceiver(string text)
        {
            string str = text.Replace("rx_show", "");
            str = str.Replace("[root ~]$", "");
            if (str.IndexOf("rx_list") > -1)
            { }
            else
            {
                while (EGCMessages.Count >= 30)
                    EGCMessages.Dequeue();

                EGCMessages.Enqueue(new EGCMessage(str));
                UpdateEGCMessagesToolStripStatus();
            }
        }


        /// <summary>
        /// Returns the localized licence caption followed by a fixed licensee text; used in the
        /// window title.
        /// </summary>
        public static String GetLicencedToString()
        {
            return Properties.Resources.LicenseProductFor + ": LANROLIN";
        }

        /// <summary>
        /// Logs exception and shows exception to user
        /// </summary>
        /// <param name="userMsg"></param>
        /// <param name="e"></param>
        public static void HandleException(string userMsg, Exception e)
        {
            // The error is logged before the dialog opens, so it is recorded even if the dialog
            // fails. The dialog's owner is Instance, which is null before the constructor
            // finishes.
            Logger.WriteError(userMsg, e);

            // The user's choice to expand details is passed by ref and saved, so the next
            // exception dialog opens the same way.
            bool showDetails = Settings.Default.ExceptionFormVisibleDetails;
            UIControls.ExceptionForm.Show(Instance,
                Properties.Resources.AppName + " - " + Properties.Resources.AppError,
                userMsg, e, ref showDetails);
            Settings.Default.ExceptionFormVisibleDetails = showDetails;
            Settings.Default.Save();
        }

        /// <summary>
        /// The wizard chooses the destinations. Any result other than OK sends nothing. The message
        /// is serialized to a bit array and queued through SendMessage, and any failure is reported
        /// through HandleException.
        /// </summary>
        private void CommunicationTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TestCommunicationWizardForm wizardForm = new TestCommunicationWizardForm();
                DialogResult retWizard = wizardForm.ShowDialog();

                if (retWizard != DialogResult.OK)
                {
                    return;
                }

                CommunicationTestMessage msg = new CommunicationTestMessage(wizardForm.ReportDestinationEntities);
                BitArray bytesMsg = msg.Serialize();

                CommunicationsManager.Instance.SendMessage(
                    MessageTypeEnum.CommunicationTest,
                    Properties.Resources.CommunicationTest,
                    Properties.Resources.CommunicationTest,
                    bytesMsg,
                    true,
                    "",
                    0);
            }
            catch (Exception ex)
            {
                HandleException(Properties.Resources.ErrorPreparingCommunicationTest, ex);
            }
        }

        /// <summary>
        /// async void, so the try/catch inside is the only place that sees failures from the
        /// awaited position requests. Cancel is the default button. On Yes, a manual position is
        /// requested if supported, otherwise a regular one, and neither if both are unsupported;
        /// the test message is sent only after that request completes.
        /// </summary>
        private async void OperabilityTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var dr = MessageBox.Show(
                        Properties.Resources.StartOperabilityValidation,
                        Properties.Resources.OperabilityValidation,
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button3);

                if (dr == DialogResult.Yes)
                {
                    if (CommunicationsManager.Instance.CommunicationLogic.CommCapabilities.ReceiveManualPositionMessage)
                    {
                        await CommunicationsManager.Instance.CommunicationLogic.AsyncGetManualPositionMessageAsync();
                    }
                    else if (CommunicationsManager.Instance.CommunicationLogic.CommCapabilities.ReceivePositionMessage)
                    {
                        await CommunicationsManager.Instance.CommunicationLogic.AsyncGetPositionMessageAsync();
                    }

                    OperabilityTestMessage msg = new OperabilityTestMessage((int?)null);
                    BitArray bytesMsg = msg.Serialize();

                    int messageID = CommunicationsManager.Instance.SendMessage(
                        MessageTypeEnum.OperabilityTest,
                        Properties.Resources.OperabilityValidation,
                        Properties.Resources.OperabilityValidation,
                        bytesMsg,
                        true,
                        "",
                        0);

                    // The message ID is recorded after the form opens. A response with this ID
                    // then opens no second form while this one stays open.
                    TestOperabilityForm f = new TestOperabilityForm(messageID);
                    f.FormClosed += TestOperabilityForm_FormClosed;
                    f.Show(this);
                    _operabilityFormsOpened.Add(messageID);
                }
            }
            catch (Exception ex)
            {
                HandleException(Properties.Resources.ErrorPreparingOperabilityValidation, ex);
            }
        }

        /// <summary>
        /// Only operability responses whose original message ID is not in _operabilityFormsOpened
        /// open a form here. Example: test 42 with its form open is skipped; after that form
        /// closes, 42 is removed, and a late response opens a new form.
        /// </summary>
        private void Instance_OnCCIResponseMessageReceived(GALBEVIK.LORVORIX.Protocol.Messages.Base.Message msg, int originalMessageID)
        {
            OperabilityTestResponseMessage operMsg = msg as OperabilityTestResponseMessage;
            if (operMsg != null && !_operabilityFormsOpened.Contains(operMsg.OriginalMessageID))
            {
                TestOperabilityForm f = new TestOperabilityForm(operMsg);
                f.Show(this);
            }
        }

        /// <summary>
        /// Removes the closed form's request ID, so later responses to it are shown by
        /// Instance_OnCCIResponseMessageReceived.
        /// </summary>
        private void TestOperabilityForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            TestOperabilityForm f = sender as TestOperabilityForm;
            if (f != null && _operabilityFormsOpened.Contains(f.RequestID))
            {
                _operabilityFormsOpened.Remove(f.RequestID);
            }
        }

        /// <summary>
        /// Opens a non-modal status window over the current communication logic instance.
        /// </summary>
        private void BlueboxStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BlueboxStatusForm f = new BlueboxStatusForm(CommunicationsManager.Instance.CommunicationLogic);
            f.Show(this);
        }

        /// <summary>
        /// Returns at once while TripManager is not initialized. With no open trip, it clears the
        /// area text, saves "no destination" to settings and lets only non-external users start a
        /// trip. With an open trip, the text reads like "ID:17 - " followed by the area, or the
        /// no-destination text when the area string is empty, and ending the trip and production
        /// stay closed to external users.
        /// </summary>
        public void RefreshTripStatus()
        {
            if (!TripManager.IsInitialized) return;

            if (TripManager.LastTripEnded())
            {
                txRelevantArea.Text = null;
                Settings.Default.Destiny = Properties.Resources.WithNoDestiny;
                Settings.Default.Save();

                this.menuFinalizarViagem.Enabled = false;
                this.menuIniciarViagem.Enabled = !UserManager.IsLoggedUserExtrenal;
                this.menuStock.Enabled = false;
                this.menuRelatorios.Enabled = false;
                this.toolStripMenuItem1.Enabled = false;

                this.BeginInvoke(this.hideTripStatusHandler);
            }
            else
            {
                string relTripArea = TripManager.CurrentTrip.RelevantArea.ToString();
                if (string.IsNullOrEmpty(relTripArea)) relTripArea = Properties.Resources.WithNoDestiny;

                txRelevantArea.Text = string.Format("ID:{0} - {1}", TripManager.CurrentTrip.ID, relTripArea);
                this.menuFinalizarViagem.Enabled = !UserManager.IsLoggedUserExtrenal;
                this.menuIniciarViagem.Enabled = false;
                this.menuStock.Enabled = true;
                this.toolStripMenuItem1.Enabled = !UserManager.IsLoggedUserExtrenal;
                this.menuRelatorios.Enabled = true;

                this.BeginInvoke(this.showTripStatusHandler);
            }
        }

        /// <summary>
        /// Same view as CenterMapOnInitialPosition, but without locking the map.
        /// </summary>
        private void menuPortugal_Click(object sender, EventArgs e)
        {
            interfaceGIS1.CenterMap(39.27, -12);
            interfaceGIS1.Zoom(0.001);
        }

        /// <summary>
        /// The check state is read before flipping. The designer starts it checked, which matches
        /// the grid being shown at startup.
        /// </summary>
        private void menuGrelha_Click(object sender, EventArgs e)
        {
            bool state = menuGrelha.Checked;

            if (state)
            {
                menuGrelha.Checked = false;
                interfaceGIS1.HideGrid();
            }
            else
            {
                menuGrelha.Checked = true;
                interfaceGIS1.ShowGrid();
            }
        }

        /// <summary>
        /// Needs an open trip and its departure register. If the dialog changed the departure data,
        /// the register is saved. A save failure throws out of this handler to
        /// Application_ThreadException. While the correction period is still open, the report data
        /// is marked changed and the user may send a corrected report with the trip-update reason.
        /// </summary>
        private void currentTripDataMenuItem_Click(object sender, EventArgs e)
        {
            if (TripManager.LastTripEnded())
            {
                MessageBox.Show(MainForm.Instance,
                    Properties.Resources.NoStartedTripCannotSeeItsProps,
                    Properties.Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
                return;
            }

            StockOperation op = OperationsManager.GetOperation(StockOperationType.Departure);
            
            if (op == null)
            {
                MessageBox.Show(MainForm.Instance,
                    Properties.Resources.StartTripRegNotFound,
                    Properties.Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
                return;
            }
            
            TripDataForm f = new TripDataForm(TripManager.CurrentTrip, (DepartureOperation)op);
            if (f.ShowDialog(MainForm.Instance) != DialogResult.OK)
            {
                return;
            }

            if (!TripManager.UpdateTrip(f.Trip))
            {
                MessageBox.Show(MainForm.Instance,
                    Properties.Resources.ErrorUpdatingTrip,
                    Properties.Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
                return;
            }

            MainForm.Instance.RefreshTripStatus();
            if (f.TripBeginOperationHasChanges)
            {
                if (!OperationsManager.UpdateOperation(op, AuditOperationCode.LogBook_Entry_Edit))
                {
                    throw new ApplicationException(Properties.Resources.ErrorSavingReg);
                }

                if (!op.PeriodToCorrectOperationExpired)
                {
                    ReportsManager.HandleOperationDataChanged(op);

                    if (MessageBox.Show(null,
                               Properties.Resources.DataTripChangedSendNewReport,
                               Properties.Resources.AppName,
                               MessageBoxButtons.YesNo,
                               MessageBoxIcon.Question,
                               MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                    {
                        op.ReasonToCorrectOrDelete = Properties.Resources.TripUpdate;
                        OperationsManagementForm.SendReport(op);
                    }
                }
            }
            RefreshTripStatus();
        }

        /// <summary>
        /// The order matters: the trip is begun before the departure register is inserted under
        /// frm.Trip.ID. A failed insert returns before RefreshTripStatus and SendReport run, so no
        /// report goes out for it.
        /// </summary>
        private void menuIniciarViagem_Click(object sender, System.EventArgs e)
        {
            if (!TripManager.LastTripEnded())
            {
                MessageBox.Show(Properties.Resources.TripStartedEndTripFirst,
                    Properties.Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
                return;
            }

            TripBeginWizardForm frm = new TripBeginWizardForm();
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (TripManager.BeginTrip(frm.Trip) == false)
            {
                MessageBox.Show(
                    this,
                    Properties.Resources.ErrorStartingTrip,
                    Properties.Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
                return;
            }

            if (!OperationsManager.InsertOperation(frm.Operation, frm.Trip.ID))
            {
                MessageBox.Show(
                    this,
                    Properties.Resources.ErrorSavingRegInFishingDiaries,
                    Properties.Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                return;
            }

            this.RefreshTripStatus();
            OperationsManagementForm.SendReport(frm.Operation);
        }

        /// <summary>
        /// Checks in this order: an open trip, a last activity that allows ending, and two
        /// confirmations when fishing registers are unfinished. The finish wizard's dialog result
        /// is not read. Whether the trip has ended after it closes decides whether the route and
        /// detail panels are cleared.
        /// </summary>
        private void menuFinalizarViagem_Click(object sender, EventArgs e)
        {
            if (TripManager.LastTripEnded())
            {
                MessageBox.Show(this,
                    Properties.Resources.NoStartedTripCannotEndTrip,
                    Properties.Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // A trip may end only when the latest activity is a return to port, a landing,
            // or a fishing operation.
            if (OperationsManager.GetLastOperationTypeByActivityDate(null) != StockOperationType.ReturnToPort &&
                OperationsManager.GetLastOperationTypeByActivityDate(null) != StockOperationType.Landing &&
                OperationsManager.GetLastOperationTypeByActivityDate(null) != StockOperationType.Fishing)
            {
                MessageBox.Show(this,
                    Properties.Resources.TripEndOnlyAfterRTPOrLAN,
                    Properties.Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // Unfinished fishing registers need two confirmations before the trip can end.
            if (OperationsManager.SearchOperations(TripManager.CurrentTrip, StockOperationType.Fishing, DateTime.MinValue, DateTime.Now, false, false).Count > 0)
            {
                DialogResult result = MessageBox.Show(this,
                        Properties.Resources.OpetationsNotFinishedEndTrip,
                        Properties.Resources.AppName,
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question);
                if (result != DialogResult.Yes)
                {
                    return;
                }
                else
                {
                    DialogResult result2 = MessageBox.Show(this,
                                    Properties.Resources.ReallyEndTrip,
                                    Properties.Resources.AppName,
                                    MessageBoxButtons.YesNoCancel,
                                    MessageBoxIcon.Warning);
                    if (result2 != DialogResult.Yes)
                    {
                        return;
                    }
                }
            }

            TripFinishWizardForm frm = new TripFinishWizardForm();
            frm.ShowDialog(this);

            // The trip's own state, not the dialog result, decides which branch runs, so a wizard
            // cancelled after saving still counts as ended.
            if (TripManager.LastTripEnded())
            {
                this.interfaceGIS1.EndCurrentTrip();
                this.panelExSelectedArea.Visible = false;
                this.panelExSelectedPort.Visible = false;
                this.panelExPointDescription.Visible = false;
                this.panelExTripStatus.Visible = false;
            }
            else
            {
                RefreshTripStatus();
                this.panelExTripStatus.Visible = true;
            }

            RefreshTripStatus();
        }

        private void menuHistorico_Click(object sender, EventArgs e)
        {
        }

        private void menuRelatorios_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles the map's drag-box zoom mode and mirrors it in the check mark. DragBoxZoomEnded
        /// clears the check once the zoom finishes.
        /// </summary>
        private void menuZoom_Click(object sender, EventArgs e)
        {
            interfaceGIS1.SwitchDragBoxZoom();
            menuZoom.Checked = !menuZoom.Checked;
        }

        private void menuCentrar_Click(object sender, EventArgs e)
        {
            interfaceGIS1.CenterMapOnMyBoat();
        }

        /// <summary>
        /// Runs when the top menu opens, so the check mark always reflects whether the events panel
        /// is visible.
        /// </summary>
        private void menuAvisos_Click(object sender, EventArgs e)
        {
            this.mostrarEventosActivosToolStripMenuItem.Checked = activeEventsControl1.Visible;
        }

        private void menuAjuda_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When terminate is false, OK releases the managers and Cancel sets e.Cancel, which keeps
        /// the window open. When terminate is true, resources are released without asking, even
        /// after an early startup failure.
        /// </summary>
        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!terminate)
            {
                if (MessageBox.Show(this,
                                    Properties.Resources.QuestionExitApp,
                                    Properties.Resources.AppName,
                                    MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Question) == DialogResult.OK)
                {
                    ClearMainFormResources();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                ClearMainFormResources();
            }
        }

        private void toolStripStatusLabelEGC_DoubleClick(object sender, EventArgs e)
        {
            ShowEGCMessageList();
        }

        /// <summary>
        /// Shows one queued status text per 5-second tick. Example: three queued texts each stay
        /// for 5 s, and the fourth tick hides the label.
        /// </summary>
        private void timerMessageStatus_Tick(object sender, EventArgs e)
        {
            if (this.messageStateUpdateInformationRepository.Count > 0)
            {
                this.toolStripStatusLabelReportStatusUpdates.Text = (string)this.messageStateUpdateInformationRepository.Dequeue();
                this.toolStripStatusLabelReportStatusUpdates.Visible = true;
            }
            else
            {
                this.toolStripStatusLabelReportStatusUpdates.Visible = false;
            }
        }

        /// <summary>
        /// Only administrators may run the configuration tool. When the tool returns a new
        /// configuration, it has already been saved. The communication logic is then reset on a
        /// worker thread. The BackgroundWorker was created on the UI thread, so the completion
        /// handler that opens ConnectingForm runs on the UI thread.
        /// </summary>
        private void communicationMenuItem_Click(object sender, EventArgs e)
        {
            if (!UserManager.IsLoggedUserAdmin)
            {
                MessageBox.Show(
                    Properties.Resources.ConfigJustForAdminUsers,
                    Properties.Resources.Users,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                    );
                return;
            }

            bool needsAppRestart;
            // Under Mono the drop-down holds the pointer until this click returns: it lets go before DevicesConfig is waited for.
            comunicaçãoToolStripMenuItem.Owner.Capture = false;
            LoadSelectBBConnectionConfigForm(out needsAppRestart);
            if (needsAppRestart)
            {
                BackgroundWorker bgw = new BackgroundWorker();
                bgw.DoWork += (s, ev) =>
                {
                    CommunicationsManager.Instance.ResetCommLogic();
                };
                bgw.RunWorkerCompleted += (s, ev) =>
                {
                    var cf = new ConnectingForm(this, CommunicationsManager.Instance.CommunicationLogic);
                    cf.Show();
                };
                bgw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Only administrators may open user management; others get an error box and nothing opens.
        /// </summary>
        private void userManagementMenuItem_Click(object sender, EventArgs e)
        {
            if (!UserManager.IsLoggedUserAdmin)
            {
                MessageBox.Show(
                    Properties.Resources.UsersManagerJustForAdminUsers,
                    Properties.Resources.Users,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }
            UserManagementForm dialog = new UserManagementForm();
            dialog.ShowDialog();
        }

        /// <summary>
        /// Only an OK result is saved, with the change-password audit code; a failed save is
        /// reported.
        /// </summary>
        private void changePasswordMenuItem_Click(object sender, EventArgs e)
        {
            UserChangePasswordForm f = new UserChangePasswordForm(UserManager.LoggedUser, false);

            if (f.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (!UserManager.UpdateUser(f.User, AuditOperationCode.UserChangePassword))
            {
                MessageBox.Show(
                    Properties.Resources.ErrorSavingUserData,
                    Properties.Resources.Users,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }
        }

        /// <summary>
        /// The export default name uses LOG_FILE_NAME, not the per-user file name, and is placed on
        /// the desktop. ExportLogFile reports success through its return value, which picks the
        /// message box.
        /// </summary>
        private void exportLoggerMenuItem_Click(object sender, EventArgs e)
        {
            if (!Logger.LogFileExists())
            {
                MessageBox.Show(
                Properties.Resources.LogFielWithoutDataCannotExport,
                Properties.Resources.Register,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information
                );
                return;
            }

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.RestoreDirectory = true;

            dialog.FileName = Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + "\\" + LOG_FILE_NAME;

            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            bool status = Logger.ExportLogFile(dialog.FileName);

            if (status)
            {
                MessageBox.Show(
                Properties.Resources.FileExportedOk,
                Properties.Resources.Register,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information
                );
                return;
            }
            else
            {
                MessageBox.Show(
                Properties.Resources.ErrorExportingFile,
                Properties.Resources.Register,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error
                );
                return;
            }
        }

        /// <summary>
        /// The previous user is not logged out here. Each OK login goes through UserLoggedInEvent.
        /// Cancelling a login asks whether to quit: OK sets terminate and closes without a second
        /// prompt, and Cancel shows the login again.
        /// </summary>
        private void changeUserMenuItem_Click(object sender, EventArgs e)
        {
            txUser.Text = string.Empty;

            do
            {
                LoginForm f = new LoginForm(new EventHandler<UserLoggedEventArgs>(UserLoggedInEvent));
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    return;
                }
            } while (MessageBox.Show(this, Properties.Resources.IfCancelExitApp + Properties.Resources.QuestionExitApp,
                                            Properties.Resources.AppName,
                                            MessageBoxButtons.OKCancel,
                                            MessageBoxIcon.Question) != DialogResult.OK);

            terminate = true;
            this.Close();
        }

        private void auditOperationsMenuItem_Click(object sender, EventArgs e)
        {
            AuditOperationSearchForm form = new AuditOperationSearchForm();
            form.ShowDialog();
        }


        private void fishingGearOnBoardMenuItem_Click(object sender, EventArgs e)
        {
            FishingGearOnBoardManagementForm form = new FishingGearOnBoardManagementForm();
            form.ShowDialog();
        }

        private void fishProcessingMenuItem_Click(object sender, EventArgs e)
        {
            FishProcessingManagementForm form = new FishProcessingManagementForm();
            form.ShowDialog();
        }

        private void vesselInfoMenuItem_Click(object sender, EventArgs e)
        {
            SetVesselInfo sv = new SetVesselInfo();
            sv.ShowDialog(this);
        }

        private void stockOLDMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void editarAvisosDeUtilizadorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BELNETEC.LORVORIX.Events.UserEventManagerForm fFormAreaGroups = new BELNETEC.LORVORIX.Events.UserEventManagerForm();
            fFormAreaGroups.ShowDialog();
        }

        private void configuraçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EventsConfigForm frmEvents = new EventsConfigForm();
            frmEvents.ShowDialog();
        }

        /// <summary>
        /// The check mark is flipped first and then passed to the control, so the panel and the
        /// menu stay in step.
        /// </summary>
        private void mostrarEventosActivosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.mostrarEventosActivosToolStripMenuItem.Checked = !mostrarEventosActivosToolStripMenuItem.Checked;
            activeEventsControl1.Show(this.mostrarEventosActivosToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Starts a fishing register for the current trip; the null third argument is passed on as
        /// is.
        /// </summary>
        private void startOperationMenuItem_Click(object sender, EventArgs e)
        {
            OperationsManagementForm.StartOperation(StockOperationType.Fishing, TripManager.CurrentTripID, null);
        }

        private void operationsManagementMenuItem_Click(object sender, EventArgs e)
        {
            OperationsManagementForm form = new OperationsManagementForm(TripManager.CurrentTrip);
            form.ShowDialog(this);
        }

        private void reportsManagementMenuItem_Click(object sender, EventArgs e)
        {
            ReportsManagementForm dialog = new ReportsManagementForm(TripManager.CurrentTrip);
            dialog.ShowDialog(this);
        }

        #region EventsManager
        #endregion

        private void messagesEGCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowEGCMessageList();
        }

        /// <summary>
        /// The outbox window is non-modal, so messages can be watched while the main form stays
        /// usable.
        /// </summary>
        private void sentMessagesMenuItem_Click(object sender, EventArgs e)
        {
            OutboxMessagesForm f = new OutboxMessagesForm(this);
            f.Show();
        }

        private void stockMenuItem_Click(object sender, EventArgs e)
        {
            new BELNETEC.LORVORIX.Operations.UIControls.StockForm().ShowDialog();
        }

        private void previousTripsMenuItem_Click(object sender, EventArgs e)
        {
            new BELNETEC.LORVORIX.Operations.UIControls.TripSelectForm().ShowDialog();
        }

        private void acercaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox f = new AboutBox();
            f.ShowDialog();
        }

        private void ajudaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HelpForm helpForm = new HelpForm();
            helpForm.Show(this);
        }

        private void chatMessages_MenuItem_Click(object sender, EventArgs e)
        {
            new ChatMessagesForm().Show(this);
        }

        /// <summary>
        /// Both chat handlers only queue their UI-thread counterpart with BeginInvoke and return at
        /// once.
        /// </summary>
        private void ChatTextMessagesManager_ChatTextMessageReceived(ChatTextMessage message)
        {
            this.BeginInvoke(this.mChatTextMessageReceivedDelegate, message);
        }

        private void ChatTextMessagesManager_ChatTextMessageDeliveryStateChanged(ChatTextMessage message, ChatResponseMessage responseMessage)
        {
            this.BeginInvoke(this.mChatMessageDeliveryStateChangedDelegate, message, responseMessage);
        }

        /// <summary>
        /// Opens a new chat window on every state change, then adds a box for three states.
        /// ConfirmedWithErrors builds the message like report errors but uses Description_PT.
        /// TimeoutReached and Confirmed each have their own text. Any other state only opens the
        /// window.
        /// </summary>
        private void ChatMessageDeliveryStateChanged(ChatTextMessage message, ChatResponseMessage responseMessage)
        {
            new ChatMessagesForm().Show(this);

            if (message.DeliveryStateEnum == ChatMessageDeliveryStateEnum.ConfirmedWithErrors)
            {
                String msgBoxMessage = String.Format(Properties.Resources.ErrorTextMessageNotSent, message.ID.ToString());

                if (responseMessage.ErrorCodeEnum != CCIReportResponseErrorCodeEnum.None)
                {
                    msgBoxMessage = msgBoxMessage + Properties.Resources.ErrorCode + ((int)responseMessage.ErrorCodeEnum).ToString();
                    CCIReportResponseError err = LORVORIX.DataAccess.DataMappers.CCIReportResponseErrorsMapper.Instance.Find((int)responseMessage.ErrorCodeEnum);

                    if (err != null)
                    {
                        msgBoxMessage = msgBoxMessage + " (" + err.Description_PT + ")";
                    }
                    else
                    {
                        msgBoxMessage = msgBoxMessage + Properties.Resources.UnknownCode;
                    }
                }


                if (!string.IsNullOrEmpty(responseMessage.ErrorMessage))
                {
                    msgBoxMessage = msgBoxMessage + "\r\n" + Properties.Resources.ErrorMessage + ": " + responseMessage.ErrorMessage;
                }

                msgBoxMessage = msgBoxMessage + "\r\n\r\n" + Properties.Resources.NeedToSendNewMessage;

                DialogResult res = MessageBox.Show(this, msgBoxMessage,
                                                   Properties.Resources.AppName, MessageBoxButtons.OK,
                                                   MessageBoxIcon.Warning);
            }
            else if (message.DeliveryStateEnum == ChatMessageDeliveryStateEnum.TimeoutReached)
            {
                DialogResult res = MessageBox.Show(this,
                    String.Format(Properties.Resources.TextMessageSentTimeOut, message.ID.ToString()) + "\r\n\r\n" + Properties.Resources.NeedToSendNewMessage,
                    Properties.Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else if (message.DeliveryStateEnum == ChatMessageDeliveryStateEnum.Confirmed)
            {
                DialogResult res = MessageBox.Show(this,
                    String.Format(Properties.Resources.TextMessageSentOk, message.ID.ToString()),
                    Properties.Resources.AppName, MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens a new chat window and shows the received text quoted inside the message box.
        /// </summary>
        private void ChatTextMessageReceived(ChatTextMessage message)
        {
            new ChatMessagesForm().Show(this);
            DialogResult res = MessageBox.Show(this,
                Properties.Resources.NewMessageReceivedInCCI + "\r\n" +
                Properties.Resources.Text + ":" + "\r\n\r\n" + "'" + message.Text + "'",
                Properties.Resources.AppName, MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        private void estadoDaLigaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Communications.ConnectionStateForm form = new ConnectionStateForm();
            form.Show();
        }

        /// <summary>
        /// Shared by the sending, delivered and confirmed events: each one shows or updates the
        /// message's progress form through SendingMessageFormsManager.
        /// </summary>
        void Instance_SendingMessage(OutboxMessage msg)
        {
            SendingMessageFormsManager.Show(this, msg, true);
        }

        void Instance_MessageNotDeliveredEvent(OutboxMessage msg, MessageNotDeliveredReason reason)
        {
            SendingMessageFormsManager.Show(this, msg, true);
        }

        /// <summary>
        /// The state argument is not read. The text comes from StateAsString, and the icon from
        /// whether any channel is connected, both taken from the current logic instance.
        /// </summary>
        void CommunicationLogic_StateChangedEvent(object sender, CommLogicState state)
        {
            var commLogic = CommunicationsManager.Instance.CommunicationLogic;

            this.toolStripStatusLabelConnState.Text = commLogic.StateAsString;
            if (commLogic.ChannelsConnected)
            {
                this.toolStripStatusLabelConnState.Image = Properties.Resources.Network;
            }
            else
            {
                this.toolStripStatusLabelConnState.Image = Properties.Resources.NetworkDisable;
            }
        }

        /// <summary>
        /// Lights lblCom1..lblCom4 for the communication logic's channels: lime when connected, grey otherwise.
        /// </summary>
        private void timerDEBUG1_Tick(object sender, EventArgs e)
        {
            // The ?. leaves channels null when there is no logic yet, which turns every lamp grey.
            // Only the first four channels are shown. Example: two channels with only the first
            // connected gives lblCom1 lime and the other three grey.
            var channels = CommunicationsManager.Instance.CommunicationLogic?.CommChannels;
            Label[] bars = { lblCom1, lblCom2, lblCom3, lblCom4 };
            for (int i = 0; i < bars.Length; i++)
            {
                bars[i].ForeColor = channels != null && i < channels.Count && channels[i].Connected ? Color.Lime : Color.DimGray;
            }
        }

        private void toolStripStatusLabelConnState_Click(object sender, EventArgs e)
        {
            Communications.ConnectionStateForm f = new Communications.ConnectionStateForm();
            f.Show();
        }

        private void exportedReportsMenuItem_Click(object sender, EventArgs e)
        {
            new ReportExportOperationsForm().ShowDialog();
        }

        /// <summary>
        /// Stopping the pending timer means a drop followed by a reconnect within the delay is
        /// never reported. Example: with a 30 s delay, a drop at 0 s and a reconnect at 10 s raise
        /// only the restart event.
        /// </summary>
        private void CommunicationLogic_ConnectionDoneEvent(object sender, EventArgs e)
        {
            if (_connectionDroppedTimer != null)
            {
                _connectionDroppedTimer.Stop();
            }

            Business.EventsManager.ConnectionDroppedEvents.ConnectionRestarted();
        }

        /// <summary>
        /// The timer is started only if it is not already running, so repeated drops do not push
        /// the deadline back. Example: drops at 0 s and 20 s with a 30 s delay are reported once,
        /// at 30 s. With no timer, the drop is reported at once.
        /// </summary>
        private void CommunicationLogic_ConnectionDropped(object sender, EventArgs e)
        {
            if (_connectionDroppedTimer != null)
            {
                if (_connectionDroppedTimer.Enabled == false)
                {
                    _connectionDroppedTimer.Start();
                }
            }
            else
            {
                Business.EventsManager.ConnectionDroppedEvents.ConnectionDropped();
            }

        }

        /// <summary>
        /// Stopping first makes the delayed report fire once per drop instead of every interval.
        /// </summary>
        private void ConnectionDroppedTimer_Tick(object sender, EventArgs e)
        {
            _connectionDroppedTimer.Stop();
            Business.EventsManager.ConnectionDroppedEvents.ConnectionDropped();
        }

        /// <summary>
        /// Shows both clocks in the message, the PC time first and the communication time second.
        /// </summary>
        void Instance_PCAndCommDateTimeBigDiffEvent(DateTime commUTC, DateTime pcUTC)
        {
            MessageBox.Show(this, String.Format(Properties.Resources.WrongPCDateTime, pcUTC, commUTC),
                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Hides the marquee progress bar once backgroundWorker1 finishes.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.toolStripProgressBar1.Visible = false;
        }

        /// <summary>
        /// The role is checked again here even though the item is hidden from non-inspectors, so a
        /// non-inspector click does nothing.
        /// </summary>
        private void enviarRelatórioDeInspecçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (UserManager.IsLoggedUserInspector)
            {
                OperationsManagementForm.SendInspectionReport();
            }
        }

        /// <summary>
        /// Only an OK from the file dialog opens the import form, which receives the chosen path.
        /// </summary>
        private void importarFactoresDeConversãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Show the open file dialog
            if (openFileDialogImportFactors.ShowDialog() == DialogResult.OK)
            {
                string fileName = openFileDialogImportFactors.FileName;
                ImportConvFactorsForm f = new ImportConvFactorsForm(fileName);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Exports to the chosen file. The success and error texts are fixed Portuguese strings,
        /// not resources, and failures go through HandleException.
        /// </summary>
        private void exportarFactoresDeConversãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Show the save file dialog
            if (saveFileDialogExportFactors.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialogExportFactors.FileName;

                try
                {
                    LORVORIX.Business.FishProcessingManager.ExportConvertionFactorsToFile(fileName);
                    MessageBox.Show("Exportação da lista bem sucedida!", "Exportar Factores de Conversão", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    HandleException("Erro ao exportar Factores de Conversão.", ex);
                }
            }
        }

        /// <summary>
        /// StartProductionOperation returns the new register through op. null means nothing is
        /// saved, and a failed insert shows a warning with no owner window.
        /// </summary>
        private void startProductionMenuItem_Click(object sender, EventArgs e)
        {
            int tripID = TripManager.CurrentTripID;
            StockOperation op;
            OperationsManagementForm.StartProductionOperation(tripID, out op);

            if (op != null)
            {
                if (!OperationsManager.InsertOperation(op, tripID))
                {
                    MessageBox.Show(null,
                        Properties.Resources.ErrorSavingReg,
                        Properties.Resources.AppName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);

                }
            }
        }

        /// <summary>
        /// The same operations form as operationsManagementMenuItem_Click, opened with a second
        /// argument of true.
        /// </summary>
        private void productionManagementMenuItem_Click(object sender, EventArgs e)
        {
            OperationsManagementForm f = new OperationsManagementForm(TripManager.CurrentTrip, true);
            f.ShowDialog(this);
        }

        /// <summary>
        /// The same stock window as stockMenuItem_Click, constructed with true.
        /// </summary>
        private void productionStockMenuItem_Click(object sender, EventArgs e)
        {
            new BELNETEC.LORVORIX.Operations.UIControls.StockForm(true).ShowDialog();
        }
    }
}

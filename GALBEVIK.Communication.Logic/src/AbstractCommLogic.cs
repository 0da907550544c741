using System;
using System.Collections.Generic;
using System.ComponentModel;
using GALBEVIK.Communication.Channel;
using GALBEVIK.Communication.Logic.Configurations;
using GALBEVIK.Communication.Logic.Bluebox.Commands;
using GALBEVIK.Communication.Logic.Utilities;

namespace GALBEVIK.Communication.Logic
{
    /// <summary>
    /// Classe abstracta que define la capa logica de comunicacion, su estado y los metodos que lo configuran.
    /// </summary>
    public abstract class AbstractCommLogic : INotifyPropertyChanged
    {
        #region Constant and read-only fields

        /// <summary>
        /// Para representar un ID de mensaje invalido.
        /// </summary>
        public const long INVALID_MESSAGE_ID = -1;     

        /// <summary>
        /// Para representar un ID de Gateway invalido.
        /// </summary>
        public const int INVALID_MTM_ID = -1;

        #endregion

        #region Private and protected fields

        /// <summary>
        /// The state description starts empty, and _state starts at the enum's default value until
        /// the first assignment.
        /// </summary>
        private string _stateDesc = "";
        private CommLogicState _state;

        /// <summary>
        /// A single lock serialises every synchronous operation, and the asynchronous wrappers run
        /// those same methods. Two operations therefore never overlap on the channels, and a later
        /// call blocks until the earlier one finishes.
        /// </summary>
        protected object asyncOperationLock = new object();

        /// <summary>
        /// This guards _closing only. It is taken briefly, so it can be acquired while
        /// asyncOperationLock is held.
        /// </summary>
        protected object closingLock = new object();

        protected bool _closing;

        /// <summary>
        /// This starts as a fresh instance so that Connect() and CancelConnectAsync work before any
        /// parameters have been supplied.
        /// </summary>
        private ConnectionParams _connParams = new ConnectionParams();
        private readonly object _connParamsLock = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public AbstractCommLogic()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Nombre de la capa de comunicacion.
        /// </summary>
        public abstract string CommName
        {
            get;
        }

        /// <summary>
        /// Lista de los canales de comunicacion de la capa.
        /// </summary>
        public abstract IList<GALBEVIK.Communication.Channel.ICommunicationChannel> CommChannels
        {
            get;
        }

        /// <summary>
        /// Determina si todos los canales de comunicacion estan conectados.
        /// </summary>
        public virtual bool ChannelsConnected
        {
            get
            {
                // With an empty channel list this returns true, so a layer with no channels counts
                // as connected.
                foreach (ICommunicationChannel channel in CommChannels)
                {
                    if (!channel.Connected)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Configuracion de la capa logica de comunicacion.
        /// </summary>
        public abstract CommLogicConfig Config
        {
            get;
        }

        /// <summary>
        /// Obtiene o establece el estado de la capa logica de comunicacion.
        /// </summary>
        public virtual CommLogicState State
        {
            get
            {
                return _state;
            }
            protected set
            {
                // The event fires only on an actual change. Setting the same state twice, as in
                // Connected then Connected, is silent.
                if (value != _state)
                {
                    _state = value;
                    // The notification is queued on a separate task. Listeners may receive it
                    // after the setter and the calling operation have already moved on, and two
                    // rapid changes are separate tasks with no guaranteed order between them.
                    OnStateChangedEvent(this, value);
                }
            }
        }

        /// <summary>
        /// Obtiene el estado de la capa logica de comunicacion en modo string.
        /// </summary>
        public string StateAsString
        {
            get
            {
                return StateToString(State);
            }
        }

        /// <summary>
        /// Obtiene o establece la descripcion de estado de la capa logica de comunicacion.
        /// </summary>
        public virtual string StateDescription
        {
            get
            {
                return _stateDesc;
            }
            protected set
            {
                // String comparison is by value, so assigning an equal text raises nothing. Every
                // failure path assigns "" and then the error text, which produces two
                // notifications.
                if (value != _stateDesc)
                {
                    _stateDesc = value;
                    OnStateDescriptionChangedEvent(this, value);
                }
            }
        }

        /// <summary>
        /// Capacidades de la capa logica de comunicacion.
        /// </summary>
        public abstract CommLogicCapabilities CommCapabilities
        {
            get;
        }

        #endregion

        #region Abstract methods

        /// <summary>
        /// Realiza la conexion de los canales de comunicacion.
        /// </summary>
        /// <param name="connParams">Parametros de conexion.</param>
        protected abstract void DoConnect(ConnectionParams connParams = null);

        /// <summary>
        /// Realiza la desconexion de los canales de comunicacion.
        /// </summary>
        protected abstract void DoDisconnect();

        /// <summary>
        /// Obtiene el estado del MTM.
        /// </summary>
        protected abstract MTXStatus DoGetMTMStatus();

        /// <summary>
        /// Obtiene los datos del GPS.
        /// </summary>
        protected abstract GPSData DoGetGPSData();

        /// <summary>
        /// Envia un mensaje y devuelve su ID.
        /// </summary>
        /// <param name="message">Mensaje a enviar.</param>
        /// <param name="address">Identificador del destinatario.</param>
        protected abstract long DoSendMessage(byte[] message, string address = null);

        /// <summary>
        /// Obtiene el estado de envio de un mensaje.
        /// </summary>
        /// <param name="messageID">ID del mensaje.</param>
        protected abstract MessageDeliveryStatus DoGetMessageDeliveryStatus(long messageID);

        /// <summary>
        /// Actualiza el estado de los mensajes enviados.
        /// </summary>
        protected abstract void DoUpdateSentMessagesState();

        /// <summary>
        /// Comprueba si hay nuevos mensajes.
        /// </summary>
        protected abstract void DoCheckForNewMessages();

        /// <summary>
        /// Obtiene el ID del MTM.
        /// </summary>
        protected abstract int DoGetMTMID();

        /// <summary>
        /// Cancela un mensaje enviado.
        /// </summary>
        /// <param name="messageID">ID del mensaje.</param>
        protected abstract bool DoCancelPostMessage(long messageID);

        /// <summary>
        /// Borra un mensaje de la bandeja de entrada.
        /// </summary>
        /// <param name="messageID">ID del mensaje.</param>
        protected abstract bool DoDeleteInboxMessage(long messageID);

        /// <summary>
        /// Obtiene el estado de la bateria.
        /// </summary>
        protected abstract BatteryData DoGetBatteryStatus();

        /// <summary>
        /// Obtiene el estado del MiniC.
        /// </summary>
        protected abstract MiniCData DoGetMiniCStatus();

        /// <summary>
        /// Obtiene la version de software global.
        /// </summary>
        protected abstract GlobalSoftwareVersion DoGetGlobalSoftwareVersion();

        /// <summary>
        /// Envia el comando de modo almacen.
        /// </summary>
        protected abstract string DoSetWarehouseMode();

        /// <summary>
        /// Envia el comando de soft software reset.
        /// </summary>
        protected abstract string DoSendSoftSoftwareReset();

        /// <summary>
        /// Envia el comando de hard software reset.
        /// </summary>
        protected abstract string DoSendHardSoftwareReset();

        /// <summary>
        /// Envia el comando de reset del MiniC.
        /// </summary>
        protected abstract string DoSendMiniCReset();

        /// <summary>
        /// Envia el comando de reset del GPS.
        /// </summary>
        protected abstract string DoSendGPSReset();

        /// <summary>
        /// Envia el comando position.
        /// </summary>
        protected abstract string DoGetPositionMessage();

        /// <summary>
        /// Envia el comando manual position.
        /// </summary>
        protected abstract string DoGetManualPositionMessage();

        /// <summary>
        /// Envia el comando de modo del fishnet.
        /// </summary>
        /// <param name="fishnetMode">Modo del fishnet.</param>
        protected abstract string DoSetFishnetMode(FishnetModeID fishnetMode);

        /// <summary>
        /// Envia el comando para desactivar el estado SOS.
        /// </summary>
        protected abstract string DoDisableSOSState();

        /// <summary>
        /// Realiza la actualizacion de software.
        /// </summary>
        /// <param name="upgradeFileName">Fichero de actualizacion.</param>
        /// <param name="upgradeManagerFileName">Fichero del gestor de actualizacion.</param>
        protected abstract void DoSoftwareUpgrade(string upgradeFileName, string upgradeManagerFileName);

        /// <summary>
        /// Envia un comando Telnet.
        /// </summary>
        /// <param name="telnetCommand">Comando.</param>
        protected abstract string DoSendTelnetCommand(string telnetCommand);

        /// <summary>
        /// Envia el comando de limpieza de la base de datos de posiciones.
        /// </summary>
        protected abstract string DoCleanDatabasePosition();

        /// <summary>
        /// Envia el comando de limpieza de la base de datos de accesos.
        /// </summary>
        protected abstract string DoCleanDatabaseAccess();

        /// <summary>
        /// Envia el comando de limpieza de la base de datos de transmision.
        /// </summary>
        protected abstract string DoCleanDatabaseTransmission();

        /// <summary>
        /// Envia el comando de limpieza de la base de datos de recepcion.
        /// </summary>
        protected abstract string DoCleanDatabaseReception();

        /// <summary>
        /// Envia el comando de compactar registros.
        /// </summary>
        /// <param name="recordType">Tipo de registro.</param>
        protected abstract RecordType DoCompressRecords(RecordType recordType);

        #endregion

        #region Events

        /// <summary>
        /// Ocurre cuando una excepcion es lanzada en un metodo de forma asincrona.
        /// </summary>
        public event ExceptionEventHandler ExceptionEvent;

        /// <summary>
        /// Ocurre cuando el estado de la capa cambia.
        /// </summary>
        public event StateChangedEventHandler StateChangedEvent;

        /// <summary>
        /// Ocurre cuando la descripcion del estado de la capa cambia.
        /// </summary>
        public event StateDescriptionChangedEventHandler StateDescriptionChangedEvent;

        /// <summary>
        /// Ocurre cuando un mensaje es entregado.
        /// </summary>
        public event MessageEventHandler MessageDeliveredEvent;

        /// <summary>
        /// Ocurre cuando no se pudo entregar un mensaje.
        /// </summary>
        public event MessageNotDeliveredEventHandler MessageNotDeliveredEvent;

        /// <summary>
        /// Ocurre cuando se recibe un estado del MTM de forma asincrona.
        /// </summary>
        public event MTXStatusReceivedEventHandler MTXStatusReceivedEvent;

        /// <summary>
        /// Ocurre cuando se obtienen datos del receiver GPS del MTM de forma asincrona
        /// </summary>
        public event GPSDataReceivedEventHandler GPSDataReceivedEvent;

        /// <summary>
        /// Ocurre cuando el estado de envio de un mensaje es actualizado.
        /// </summary>
        public event MessageSendStatusUpdatedEventHandler MessageSendStatusUpdatedEvent;

        /// <summary>
        /// Ocurre cuando se recibe un mensaje desde la capa logica.
        /// </summary>
        public event MessageReceivedEventHandler MessageReceivedEvent;

        /// <summary>
        /// Ocurrea cuando se recibe un mensaje enviado desde el CGOC.
        /// </summary>
        public event TextMessageReceivedEventHandler EGCMessageReceivedEvent;

        /// <summary>
        /// Ocurre cuando la conexion con el puesto MTC se cae.
        /// </summary>
        public event EventHandler ConnectionDroppedEvent;

        /// <summary>
        /// Ocurre cuando la conexion realizada a traves del metodo AsyncConnect ha terminado.
        /// </summary>
        public event EventHandler ConnectionDoneEvent;

        /// <summary>
        /// Ocurre cuando la desconexion realizada a traves del metodo AsyncDisconnect ha terminado.
        /// </summary>
        public event EventHandler DisconnectionDoneEvent;

        /// <summary>
        /// Ocurre cuando cambia el progreso de la conexion.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ConnectionProgressChangedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncConnect() ha terminado.
        /// </summary>
        public event EventHandler<AsyncResultEventArgs> AsyncConnectDoneEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncGetMTXStatus() ha terminado.
        /// </summary>
        public event MTXStatusReceivedEventHandler AsyncGetMTXStatusDoneEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncGetGPSData() ha terminado.
        /// </summary>
        public event GPSDataReceivedEventHandler AsyncGetGPSDataDoneEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncSendMessage() ha terminado.
        /// </summary>
        public event MessageEventHandler AsyncSendMessageDoneEvent;      

        /// <summary>
        /// Ocurre cuando llega la respuesta a comando de version de software global
        /// </summary>
        public event GlobalSoftwareVersionReceivedEventHandler GlobalSoftwareVersionReceivedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncGetGlobalSoftwareVersion() ha terminado.
        /// </summary>
        public event GlobalSoftwareVersionReceivedEventHandler AsyncGetGlobalSoftwareVersionDoneEvent;

        /// <summary>
        /// Ocurre cuando llega la respuesta a comando de estado de bateria
        /// </summary>
        public event BatteryStatusReceivedEventHandler BatteryStatusReceivedEvent;
        
        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncGetBatteryStatus() ha terminado.
        /// </summary>
        public event BatteryStatusReceivedEventHandler AsyncBatteryStatusDoneEvent;

        /// <summary>
        /// Ocurre cuando llega la respuesta a comando de estado de animacion de Mini-C
        /// </summary>
        public event MiniCStatusReceivedEventHandler MiniCStatusReceivedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncGetMiniCStatus() ha terminado.
        /// </summary>
        public event MiniCStatusReceivedEventHandler AsyncMiniCStatusDoneEvent;
                
        /// <summary>
        /// Ocurre cuando llega la respuesta a comando de modo almacen.
        /// </summary>
        public event WarehouseModeReplyReceivedEventHandler WarehouseModeReplyReceivedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncSendWarehouseMode() ha terminado.
        /// </summary>
        public event WarehouseModeReplyReceivedEventHandler AsyncWarehouseModeDoneEvent;

        /// <summary>
        /// Ocurre cuando llega la respuesta al comando de soft software reset.
        /// </summary>
        public event SoftSoftwareResetReplyReceivedEventHandler SoftSoftwareResetReplyReceivedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncSendSoftSoftwareReset() ha terminado.
        /// </summary>
        public event SoftSoftwareResetReplyReceivedEventHandler AsyncSoftSoftwareResetDoneEvent;

        /// <summary>
        /// Ocurre cuando llega la respuesta al comando de hard software reset.
        /// </summary>
        public event HardSoftwareResetReplyReceivedEventHandler HardSoftwareResetReplyReceivedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncSendHardSoftwareReset() ha terminado.
        /// </summary>
        public event HardSoftwareResetReplyReceivedEventHandler AsyncHardSoftwareResetDoneEvent;

        /// <summary>
        /// Ocurre cuando llega la respuesta al comando de resetear Mini-C.
        /// </summary>
        public event MiniCResetReplyReceivedEventHandler MiniCResetReplyReceivedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncSendMiniCReset() ha terminado.
        /// </summary>
        public event MiniCResetReplyReceivedEventHandler AsyncMiniCResetDoneEvent;

        /// <summary>
        /// Ocurre cuando llega la respuesta al comando de resetear GPS.
        /// </summary>
        public event GPSResetReplyReceivedEventHandler GPSResetReplyReceivedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncSendGPSReset() ha terminado.
        /// </summary>
        public event GPSResetReplyReceivedEventHandler AsyncGPSResetDoneEvent;

        /// <summary>
        /// Ocurre cuando llega la respuesta al comando de Position.
        /// </summary>
        public event PositionReplyReceivedEventHandler PositionMessageReplyReceivedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncGetPositionMessage() ha terminado.
        /// </summary>
        public event PositionReplyReceivedEventHandler AsyncPositionMessageDoneEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncGetManualPositionMessage() ha terminado.
        /// </summary>
        public event PositionReplyReceivedEventHandler AsyncManualPositionMessageDoneEvent;
            
        /// <summary>
        /// Ocurre cuando llega la respuesta al comando de modo del fishnet.
        /// </summary>
        public event FishnetModeReplyReceivedEventHandler FishnetModeReplyReceivedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncSetFishnetMode() ha terminado.
        /// </summary>
        public event FishnetModeReplyReceivedEventHandler AsyncFishnetModeDoneEvent;

        /// <summary>
        /// Ocurre cuando llega la respuesta al comando de SOSDisable.
        /// </summary>
        public event DisableSOSStateReplyReceivedEventHandler DisableSOSStateReplyReceivedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncDisableSOSState() ha terminado.
        /// </summary>
        public event DisableSOSStateReplyReceivedEventHandler AsyncDisableSOSStateDoneEvent;

        /// <summary>
        /// Ocurre cuando se termina la actualizacion de software en el MTX.
        /// </summary>
        public event SoftwareUpgradeReceivedEventHandler SoftwareUpgradeReplyReceivedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncSoftwareUpgrade() ha terminado.
        /// </summary>
        public event SoftwareUpgradeReceivedEventHandler AsyncSoftwareUpgradeDoneEvent;

        /// <summary>
        /// Ocurre cuando se termina la ejecucion del comando Telnet en el MTX.
        /// </summary>
        public event SendTelnetCommandReceiveEventHandler TelnetCommandReplyReceivedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncSendTelnetCommand() ha terminado.
        /// </summary>
        public event SendTelnetCommandReceiveEventHandler AsyncTelnetCommandDoneEvent;

        /// <summary>
        /// Ocurre cuando se termina la ejecucion del cleam database command especifico
        /// </summary>
        public event CleanDatabasePositionCommandReceiveEventHandler CleanDatabasePositionCommandReplyReceivedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncSendCleanDatabasePositionCommand() ha terminado.
        /// </summary>
        public event CleanDatabasePositionCommandReceiveEventHandler AsyncCleanDatabasePositionCommandDoneEvent;

        /// <summary>
        /// Ocurre cuando se termina la ejecucion del cleam database command especifico
        /// </summary>
        public event CleanDatabaseAccessCommandReceiveEventHandler CleanDatabaseAccessCommandReplyReceivedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncSendCleanDatabaseAccessCommand() ha terminado.
        /// </summary>
        public event CleanDatabaseAccessCommandReceiveEventHandler AsyncCleanDatabaseAccessCommandDoneEvent;

        /// <summary>
        /// Ocurre cuando se termina la ejecucion del cleam database command especifico
        /// </summary>
        public event CleanDatabaseTrasmissionCommandReceiveEventHandler CleanDatabaseTransmissionCommandReplyReceivedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncSendCleanDatabaseTransmissionCommand() ha terminado.
        /// </summary>
        public event CleanDatabaseTrasmissionCommandReceiveEventHandler AsyncCleanDatabaseTransmissionCommandDoneEvent;

        /// <summary>
        /// Ocurre cuando se termina la ejecucion del cleam database command especifico
        /// </summary>
        public event CleanDatabaseReceptionCommandReceiveEventHandler CleanDatabaseReceptionCommandReplyReceivedEvent;

        /// <summary>
        /// Ocurre cuando la llamada a la funcion AsyncSendCleanDatabaseReceptionCommand() ha terminado.
        /// </summary>
        public event CleanDatabaseReceptionCommandReceiveEventHandler AsyncCleanDatabaseReceptionCommandDoneEvent;

        /// <summary>
        /// Ocurre al recibir la respuesta al comando de compactar archivos
        /// </summary>
        public event CompressRecordCommandReceivedEventHandler CompressRecordCommandReplyReceivedEvent;

        /// <summary>
        /// Ocurre cuando se termina la ejecucion del comando de compactar archivos
        /// </summary>
        public event CompressRecordCommandReceivedEventHandler AsyncCompressRecordCommandDoneEvent;

        #endregion

        #region Methods

        /// <summary>
        /// Copia los handlers de eventos de otra capa logica de comunicacion.
        /// Esta basado en la referencia del evento, asi que la capa origen puede limpiar sus referencias con ClearAllEventsHandlers
        /// y este AbstractCommLogic retendra sus referencias.
        /// </summary>
        /// <param name="commLogic">Capa origen.</param>
        /// <exception cref="ArgumentNullException">commLogic es null.</exception>
        public void CopyEventsHandlers(
            AbstractCommLogic commLogic)
        {
            if (commLogic == null)
                throw new ArgumentNullException("commLogic");

            // Each assignment copies the source's current delegate and replaces, rather than adds
            // to, this layer's handlers. Delegates are immutable, so clearing or changing the
            // source afterwards does not affect the copies.
            this.ExceptionEvent = commLogic.ExceptionEvent;
            this.StateChangedEvent = commLogic.StateChangedEvent;
            this.StateDescriptionChangedEvent = commLogic.StateDescriptionChangedEvent;
            this.MessageDeliveredEvent = commLogic.MessageDeliveredEvent;
            this.MessageNotDeliveredEvent = commLogic.MessageNotDeliveredEvent;
            this.MTXStatusReceivedEvent = commLogic.MTXStatusReceivedEvent;
            this.AsyncGetMTXStatusDoneEvent = commLogic.AsyncGetMTXStatusDoneEvent;
            this.GPSDataReceivedEvent = commLogic.GPSDataReceivedEvent;
            this.MessageSendStatusUpdatedEvent = commLogic.MessageSendStatusUpdatedEvent;
            this.MessageReceivedEvent = commLogic.MessageReceivedEvent;
            this.EGCMessageReceivedEvent = commLogic.EGCMessageReceivedEvent;
            this.ConnectionDroppedEvent = commLogic.ConnectionDroppedEvent;
            this.ConnectionDoneEvent = commLogic.ConnectionDoneEvent;
            this.DisconnectionDoneEvent = commLogic.DisconnectionDoneEvent;
            this.ConnectionProgressChangedEvent = commLogic.ConnectionProgressChangedEvent;
            this.AsyncConnectDoneEvent = commLogic.AsyncConnectDoneEvent;
            this.AsyncGetGPSDataDoneEvent = commLogic.AsyncGetGPSDataDoneEvent;
            this.AsyncSendMessageDoneEvent = commLogic.AsyncSendMessageDoneEvent;
            this.GlobalSoftwareVersionReceivedEvent = commLogic.GlobalSoftwareVersionReceivedEvent;
            this.AsyncGetGlobalSoftwareVersionDoneEvent = commLogic.AsyncGetGlobalSoftwareVersionDoneEvent;
            this.BatteryStatusReceivedEvent = commLogic.BatteryStatusReceivedEvent;
            this.AsyncBatteryStatusDoneEvent = commLogic.AsyncBatteryStatusDoneEvent;
            this.MiniCStatusReceivedEvent = commLogic.MiniCStatusReceivedEvent;
            this.AsyncMiniCStatusDoneEvent = commLogic.AsyncMiniCStatusDoneEvent;
            this.WarehouseModeReplyReceivedEvent = commLogic.WarehouseModeReplyReceivedEvent;
            this.AsyncWarehouseModeDoneEvent = commLogic.AsyncWarehouseModeDoneEvent;
            this.SoftSoftwareResetReplyReceivedEvent = commLogic.SoftSoftwareResetReplyReceivedEvent;
            this.AsyncSoftSoftwareResetDoneEvent = commLogic.AsyncSoftSoftwareResetDoneEvent;
            this.HardSoftwareResetReplyReceivedEvent = commLogic.HardSoftwareResetReplyReceivedEvent;
            this.AsyncHardSoftwareResetDoneEvent = commLogic.AsyncHardSoftwareResetDoneEvent;
            this.MiniCResetReplyReceivedEvent = commLogic.MiniCResetReplyReceivedEvent;
            this.AsyncMiniCResetDoneEvent = commLogic.AsyncMiniCResetDoneEvent;
            this.GPSResetReplyReceivedEvent = commLogic.GPSResetReplyReceivedEvent;
            this.AsyncGPSResetDoneEvent = commLogic.AsyncGPSResetDoneEvent;
            this.PositionMessageReplyReceivedEvent = commLogic.PositionMessageReplyReceivedEvent;
            this.AsyncPositionMessageDoneEvent = commLogic.AsyncPositionMessageDoneEvent;
            this.AsyncManualPositionMessageDoneEvent = commLogic.AsyncManualPositionMessageDoneEvent;
            this.FishnetModeReplyReceivedEvent = commLogic.FishnetModeReplyReceivedEvent;
            this.AsyncFishnetModeDoneEvent = commLogic.AsyncFishnetModeDoneEvent;
            this.DisableSOSStateReplyReceivedEvent = commLogic.DisableSOSStateReplyReceivedEvent;
            this.AsyncDisableSOSStateDoneEvent = commLogic.AsyncDisableSOSStateDoneEvent;
            this.SoftwareUpgradeReplyReceivedEvent = commLogic.SoftwareUpgradeReplyReceivedEvent;
            this.AsyncSoftwareUpgradeDoneEvent = commLogic.AsyncSoftwareUpgradeDoneEvent;
            this.TelnetCommandReplyReceivedEvent = commLogic.TelnetCommandReplyReceivedEvent;
            this.AsyncTelnetCommandDoneEvent = commLogic.AsyncTelnetCommandDoneEvent;
            this.CleanDatabasePositionCommandReplyReceivedEvent = commLogic.CleanDatabasePositionCommandReplyReceivedEvent;
            this.AsyncCleanDatabasePositionCommandDoneEvent = commLogic.AsyncCleanDatabasePositionCommandDoneEvent;
            this.CleanDatabaseAccessCommandReplyReceivedEvent = commLogic.CleanDatabaseAccessCommandReplyReceivedEvent;
            this.AsyncCleanDatabaseAccessCommandDoneEvent = commLogic.AsyncCleanDatabaseAccessCommandDoneEvent;
            this.CleanDatabaseTransmissionCommandReplyReceivedEvent = commLogic.CleanDatabaseTransmissionCommandReplyReceivedEvent;
            this.AsyncCleanDatabaseTransmissionCommandDoneEvent = commLogic.AsyncCleanDatabaseTransmissionCommandDoneEvent;
            this.CleanDatabaseReceptionCommandReplyReceivedEvent = commLogic.CleanDatabaseReceptionCommandReplyReceivedEvent;
            this.AsyncCleanDatabaseReceptionCommandDoneEvent = commLogic.AsyncCleanDatabaseReceptionCommandDoneEvent;
            this.CompressRecordCommandReplyReceivedEvent = commLogic.CompressRecordCommandReplyReceivedEvent;
            this.AsyncCompressRecordCommandDoneEvent = commLogic.AsyncCompressRecordCommandDoneEvent;
        }

        /// <summary>
        /// Limpia los handlers de eventos del AbstractCommLogic.
        /// </summary>
        public void ClearAllEventsHandlers()
        {
            // Assigning null drops every subscriber at once, including ones added by
            // CopyEventsHandlers.
            this.ExceptionEvent = null;
            this.StateChangedEvent = null;
            this.StateDescriptionChangedEvent = null;
            this.MessageDeliveredEvent = null;
            this.MessageNotDeliveredEvent = null;
            this.MTXStatusReceivedEvent = null;
            this.AsyncGetMTXStatusDoneEvent = null;
            this.GPSDataReceivedEvent = null;
            this.MessageSendStatusUpdatedEvent = null;
            this.MessageReceivedEvent = null;
            this.EGCMessageReceivedEvent = null;
            this.ConnectionDroppedEvent = null;
            this.ConnectionProgressChangedEvent = null;
            this.ConnectionDoneEvent = null;
            this.DisconnectionDoneEvent = null;
            this.AsyncConnectDoneEvent = null;
            this.AsyncGetGPSDataDoneEvent = null;
            this.AsyncSendMessageDoneEvent = null;
            this.GlobalSoftwareVersionReceivedEvent = null;
            this.AsyncGetGlobalSoftwareVersionDoneEvent = null;
            this.BatteryStatusReceivedEvent = null;
            this.AsyncBatteryStatusDoneEvent = null;
            this.MiniCStatusReceivedEvent = null;
            this.AsyncMiniCStatusDoneEvent = null;
            this.WarehouseModeReplyReceivedEvent = null;
            this.AsyncWarehouseModeDoneEvent = null;
            this.SoftSoftwareResetReplyReceivedEvent = null;
            this.AsyncSoftSoftwareResetDoneEvent = null;
            this.HardSoftwareResetReplyReceivedEvent = null;
            this.AsyncHardSoftwareResetDoneEvent = null;
            this.MiniCResetReplyReceivedEvent = null;
            this.AsyncMiniCResetDoneEvent = null;
            this.GPSResetReplyReceivedEvent = null;
            this.AsyncGPSResetDoneEvent = null;
            this.PositionMessageReplyReceivedEvent = null;
            this.AsyncPositionMessageDoneEvent = null;
            this.AsyncManualPositionMessageDoneEvent = null;
            this.FishnetModeReplyReceivedEvent = null;
            this.AsyncFishnetModeDoneEvent = null;
            this.DisableSOSStateReplyReceivedEvent = null;
            this.AsyncDisableSOSStateDoneEvent = null;
            this.SoftwareUpgradeReplyReceivedEvent = null;
            this.AsyncSoftwareUpgradeDoneEvent = null;
            this.TelnetCommandReplyReceivedEvent = null;
            this.AsyncTelnetCommandDoneEvent = null;
            this.CleanDatabasePositionCommandReplyReceivedEvent = null;
            this.AsyncCleanDatabasePositionCommandDoneEvent = null;
            this.CleanDatabaseAccessCommandReplyReceivedEvent = null;
            this.AsyncCleanDatabaseAccessCommandDoneEvent = null;
            this.CleanDatabaseTransmissionCommandReplyReceivedEvent = null;
            this.AsyncCleanDatabaseTransmissionCommandDoneEvent = null;
            this.CleanDatabaseReceptionCommandReplyReceivedEvent = null;
            this.AsyncCleanDatabaseReceptionCommandDoneEvent = null;
            this.CompressRecordCommandReplyReceivedEvent = null;
            this.AsyncCompressRecordCommandDoneEvent = null;
        }

        /// <summary>
        /// Convierte un estado a su estado en string.
        /// </summary>
        /// <param name="state">Un estado.</param>
        /// <returns></returns>
        public string StateToString(
            CommLogicState state)
        {
            switch (state)
            {
                case CommLogicState.CheckingNewMessages:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateCheckingNewMessages;
                case CommLogicState.Connected:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateConnected;
                case CommLogicState.Connecting:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateConnecting;
                case CommLogicState.Disconnected:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateDisconnected;
                case CommLogicState.Disconnecting:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateDisconnecting;
                case CommLogicState.GettingGPSData:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateGettingGPSData;
                case CommLogicState.GettingMessageDeliveryStatus:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateGettingMessageDeliveryStatus;
                case CommLogicState.GettingMessagesDeliveryStatus:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateGettingMessagesDeliveryStatus;
                case CommLogicState.GettingMTMID:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateGettingMTMID;
                case CommLogicState.GettingNewMessage:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateGettingNewMessage;
                case CommLogicState.GettingMTMStatus:
                    return GALBEVIK.Communication.Logic.Properties.Resources.BBGettingMTMStatus;
                case CommLogicState.GettingBatteryStatus:
                    return GALBEVIK.Communication.Logic.Properties.Resources.BBGettingBatteryStatus;
                case CommLogicState.GettingMiniCStatus:
                    return GALBEVIK.Communication.Logic.Properties.Resources.BBGettingMiniCStatus;
                case CommLogicState.SendingMessage:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateSendingMessage;
                case CommLogicState.DeletingInboxMessage:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateDeletingMessage;
                case CommLogicState.GettingGlobalSoftwareVersion:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateGettingGlobalSoftwareVersion;
                case CommLogicState.SendingWarehouseMode:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateSendingWarehouseMode;
                case CommLogicState.SendingSoftSoftwareReset:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateSendingSoftSoftwareReset;
                case CommLogicState.SendingHardSoftwareReset:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateSendingHardSoftwareReset;
                case CommLogicState.SendingMiniCReset:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateSendingMiniCReset;
                case CommLogicState.SendingGPSReset:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateSendingGPSReset;
                case CommLogicState.GettingPositionMessage:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateGettingPositionMessage;
                case CommLogicState.SendingFishnetMode:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateSendingFishnetMode;
                case CommLogicState.SendingDisableSOSState:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateSendingDisableSOSStateMode;
                case CommLogicState.SendingSoftwareUpgrade:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateSendingMTXUpgradeCommand;
                case CommLogicState.SendingTelnetCommand:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateSendingTelnetCommand;
                // The four database clean states share a single display text, so StateAsString
                // cannot tell them apart.
                case CommLogicState.SendingCleanDatabasePosition:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateSendingCleanDatabaseCommand;
                case CommLogicState.SendingCleanDatabaseReception:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateSendingCleanDatabaseCommand;
                case CommLogicState.SendingCleanDatabaseTransmission:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateSendingCleanDatabaseCommand;
                case CommLogicState.SendingCleanDatabaseAccess:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateSendingCleanDatabaseCommand;
                case CommLogicState.CompactingRecords:
                    return GALBEVIK.Communication.Logic.Properties.Resources.StateSendingCompactRecordsCommand;
                // Any state without a case, including CancelingPostMessage and
                // GettingManualPositionMessage, produces an empty string.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Conecta todos los canales de comunicacion con los parametros de conexion actuales.
        /// </summary>
        /// <exception cref="CommLogicException">La conexion fallo.</exception>
        public virtual void Connect()
        {
            Connect(null);
        }

        /// <summary>
        /// Solicita la cancelacion de la conexion en curso.
        /// </summary>
        public virtual void CancelConnectAsync()
        {
            // _connParamsLock guards which object _connParams refers to. The lock on the object
            // itself, taken after releasing _connParamsLock, matches the lock(connParams) blocks
            // in Connect, which read the flag under that same monitor.
            ConnectionParams currentParams;
            lock (_connParamsLock)
                currentParams = this._connParams;

            // _connParams starts as a new instance and is only replaced with non-null
            // parameters in Connect, so this test protects against an override or subclass
            // setting it to null.
            if (currentParams != null)
            {
                lock (currentParams)
                    currentParams.CancelConnection = true;
            }
        }

        /// <summary>
        /// Conecta todos los canales de comunicacion.
        /// </summary>
        /// <param name="connParams">Parametros de conexion.</param>
        /// <exception cref="CommLogicException">La conexion fallo.</exception>
        public virtual void Connect(
            ConnectionParams connParams = null)
        {
            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                // Determina si los canales de comunicación están conectados.
                if (ChannelsConnected)
                {
                    // When the channels are already connected, the call only reports 100 percent
                    // progress on the caller's parameters. It changes no state and raises no
                    // event, and a null connParams is skipped.
                    if (connParams != null)
                    {
                        lock (connParams)
                            connParams.ProgressPercentage = 100;
                    }
                    return;
                }

                // The closing flag is cleared before connecting. Otherwise, after a Close,
                // CheckIfIsConnected would keep rejecting every operation even though the channels
                // are connected again.
                lock (closingLock)
                    _closing = false;

                // The state from before the call is kept so that failure and cancellation can
                // restore it, rather than leaving the layer in Connecting.
                CommLogicState oldState = this.State;

                try
                {
                    this.State = CommLogicState.Connecting;
                    this.StateDescription = string.Format(GALBEVIK.Communication.Logic.Properties.Resources.BBInitComm,
                        CommName);

                    lock (_connParamsLock)
                    {
                        // With no parameters given, the stored _connParams is reused and its
                        // cancel flag is reset. With parameters given, they replace the stored
                        // ones, so later calls to CancelConnectAsync and Disconnect act on the
                        // caller's object.
                        if (connParams == null)
                        {
                            connParams = _connParams;
                            connParams.CancelConnection = false;
                        }
                        else
                        {
                            this._connParams = connParams;
                            // The cancel flag is reset on every connect attempt. A cancel left
                            // over from an earlier attempt would otherwise abort this one at the
                            // check after DoConnect.
                            this._connParams.CancelConnection = false;
                        }
                    }

                    this.DoConnect(connParams);

                    // Compruebo que tras la conexión no me han cancelado la conexion.
                    lock (connParams)
                    {
                        // Cancellation is only checked once DoConnect has returned. A cancel
                        // requested during DoConnect therefore takes effect here, by rolling back
                        // through Disconnect, unless DoConnect checks CancelConnection itself.
                        if (connParams.CancelConnection)
                        {
                            OnConnectionProgressChangedEvent(this,
                                new ProgressChangedEventArgs(0, null));
                            connParams.ProgressPercentage = 0;
                            // Disconnect takes asyncOperationLock again on the same thread.
                            // Monitor locks are re-entrant, so this does not deadlock. Any failure
                            // while tearing down is swallowed so that the cancellation path always
                            // restores the old state and returns normally.
                            try { Disconnect(); }
                            catch { /* Ignora las excepciones de la desconexion */ }
                            this.State = oldState;
                            this.StateDescription = "";
                            return;
                        }
                    }

                    this.State = CommLogicState.Connected;
                    this.StateDescription = string.Format(GALBEVIK.Communication.Logic.Properties.Resources.BBInitCommOk,
                        CommName);
                    OnConnectionDoneEvent(this, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    // Progress is reset to 0 and announced before the rollback Disconnect, so
                    // listeners see the failed attempt end before the Disconnecting and
                    // Disconnected state changes.
                    lock (connParams)
                    {
                        connParams.ProgressPercentage = 0;
                        OnConnectionProgressChangedEvent(
                            this,
                            new ProgressChangedEventArgs(0, null));
                    }
                    try { Disconnect(); }
                    catch { /* Ignora las excepciones de la desconexion */}

                    this.State = oldState;
                    this.StateDescription = "";

                    // The channel exception's reason is cast straight into the logic layer's
                    // reason enum. This assumes both enums use the same numeric values, and any
                    // other exception is reported as Unknown.
                    CommunicationLogicExceptionReasonEnum exceptionReason = CommunicationLogicExceptionReasonEnum.Unknown;
                    if (ex is CommChannelException)
                        exceptionReason = (CommunicationLogicExceptionReasonEnum)((CommChannelException)ex).exceptionReasonEnum;
                    // ThrowCommLogicException always throws, so a failed Connect ends here with a
                    // CommLogicException wrapping the original error.
                    this.ThrowCommLogicException(
                        string.Format(
                            GALBEVIK.Communication.Logic.Properties.Resources.BBErroInitCommLogic,
                            CommName),
                        ex,
                        exceptionReason);
                }
            }
        }

        /// <summary>
        /// Desconecta todos los canales de comunicacion.
        /// </summary>
        /// <exception cref="CommLogicException">La desconexion fallo.</exception>
        public virtual void Disconnect()
        {
            // The cancel flag is raised before taking asyncOperationLock. A Connect running on
            // another thread holds that lock for the whole of DoConnect, so setting the flag first
            // is what lets that Connect see the request when DoConnect returns, instead of this
            // call simply waiting for the lock.
            if (this.State == CommLogicState.Connecting)
            {
                lock (_connParamsLock)
                    _connParams.CancelConnection = true;
            }

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.Disconnecting;
                    this.StateDescription = string.Format(GALBEVIK.Communication.Logic.Properties.Resources.BBEndComm,
                        CommName);

                    DoDisconnect();

                    this.State = CommLogicState.Disconnected;
                    this.StateDescription = string.Format(GALBEVIK.Communication.Logic.Properties.Resources.BBEndCommOk,
                        CommName);
                    OnDisconnectionDoneEvent(this, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;                                            
                    this.StateDescription = "";

                    CommunicationLogicExceptionReasonEnum exceptionReason = CommunicationLogicExceptionReasonEnum.Unknown;
                    if (ex is CommChannelException)
                        exceptionReason = (CommunicationLogicExceptionReasonEnum)((CommChannelException)ex).exceptionReasonEnum;
                    this.ThrowCommLogicException(
                        string.Format(
                            GALBEVIK.Communication.Logic.Properties.Resources.BBEndCommError,
                            CommName),
                        ex,
                        exceptionReason);
                }
            }
        }

        /// <summary>
        /// Cierra la capa de comunicacion.
        /// </summary>
        /// <exception cref="CommLogicException">Ha ocurrido un error durante el cierre de la misma.</exception>
        public virtual void Close()
        {
            // _closing is set before waiting on asyncOperationLock. Operations already queued on
            // that lock then fail in CheckIfIsConnected, rather than running against a layer that
            // is about to disconnect.
            lock (closingLock)
                _closing = true;

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                // Close holds asyncOperationLock while Disconnect takes it again. This relies on
                // the lock being re-entrant on the same thread.
                Disconnect();
            }
        }

        /// <summary>
        /// Obtiene el estado del MTM.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException">La capa logica esta desconectada.</exception>
        /// <exception cref="CommLogicException">Ha ocurrido un error al pedir el estado del MTM.</exception>
        public virtual MTXStatus GetBlueboxStatus()
        {
            // The capability check runs before the lock and outside the try. NotSupportedException
            // therefore reaches the caller unwrapped and leaves the state untouched.
            if (!CommCapabilities.ReceiveMTMStatus)
                throw new NotSupportedException("GetMTMStatus no supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                // The check runs inside the lock but outside the try. The disconnected exception
                // propagates as is, not wrapped in CommLogicException, and the state is not
                // changed.
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.GettingMTMStatus;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBGettingMTMStatus;

                    MTXStatus status = DoGetMTMStatus();

                    // On success the state always returns to Connected, whatever it was before.
                    // The old state is only restored on failure.
                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBGettingMTMStatusOk;
                    
                    return status;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(GALBEVIK.Communication.Logic.Properties.Resources.
                        BBGettingMTMStatusError, ex, CommunicationLogicExceptionReasonEnum.ErrorGettingBlueboxState);
                    // This line is never reached, because the throw above always fires.
                    return null;
                }
            }
        }

        /// <summary>
        /// Obtiene los datos de GPS.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="CommLogicException">Ha ocurrido un error al obtener los datos del GPS</exception>
        /// <exception cref="InvalidOperationException">La capa de comunicacion esta desconectada</exception>
        public virtual GPSData GetGPSData()
        {
            if (!CommCapabilities.ReceiveGPSData)
                throw new NotSupportedException("GetGPSData no supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();
                
                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.GettingGPSData;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBGettingGPSData;
                    
                    GPSData gpsData = DoGetGPSData();

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBGettingGPSDataOk;

                    return gpsData;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(GALBEVIK.Communication.Logic.Properties.Resources.
                        BBGettingGPSDataError, ex, CommunicationLogicExceptionReasonEnum.ErrorGettingGPSData);
                    return null;
                }
            }
        }

        /// <summary>
        ///  Envia un mensaje a un teminal movil.
        /// </summary>
        /// <param name="message">Mensaje a enviar.</param>
        /// <param name="address">Identificador del destinatario.</param>
        /// <returns>ID del mensaje enviado.</returns>
        /// <exception cref="ArgumentNullException">El mensaje es null.</exception>        
        /// <exception cref="InvalidOperationException">La capa de comunicacion no esta conectada.</exception>
        /// <exception cref="CommLogicException">Ha ocurrido un error al enviar el mensaje</exception>
        public virtual long SendMessage(
            byte[] message,
            string address = null)
        {
            if (!CommCapabilities.SendReceiveMessages)
                throw new NotSupportedException("SendMessage no supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();
                CommLogicState oldState = this.State;
                try
                {
                    // An empty array is rejected the same way as null. The ArgumentNullException
                    // is caught below and rethrown wrapped as a CommLogicException with reason
                    // ErrorSendingMessage.
                    if (message == null || message.Length == 0)
                        throw new ArgumentNullException("message");
                    
                    // The state is changed only after validation, so a rejected message restores
                    // an unchanged state.
                    this.State = CommLogicState.SendingMessage;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBSendingMsg;

                    long messageID = DoSendMessage(message, address);

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBMsgSended;

                    return messageID;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(GALBEVIK.Communication.Logic.Properties.Resources.
                        BBSendingMsgError, ex, CommunicationLogicExceptionReasonEnum.ErrorSendingMessage);
                    // This line is never reached. INVALID_MESSAGE_ID only satisfies the return
                    // requirement.
                    return INVALID_MESSAGE_ID;
                }
            }
        }

        /// <summary>
        /// Obtiene el estado de envio de un mensaje.
        /// </summary>
        /// <param name="messageID">Mensajes</param>
        /// <returns>Estado.</returns>
        public virtual MessageDeliveryStatus GetMessageDeliveryStatus(long messageID)
        {
            if (!CommCapabilities.GetMessageDeliveryStatus)
                throw new NotSupportedException("GetMessageDeliveryStatus no supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.GettingMessageDeliveryStatus;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBGettingMsgDeliveryStatus;

                    MessageDeliveryStatus status = DoGetMessageDeliveryStatus(messageID);
                   
                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBGetMsgDeliveryStatusOk;
                    return status;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(GALBEVIK.Communication.Logic.Properties.Resources.
                        BBGetMsgDeliveryStatusError, ex, CommunicationLogicExceptionReasonEnum.ErrorGettingMessagesDeliveryStatus);
                    // This line is never reached, since the exception has already been thrown.
                    return MessageDeliveryStatus.Unknowm;
                }
            }
        }

        /// <summary>
        /// Actualiza el estado de todos los mensajes enviados desde la etapa anterior y lanza los eventos correspondientes.
        /// </summary>
        protected virtual void UpdateSentMessagesState()
        {
            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {                    
                    this.State = CommLogicState.GettingMessagesDeliveryStatus;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBGettingMsgsDeliveryStatus;

                    DoUpdateSentMessagesState();

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBGettingMsgsDeliveryStatusDone;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(GALBEVIK.Communication.Logic.Properties.Resources.
                        BBGettingMsgsDeliveryStatusError, ex, CommunicationLogicExceptionReasonEnum.ErrorGettingMessageDeliveryStatus);
                }
            }
        }

        /// <summary>
        /// Comprueba si hay nuevos mensajes, si hay y de forma asincrona los obtiene y lanza los eventos correspondientes por cada uno.
        /// </summary>
        /// <exception cref="CommLogicException">Ha ocurrido un error.</exception>
        /// <exception cref="InvalidOperationException">La capa de comunicacion esta desconectada.</exception>
        protected virtual void CheckForNewMessages()
        {
            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.CheckingNewMessages;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBCheckingNewMessages;
                    
                    DoCheckForNewMessages();                                        

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBCheckingNewMessagesDone;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(GALBEVIK.Communication.Logic.Properties.Resources.
                        BBCheckingNewMessagesError, ex, CommunicationLogicExceptionReasonEnum.ErrorCheckingNewMessages);
                }
            }
        }

        /// <summary>
        /// Obtiene el ID del MTM.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="CommLogicException">Ha ocurrido un error desconocido.</exception>
        /// <exception cref="InvalidOperationException">La capa de comunicacion esta desconectada.</exception>
        public virtual int GetMTMID()
        {
            if (!CommCapabilities.GetMTMID)
                throw new NotSupportedException("GetMTMID not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();
                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.GettingMTMID;
                    this.StateDescription = string.Format(GALBEVIK.Communication.Logic.Properties.Resources.BBGettingMTMID, CommName);

                    int mtmID = DoGetMTMID();
                   
                    this.State = CommLogicState.Connected;
                    // The format receives the ID first and CommName second, so the resource text
                    // must use {0} for the ID and {1} for the name.
                    this.StateDescription = string.Format(GALBEVIK.Communication.Logic.Properties.Resources.BBGettingMTMIDDone, mtmID, CommName);
                    return mtmID;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(string.Format(GALBEVIK.Communication.Logic.Properties.Resources.
                        BBGettingMTMIDError, CommName), ex, CommunicationLogicExceptionReasonEnum.ErrorRequestingGatewayID);
                    // This line is never reached. The invalid ID is only there to complete the
                    // method.
                    return INVALID_MTM_ID;
                }
            }
        }

        /// <summary>
        /// Cancela un mensajes enviado.
        /// El mensaje se cancela si aún no se ha enviado o no se ha recibido confirmación de entrega.
        /// Si el mensaje fue enviado el estado pasara a ser Unknown.
        /// </summary>
        /// <param name="messageID">ID del mensaje.</param>
        /// <returns>True si el mensaje fue cancelado; false si no se pudo cancelar.</returns>
        public virtual bool CancelPostMessage(long messageID)
        {
            if (!CommCapabilities.CancelPostMessage)
                throw new NotSupportedException("CancelPostMessage not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.CancelingPostMessage;
                    this.StateDescription = string.Format(
                        GALBEVIK.Communication.Logic.Properties.Resources.BBCancelingMessage, messageID);

                    bool result = DoCancelPostMessage(messageID);
                  
                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBMessageCanceled;
                    return result;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException((GALBEVIK.Communication.Logic.Properties.Resources.
                        BBErrorCancelingMessage), ex, CommunicationLogicExceptionReasonEnum.ErrorCancelingMessage);
                    return false;
                }
            }
        }

        /// <summary>
        /// Borra un mensaje de la bandeja de entrada del MTM.
        /// </summary>
        /// <param name="messageID">ID del mensaje.</param>
        /// <returns>True si el mensaje fue borrado; False si no pudo ser borrado.</returns>
        public virtual bool DeleteInboxMessage(long messageID)
        {
            if (!CommCapabilities.DeleteInboxMessage)
                throw new NotSupportedException("DeleteInboxMessage not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.DeletingInboxMessage;
                    this.StateDescription = string.Format(
                        GALBEVIK.Communication.Logic.Properties.Resources.BBDeletingMessage, messageID);

                    bool result = DoDeleteInboxMessage(messageID);
                   
                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBDeletingMessageDone;
                    return result;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException((GALBEVIK.Communication.Logic.Properties.Resources.
                        BBErrorDeletingMessage), ex, CommunicationLogicExceptionReasonEnum.ErrorDeletingMessage);
                    return false;
                }
            }
        }

        /// <summary>
        /// Obtiene la version de software global.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="CommLogicException"></exception>
        public virtual GlobalSoftwareVersion GetGlobalSoftwareVersion()
        {
            if (!CommCapabilities.ReceiveGlobalSoftwareVersion)
                throw new NotSupportedException("GetGlobalSoftwareVersion not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.GettingGlobalSoftwareVersion;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBGettingGlobalSoftwareVersion;

                    GlobalSoftwareVersion globalSoftwareVersion = DoGetGlobalSoftwareVersion();                    

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBGettingGlobalSoftwareVersionOk;

                    return globalSoftwareVersion;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(GALBEVIK.Communication.Logic.Properties.Resources.
                        BBGettingGlobalSoftwareVersionError, ex, CommunicationLogicExceptionReasonEnum.ErrorGettingGlobalSoftwareVersion);
                    return null;
                }
            }        
        }

        /// <summary>
        /// Obtiene el estado de la bateria.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="CommLogicException"></exception>
        public virtual BatteryData GetBatteryStatus()
        {
            if (!CommCapabilities.ReceiveBatteryStatus)
                throw new NotSupportedException("GetBatteryData not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.GettingBatteryStatus;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBGettingBatteryStatus;
                    
                    BatteryData batteryStatus = DoGetBatteryStatus();

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBGettingBatteryStatusOK;

                    return batteryStatus;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(GALBEVIK.Communication.Logic.Properties.Resources.
                        BBGetBatteryStatusError, ex, CommunicationLogicExceptionReasonEnum.ErrorGettingBatteryStatus);
                    return null;
                }
            }       
        }

        /// <summary>
        /// Obtiene el estado de la animacion del MiniC.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="CommLogicException"></exception>
        public virtual MiniCData GetMiniCStatus()
        {
            if (!CommCapabilities.ReceiveMiniCStatus)
                throw new NotSupportedException("GetMiniCData not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.GettingMiniCStatus;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBGettingMiniCStatus;
                    
                    MiniCData miniCStatus = DoGetMiniCStatus(); 

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBGettingMiniCStatusOK;

                    return miniCStatus;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(GALBEVIK.Communication.Logic.Properties.Resources.
                        BBGetMiniCStatusError, ex, CommunicationLogicExceptionReasonEnum.ErrorGettingMiniCStatus);
                    return null;
                }
            }
        }

        /// <summary>
        /// Envia el comando de modo almacen.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="CommLogicException"></exception>
        public virtual string SendWarehouseMode()
        {
            if (!CommCapabilities.SendWarehouseMode)
                throw new NotSupportedException("SendWarehouseMode not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.SendingWarehouseMode;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.StateSendingWarehouseMode;

                    string reply = DoSetWarehouseMode();

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBSendingWarehouseModeOK;

                    return reply;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(GALBEVIK.Communication.Logic.Properties.Resources.
                        BBSendingWarehouseModeError, ex, CommunicationLogicExceptionReasonEnum.ErrorSendingWareHouseCommand);
                    return null;
                }
            }
        }

        /// <summary>
        /// Enviar el comando de soft sofware reset.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="CommLogicException"></exception>
        public virtual string SendSoftSoftwareReset()
        {
            if (!CommCapabilities.SendSoftSoftwareReset)
                throw new NotSupportedException("SendSoftSoftwareReset not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.SendingSoftSoftwareReset;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.StateSendingSoftSoftwareReset;

                    string reply = DoSendSoftSoftwareReset();

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBSendingSoftSoftwareResetOK;

                    return reply;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(GALBEVIK.Communication.Logic.Properties.Resources.
                        BBSendingSoftSoftwareResetError, ex, CommunicationLogicExceptionReasonEnum.ErrorSendingSoftSoftwareResetCommand);
                    return null;
                }
            }
        }

        /// <summary>
        /// Enviar el comando de hard sofware reset.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="CommLogicException"></exception>
        public virtual string SendHardSoftwareReset()
        {
            if (!CommCapabilities.SendHardSoftwareReset)
                throw new NotSupportedException("SendHardSoftwareReset not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.SendingHardSoftwareReset;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.StateSendingHardSoftwareReset;

                    string reply = DoSendHardSoftwareReset();

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBSendingHardSoftwareResetOK;

                    return reply;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(GALBEVIK.Communication.Logic.Properties.Resources.
                        BBSendingHardSoftwareResetError, ex, CommunicationLogicExceptionReasonEnum.ErrorSendingHardSoftwareResetCommand);
                    return null;
                }
            }
        }

        /// <summary>
        /// Enviar el comando de reset del MiniC.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="CommLogicException"></exception>
        public virtual string SendMiniCReset()
        {
            if (!CommCapabilities.SendMiniCReset)
                throw new NotSupportedException("SendMiniCReset not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.SendingMiniCReset;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.StateSendingMiniCReset;

                    string reply = DoSendMiniCReset();

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBSendingMiniCResetOK;

                    return reply;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(GALBEVIK.Communication.Logic.Properties.Resources.
                        BBSendingMiniResetError, ex, CommunicationLogicExceptionReasonEnum.ErrorSendingMiniCResetCommand);
                    return null;
                }
            }
        }

        /// <summary>
        /// Enviar el comando de reset del GPS.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="CommLogicException"></exception>
        public virtual string SendGPSReset()
        {
            if (!CommCapabilities.SendGPSReset)
                throw new NotSupportedException("SendGPSReset not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.SendingGPSReset;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.StateSendingGPSReset;

                    string reply = DoSendGPSReset();

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBSendingGPSResetOK;

                    return reply;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(GALBEVIK.Communication.Logic.Properties.Resources.
                        BBSendingGPSError, ex, CommunicationLogicExceptionReasonEnum.ErrorSendingGPSResetCommand);
                    return null;
                }
            }
        }

        /// <summary>
        /// Envia el comando position al MTX
        /// </summary>
        /// <returns></returns>
        /// <exception cref="CommLogicException"></exception>
        public virtual string GetPositionMessage()
        {
            if (!CommCapabilities.ReceivePositionMessage)
                throw new NotSupportedException("GetPositionMessage not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.GettingPositionMessage;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.StateGettingPositionMessage;

                    string reply = DoGetPositionMessage(); 

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBGettingPositionMessageOK;

                    return reply;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(
                        GALBEVIK.Communication.Logic.Properties.Resources.BBGettingPositionMessageError,
                        ex, CommunicationLogicExceptionReasonEnum.ErrorGettingPositionMessage);
                    return null;
                }
            }
        }

        /// <summary>
        /// Envia el comando manual position al MTX
        /// </summary>
        /// <returns></returns>
        /// <exception cref="CommLogicException"></exception>
        public virtual string GetManualPositionMessage()
        {
            if (!CommCapabilities.ReceiveManualPositionMessage)
                throw new NotSupportedException("GetManualPositionMessage not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.GettingManualPositionMessage;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.StateGettingManualPositionMessage;

                    string reply = DoGetManualPositionMessage();                    
                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBGettingManualPositionMessageOK;

                    return reply;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(
                        GALBEVIK.Communication.Logic.Properties.Resources.BBGettingManualPositionMessageError,
                        ex, CommunicationLogicExceptionReasonEnum.ErrorGettingManualPositionMessage);
                    return null;
                }
            }
        }

        /// <summary>
        /// Envia el comando de modo del fishnet.
        /// </summary>
        /// <param name="fishnetMode"></param>
        /// <returns></returns>
        /// <exception cref="CommLogicException"></exception>
        public virtual string SendFishnetMode(FishnetModeID fishnetMode)
        {
            if (!CommCapabilities.SendFishnetMode)
                throw new NotSupportedException("SendFishnetMode not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.SendingFishnetMode;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.StateSendingFishnetMode;

                    string reply = DoSetFishnetMode(fishnetMode);
                    
                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.
                        BBSendingFishnetModeOK;

                    return reply;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(
                        GALBEVIK.Communication.Logic.Properties.Resources.
                        BBSendingFishnetModeError, ex, CommunicationLogicExceptionReasonEnum.ErrorSettingFishnetModeCommand);
                    return null;
                }
            }
        }

        /// <summary>
        /// This sends the command that disables the SOS state. It follows the same pattern as the
        /// other commands: capability check, connection check under the lock, and state rollback on
        /// failure.
        /// </summary>
        public virtual string DisableSOSState()
        {
            if (!CommCapabilities.SendDisableSOSState)
                throw new NotSupportedException("Disable SOS State not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.SendingDisableSOSState;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.StateSendingSOSStateDisable;

                    string reply = DoDisableSOSState();      

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBSendingSOSStateDisableOK;

                    return reply;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(
                        GALBEVIK.Communication.Logic.Properties.Resources.BBSendingSOSStateDisableError,
                        ex, CommunicationLogicExceptionReasonEnum.ErrorSendingCommandToDisableSOSState);
                    return null;
                }
            }
        }
        
        /// <summary>
        /// This performs the software upgrade with the two given files. It has no return value, and
        /// on success it leaves the state at Connected.
        /// </summary>
        public virtual void SoftwareUpgrade(string upgradeFileName, string upgradeManagerFileName)
        {
            if (!CommCapabilities.SendSoftwareUpgrade)
                throw new NotSupportedException("Send Software Upgrade not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.SendingSoftwareUpgrade;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.StateSendingMTXUpgradeCommand;

                    DoSoftwareUpgrade(upgradeFileName, upgradeManagerFileName);

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBStateSendingMTXUpgradeCommandOK;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(
                        GALBEVIK.Communication.Logic.Properties.Resources.BBStateSendingMTXUpgradeCommandError,
                        ex, CommunicationLogicExceptionReasonEnum.ErrorSendingUpgradeCommandToMTX);
                }
            }
        }

        /// <summary>
        /// This sends a Telnet command and returns its reply. The command text is passed to
        /// DoSendTelnetCommand unchecked.
        /// </summary>
        public virtual string TelnetCommand(
            string telnetCommand)
        {
            if (!CommCapabilities.SendTelnetCommand)
                throw new NotSupportedException("Send Telnet Command not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.SendingTelnetCommand;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.StateSendingTelnetCommand;

                    string reply = DoSendTelnetCommand(telnetCommand);

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBStateSendingTelnetCommandOK;

                    return reply;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(
                        GALBEVIK.Communication.Logic.Properties.Resources.BBStateSendingTelnetCommandError,
                        ex, CommunicationLogicExceptionReasonEnum.ErrorSendingTelnetCommand);
                    return null;
                }
            }
        }

        /// <summary>
        /// This sends the position database clean command and returns the reply text.
        /// </summary>
        public virtual string CleanDatabasePosition()
        {
            if (!CommCapabilities.SendCleanDatabasePosition)
                throw new NotSupportedException("Send Database Clean Position Command not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.SendingCleanDatabasePosition;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.StateSendingCleanDatabaseCommand;

                    string reply = DoCleanDatabasePosition();

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBStateSendingCleanDatabaseCommandOK;

                    return reply;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(
                        GALBEVIK.Communication.Logic.Properties.Resources.BBStateSendingCleanDatabaseCommandError,
                        ex, CommunicationLogicExceptionReasonEnum.ErrorSendingCommandDataBaseClean);
                    return null;
                }
            }
        }

        /// <summary>
        /// This sends the access database clean command and returns the reply text.
        /// </summary>
        public virtual string CleanDatabaseAccess()
        {
            if (!CommCapabilities.SendCleanDatabaseAccess)
                throw new NotSupportedException("Send Database Clean Access Command not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.SendingCleanDatabaseAccess;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.StateSendingCleanDatabaseCommand;

                    string reply = DoCleanDatabaseAccess();

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBStateSendingCleanDatabaseCommandOK;

                    return reply;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(
                        GALBEVIK.Communication.Logic.Properties.Resources.BBStateSendingCleanDatabaseCommandError,
                        ex, CommunicationLogicExceptionReasonEnum.ErrorSendingCommandDataBaseClean);
                    return null;
                }
            }
        }

        /// <summary>
        /// This sends the transmission database clean command and returns the reply text.
        /// </summary>
        public virtual string CleanDatabaseTransmission()
        {
            if (!CommCapabilities.SendCleanDatabaseTransmission)
                throw new NotSupportedException("Send Database Clean Transmission Command not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.SendingCleanDatabaseTransmission;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.StateSendingCleanDatabaseCommand;

                    string reply = DoCleanDatabaseTransmission();

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBStateSendingCleanDatabaseCommandOK;

                    return reply;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(
                        GALBEVIK.Communication.Logic.Properties.Resources.BBStateSendingCleanDatabaseCommandError,
                        ex, CommunicationLogicExceptionReasonEnum.ErrorSendingCommandDataBaseClean);
                    return null;
                }
            }
        }

        /// <summary>
        /// This sends the reception database clean command and returns the reply text.
        /// </summary>
        public virtual string CleanDatabaseReception()
        {
            if (!CommCapabilities.SendCleanDatabaseReception)
                throw new NotSupportedException("Send Database Clean Reception Command not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                // Here the old state is read before the connection check, unlike the other
                // commands. The result is the same, because the check throws before anything is
                // changed.
                CommLogicState oldState = this.State;

                CheckIfIsConnected();

                try
                {
                    this.State = CommLogicState.SendingCleanDatabaseReception;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.StateSendingCleanDatabaseCommand;

                    string reply = DoCleanDatabaseReception();

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBStateSendingCleanDatabaseCommandOK;

                    return reply;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(
                        GALBEVIK.Communication.Logic.Properties.Resources.BBStateSendingCleanDatabaseCommandError,
                        ex, CommunicationLogicExceptionReasonEnum.ErrorSendingCommandDataBaseClean);
                    return null;
                }
            }
        }

        /// <summary>
        /// This sends the compact records command for the given record type and returns that same
        /// type.
        /// </summary>
        public virtual RecordType CompactRecords(
            RecordType recordType)
        {
            if (!CommCapabilities.CompactRecords)
                throw new NotSupportedException("Compact Records Command not supported in this Communication Logic Module.");

            // Checking if the object is being used in other operation.
            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = this.State;
                try
                {
                    this.State = CommLogicState.CompactingRecords;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.StateSendingCompressFileCommand;

                    // The value returned by DoCompressRecords is not used. The method returns the
                    // record type it was given, on both success and failure.
                    DoCompressRecords(recordType);

                    this.State = CommLogicState.Connected;
                    this.StateDescription = GALBEVIK.Communication.Logic.Properties.Resources.BBStateSendingCompressFileCommandOK;
                    return recordType;
                }
                catch (Exception ex)
                {
                    // El estado no cambia con error.
                    this.State = oldState;
                    this.StateDescription = "";
                    this.ThrowCommLogicException(
                        GALBEVIK.Communication.Logic.Properties.Resources.BBStateSendingCompressFileCommandError,
                        ex, CommunicationLogicExceptionReasonEnum.ErrorSendingCommandToCompressFiles);
                    // This line is never reached, since the exception above is always thrown.
                    return recordType;
                }
            }
        }

        /// <summary>
        /// Conecta todos los canales de comunicacion de forma asincrona.
        /// Al terminar se lanza el evento AsyncConnectDoneEvent.
        /// </summary>
        /// <param name="connParams">Parametros de conexion.</param>
        public void AsyncConnect(
            ConnectionParams connParams = null)
        {
            ConnectChannelsDelegate del = Connect;
            AsyncCallback callback = this.ConnectDone;
            // The delegate runs Connect on a thread-pool thread. The delegate is passed as the
            // async state so ConnectDone can recover it and call EndInvoke. Any exception from
            // Connect surfaces only there, never to the caller of AsyncConnect.
            del.BeginInvoke(connParams, callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de ConnectChannels ha terminado corrrectamente.
        /// </summary>
        /// <param name="res">Resultado de la operación.</param>
        private void ConnectDone(
            IAsyncResult res)
        {
            try
            {
                ConnectChannelsDelegate del = (ConnectChannelsDelegate)res.AsyncState;
                // EndInvoke rethrows whatever Connect threw on the worker thread, which sends
                // failures into the catch blocks below.
                del.EndInvoke(res);
                // Success is reported with a null exception and reason Unknown. Listeners must
                // tell success from failure by the null exception, not by the reason.
                OnAsyncConnectDoneEvent(this, new AsyncResultEventArgs(null, null, CommunicationLogicExceptionReasonEnum.Unknown));
            }
            catch (CommLogicException ex)
            {
                // A failed asynchronous connect raises two events: the completion event carrying
                // the exception, and then ExceptionEvent. Handlers subscribed to both will see the
                // failure twice.
                OnAsyncConnectDoneEvent(this, new AsyncResultEventArgs(null, ex, ex.exceptionReasonEnum));
                OnExceptionEvent(this, CommLogicState.Connecting, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnAsyncConnectDoneEvent(this, new AsyncResultEventArgs(null, ex, CommunicationLogicExceptionReasonEnum.Unknown));
                OnExceptionEvent(this, CommLogicState.Connecting, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// Realiza la llamada al metodo GetBlueboxStatus() de forma asincrona.
        /// </summary>
        public void AsyncGetMTXStatus()
        {
            // GetBlueboxStatus runs on a pool thread. Success raises AsyncGetMTXStatusDoneEvent,
            // and failure is reported only through ExceptionEvent.
            GetMTXStatusDelegate del = this.GetBlueboxStatus;
            AsyncCallback callback = this.GetMTXStatusDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de GetBlueboxStatus ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void GetMTXStatusDone(
            IAsyncResult res)
        {
            try
            {
                GetMTXStatusDelegate del = (GetMTXStatusDelegate)res.AsyncState;
                // EndInvoke rethrows the CommLogicException, the NotSupportedException or the
                // disconnected exception from the worker. All of them end up in ExceptionEvent.
                MTXStatus status = del.EndInvoke(res);
                OnAsyncGetMTXStatusDoneEvent(this, status);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.GettingMTMStatus, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.GettingMTMStatus, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// Realiza la llamada al metodo GetGPSData() de forma asincrona.
        /// </summary>
        public void AsyncGetGPSData()
        {
            // This runs GetGPSData on a pool thread, with the delegate as state so GetGPSDataDone
            // can call EndInvoke.
            GetGPSDataDelegate del = this.GetGPSData;
            AsyncCallback callback = this.GetGPSDataDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de GetGPSData ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void GetGPSDataDone(
            IAsyncResult res)
        {
            try
            {
                GetGPSDataDelegate del = (GetGPSDataDelegate)res.AsyncState;
                GPSData gpsData = del.EndInvoke(res);
                OnAsyncGetGPSDataDoneEvent(this, gpsData);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.GettingGPSData, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.GettingGPSData, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// Realiza la llamada al metodo SendMessage() de forma asincrona.
        /// </summary>
        /// <param name="message">Mensaje a enviar.</param>
        /// <param name="address">Identificador del destinatario.</param>
        public void AsyncSendMessage(
            byte[] message,
            string address = null)
        {
            // The message array is handed to the worker as is. Changing it before the worker runs
            // changes what is sent.
            SendMessageDelegate del = this.SendMessage;
            AsyncCallback callback = this.SendMessageDone;
            del.BeginInvoke(message, address, callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de SendMessage ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void SendMessageDone(
            IAsyncResult res)
        {
            try
            {
                SendMessageDelegate del = (SendMessageDelegate)res.AsyncState;
                long msgID = del.EndInvoke(res);
                // The ID comes from SendMessage, and the failure path raises ExceptionEvent
                // instead of this event.
                OnAsyncSendMessageDoneEvent(this, msgID);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingMessage, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingMessage, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        public void AsyncGetMessageDeliveryStatus(int messageID)
        {
        }

        private void GetMessageDeliveryStatusDone(IAsyncResult res)
        {
        }

        /// <summary>
        /// Realiza la llamada al metodo GetGlobalSoftwareVersion() de forma asincrona.
        /// </summary>
        public void AsyncGetGlobalSoftwareVersion()
        {
            // This runs GetGlobalSoftwareVersion on a pool thread. The result arrives through
            // AsyncGetGlobalSoftwareVersionDoneEvent.
            GetGlobalSoftwareVersionDelegate del = this.GetGlobalSoftwareVersion;
            AsyncCallback callback = this.GetGlobalSoftwareVersionDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de GetGlobalSoftwareVersion ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void GetGlobalSoftwareVersionDone(
            IAsyncResult res)
        {
            try
            {
                GetGlobalSoftwareVersionDelegate del = (GetGlobalSoftwareVersionDelegate)res.AsyncState;
                GlobalSoftwareVersion globalSoftwareVersion = del.EndInvoke(res);
                OnAsyncGetGlobalSoftwareVersionDoneEvent(this, globalSoftwareVersion);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.GettingGlobalSoftwareVersion, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.GettingGlobalSoftwareVersion, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// Realiza la llamada al metodo GetBatteryStatus() de forma asincrona.
        /// </summary>
        public void AsyncGetBatteryStatus()
        {
            // This runs GetBatteryStatus on a pool thread. Failures arrive only through
            // ExceptionEvent.
            GetBatteryStatusDelegate del = this.GetBatteryStatus;
            AsyncCallback callback = this.GetBatteryStatusDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de GetBatteryStatus ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void GetBatteryStatusDone(
            IAsyncResult res)
        {
            try
            {
                GetBatteryStatusDelegate del = (GetBatteryStatusDelegate)res.AsyncState;
                BatteryData batteryStatus = del.EndInvoke(res);
                OnAsyncBatteryStatusDoneEvent(this, batteryStatus);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.GettingBatteryStatus, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.GettingBatteryStatus, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// Realiza la llamada al metodo GetMiniCStatus() de forma asincrona.
        /// </summary>
        public void AsyncGetMiniCStatus()
        {
            // This runs GetMiniCStatus on a pool thread, and its completion is handled in
            // GetMiniCStatusDone.
            GetMiniCStatusDelegate del = this.GetMiniCStatus;
            AsyncCallback callback = this.GetMiniCStatusDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de GetMiniCStatus ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void GetMiniCStatusDone(
            IAsyncResult res)
        {
            try
            {
                GetMiniCStatusDelegate del = (GetMiniCStatusDelegate)res.AsyncState;
                MiniCData miniCStatus = del.EndInvoke(res);
                OnAsyncMiniCStatusDoneEvent(this, miniCStatus);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.GettingMiniCStatus, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.GettingMiniCStatus, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// Realiza la llamada al metodo SendWarehouseMode() de forma asincrona.
        /// </summary>
        public void AsyncSendWarehouseMode()
        {
            // This runs SendWarehouseMode on a pool thread, and the reply string is forwarded to
            // AsyncWarehouseModeDoneEvent.
            SetWarehouseModeDelegate del = this.SendWarehouseMode;
            AsyncCallback callback = this.SendWarehouseModeDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de SetWarehouseMode ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void SendWarehouseModeDone(
            IAsyncResult res)
        {
            try
            {
                SetWarehouseModeDelegate del = (SetWarehouseModeDelegate)res.AsyncState;
                string commandReply = del.EndInvoke(res);
                OnAsyncSendWarehouseModeCommandDoneEvent(this, commandReply);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingWarehouseMode, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingWarehouseMode, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// Realiza la llamada al metodo SendSoftSoftwareReset() de forma asincrona.
        /// </summary>
        public void AsyncSendSoftSoftwareReset()
        {
            // This runs SendSoftSoftwareReset on a pool thread, and the reply goes to
            // AsyncSoftSoftwareResetDoneEvent.
            SendSoftSoftwareResetDelegate del = this.SendSoftSoftwareReset;
            AsyncCallback callback = this.SendSoftSoftwareResetDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de SendSoftSoftwareResetDone ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void SendSoftSoftwareResetDone(
            IAsyncResult res)
        {
            try
            {
                SendSoftSoftwareResetDelegate del = (SendSoftSoftwareResetDelegate)res.AsyncState;
                string commandReply = del.EndInvoke(res);
                OnAsyncSendSoftSofwareResetCommandDoneEvent(this, commandReply);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingSoftSoftwareReset, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingSoftSoftwareReset, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// Realiza la llamada al metodo SendHardSoftwareReset() de forma asincrona.
        /// </summary>
        public void AsyncSendHardSoftwareReset()
        {
            // This runs SendHardSoftwareReset on a pool thread, and the reply goes to
            // AsyncHardSoftwareResetDoneEvent.
            SendHardSoftwareResetDelegate del = this.SendHardSoftwareReset;
            AsyncCallback callback = this.SendHardSoftwareResetDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de SendHardSoftwareResetDone ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void SendHardSoftwareResetDone(
            IAsyncResult res)
        {
            try
            {
                SendHardSoftwareResetDelegate del = (SendHardSoftwareResetDelegate)res.AsyncState;
                string commandReply = del.EndInvoke(res);
                OnAsyncSendHardSofwareResetCommandDoneEvent(this, commandReply);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingHardSoftwareReset, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingHardSoftwareReset, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// Realiza la llamada al metodo SendMiniCReset() de forma asincrona.
        /// </summary>
        public void AsyncSendMiniCReset()
        {
            // This runs SendMiniCReset on a pool thread, and the reply goes to
            // AsyncMiniCResetDoneEvent.
            SendMiniCResetDelegate del = this.SendMiniCReset;
            AsyncCallback callback = this.SendMiniCResetDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de SendMiniCResetDone ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void SendMiniCResetDone(
            IAsyncResult res)
        {
            try
            {
                SendMiniCResetDelegate del = (SendMiniCResetDelegate)res.AsyncState;
                string commandReply = del.EndInvoke(res);
                OnAsyncSendMiniCResetCommandDoneEvent(this, commandReply);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingMiniCReset, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingMiniCReset, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// Realiza la llamada al metodo SendGPSReset() de forma asincrona.
        /// </summary>
        public void AsyncSendGPSReset()
        {
            // This runs SendGPSReset on a pool thread, and the reply goes to
            // AsyncGPSResetDoneEvent.
            SendGPSResetDelegate del = this.SendGPSReset;
            AsyncCallback callback = this.SendGPSResetDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de SendGPSResetDone ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void SendGPSResetDone(
            IAsyncResult res)
        {
            try
            {
                SendGPSResetDelegate del = (SendGPSResetDelegate)res.AsyncState;
                string commandReply = del.EndInvoke(res);
                OnAsyncSendGPSResetCommandDoneEvent(this, commandReply);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingGPSReset, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingGPSReset, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// Realiza la llamada al metodo GetPositionMessage() de forma asincrona.
        /// </summary>
        public void AsyncGetPositionMessage()
        {
            // This runs GetPositionMessage on a pool thread, and the reply goes to
            // AsyncPositionMessageDoneEvent.
            GetPositionMessageDelegate del = this.GetPositionMessage;
            AsyncCallback callback = this.GetPositionMessageDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de GetPositionMessageDone ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void GetPositionMessageDone(
            IAsyncResult res)
        {
            try
            {
                GetPositionMessageDelegate del = (GetPositionMessageDelegate)res.AsyncState;
                string commandReply = del.EndInvoke(res);
                OnAsyncPositionMessageDoneEvent(this, commandReply);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.GettingPositionMessage, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.GettingPositionMessage, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// Realiza la llamada al metodo GetManualPositionMessage() de forma asincrona.
        /// </summary>
        public void AsyncGetManualPositionMessage()
        {
            // This runs GetManualPositionMessage on a pool thread, and the reply goes to
            // AsyncManualPositionMessageDoneEvent.
            GetManualPositionMessageDelegate del = this.GetManualPositionMessage;
            AsyncCallback callback = this.GetManualPositionMessageDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de GetManualPositionMessageDone ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void GetManualPositionMessageDone(
            IAsyncResult res)
        {
            try
            {
                GetManualPositionMessageDelegate del = (GetManualPositionMessageDelegate)res.AsyncState;
                string commandReply = del.EndInvoke(res);
                OnAsyncManualPositionMessageDoneEvent(this, commandReply);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.GettingManualPositionMessage, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.GettingManualPositionMessage, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }
        
        /// <summary>
        /// Realiza la llamada asincrona para el comando modo de fishnet.
        /// </summary>
        /// <param name="fishnetMode"></param>
        public void AsyncSetFishnetMode(FishnetModeID fishnetMode)
        {
            // The requested mode is passed to SendFishnetMode on a pool thread, and the reply goes
            // to AsyncFishnetModeDoneEvent.
            SetFishnetModeDelegate del = this.SendFishnetMode;
            AsyncCallback callback = this.SetFishnetModeDone;
            del.BeginInvoke(fishnetMode, callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de SetFishnetModeDone ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void SetFishnetModeDone(
            IAsyncResult res)
        {
            try
            {
                SetFishnetModeDelegate del = (SetFishnetModeDelegate)res.AsyncState;
                string commandReply = del.EndInvoke(res);
                OnAsyncSetFishnetModeDoneEvent(this, commandReply);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingFishnetMode, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingFishnetMode, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// This runs DisableSOSState on a pool thread, and the reply goes to
        /// AsyncDisableSOSStateDoneEvent.
        /// </summary>
        public void AsyncDisableSOSState()
        {
            DisableSOSStateDelegate del = this.DisableSOSState;
            AsyncCallback callback = this.DisableSOSStateDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de DisableSOSStateDone ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void DisableSOSStateDone(
            IAsyncResult res)
        {
            try
            {
                DisableSOSStateDelegate del = (DisableSOSStateDelegate)res.AsyncState;
                string commandReply = del.EndInvoke(res);
                OnAsyncDisableSOSStateDoneEvent(this, commandReply);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingDisableSOSState, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingDisableSOSState, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// This runs SoftwareUpgrade on a pool thread. Completion is signalled without a payload,
        /// and failures go to ExceptionEvent.
        /// </summary>
        public void AsyncSoftwareUpgrade(
            string upgradeFileName,
            string upgradeManagerFileName)
        {
            SoftwareUpgradeDelegate del = this.SoftwareUpgrade;
            AsyncCallback callback = this.SoftwareUpgradeStateDone;
            del.BeginInvoke(upgradeFileName, upgradeManagerFileName, callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de SoftwareUpgradeStateDone ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void SoftwareUpgradeStateDone(
            IAsyncResult res)
        {
            try
            {
                SoftwareUpgradeDelegate del = (SoftwareUpgradeDelegate)res.AsyncState;
                del.EndInvoke(res);
                OnAsyncSoftwareUpgradeDoneEvent(this);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingSoftwareUpgrade, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingSoftwareUpgrade, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// This runs TelnetCommand on a pool thread, and the reply goes to
        /// AsyncTelnetCommandDoneEvent.
        /// </summary>
        public void AsyncSendTelnetCommand(
            string telnetCommand)
        {
            SendTelnetCommandDelegate del = this.TelnetCommand;
            AsyncCallback callback = this.SendTelnetCommandStateDone;
            del.BeginInvoke(telnetCommand, callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de SendTelnetCommandStateDone ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void SendTelnetCommandStateDone(
            IAsyncResult res)
        {
            try
            {
                SendTelnetCommandDelegate del = (SendTelnetCommandDelegate)res.AsyncState;
                string commandReply = del.EndInvoke(res);
                OnAsyncSendTelnetCommandDoneEvent(this, commandReply);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingTelnetCommand, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingTelnetCommand, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// This runs CleanDatabasePosition on a pool thread, and the reply goes to
        /// AsyncCleanDatabasePositionCommandDoneEvent.
        /// </summary>
        public void AsyncSendCleanDatabasePositionCommand()
        {
            SendCleanDatabasePositionCommandDelegate del = this.CleanDatabasePosition;
            AsyncCallback callback = this.SendCleanDatabasePositionCommandStateDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de SendCleanDatabasePositionCommandStateDone ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void SendCleanDatabasePositionCommandStateDone(
            IAsyncResult res)
        {
            try
            {
                SendCleanDatabasePositionCommandDelegate del = (SendCleanDatabasePositionCommandDelegate)res.AsyncState;
                string commandReply = del.EndInvoke(res);
                OnAsyncSendCleanDatabasePositionCommandDoneEvent(this, commandReply);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingCleanDatabasePosition, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingCleanDatabasePosition, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// This runs CleanDatabaseAccess on a pool thread, and the reply goes to
        /// AsyncCleanDatabaseAccessCommandDoneEvent.
        /// </summary>
        public void AsyncSendCleanDatabaseAccessCommand()
        {
            SendCleanDatabaseAccessCommandDelegate del = this.CleanDatabaseAccess;
            AsyncCallback callback = this.SendCleanDatabaseAccessCommandStateDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de SendCleanDatabaseAccessCommandStateDone ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void SendCleanDatabaseAccessCommandStateDone(
            IAsyncResult res)
        {
            try
            {
                SendCleanDatabaseAccessCommandDelegate del = (SendCleanDatabaseAccessCommandDelegate)res.AsyncState;
                string commandReply = del.EndInvoke(res);
                OnAsyncSendCleanDatabaseAccessCommandDoneEvent(this, commandReply);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingCleanDatabaseAccess, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingCleanDatabaseAccess, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// This runs CleanDatabaseTransmission on a pool thread, and the reply goes to
        /// AsyncCleanDatabaseTransmissionCommandDoneEvent.
        /// </summary>
        public void AsyncSendCleanDatabaseTransmissionCommand()
        {
            SendCleanDatabaseTransmissionCommandDelegate del = this.CleanDatabaseTransmission;
            AsyncCallback callback = this.SendCleanDatabaseTransmissionCommandStateDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de SendCleanDatabaseTransmissionCommandStateDone ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void SendCleanDatabaseTransmissionCommandStateDone(
            IAsyncResult res)
        {
            try
            {
                SendCleanDatabaseTransmissionCommandDelegate del = (SendCleanDatabaseTransmissionCommandDelegate)res.AsyncState;
                string commandReply = del.EndInvoke(res);
                OnAsyncSendCleanDatabaseTransmissionCommandDoneEvent(this, commandReply);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingCleanDatabaseTransmission, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingCleanDatabaseTransmission, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// This runs CleanDatabaseReception on a pool thread, and the reply goes to
        /// AsyncCleanDatabaseReceptionCommandDoneEvent.
        /// </summary>
        public void AsyncSendCleanDatabaseReceptionCommand()
        {
            SendCleanDatabaseReceptionCommandDelegate del = this.CleanDatabaseReception;
            AsyncCallback callback = this.SendCleanDatabaseReceptionCommandStateDone;
            del.BeginInvoke(callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de CleanDatabaseReception ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void SendCleanDatabaseReceptionCommandStateDone(
            IAsyncResult res)
        {
            try
            {
                SendCleanDatabaseReceptionCommandDelegate del = (SendCleanDatabaseReceptionCommandDelegate)res.AsyncState;
                string commandReply = del.EndInvoke(res);
                OnAsyncSendCleanDatabaseReceptionCommandDoneEvent(this, commandReply);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingCleanDatabaseReception, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.SendingCleanDatabaseReception, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// This runs CompactRecords on a pool thread. The completion event carries the record type
        /// that was requested.
        /// </summary>
        public void AsyncCompressRecordCommand(RecordType recordType)
        {
            CompressRecordCommandDelegate del = this.CompactRecords;
            AsyncCallback callback = this.CompressRecordCommandStateDone;
            del.BeginInvoke(recordType, callback, del);
        }

        /// <summary>
        /// Es llamado cuando el BeginInvoke de CompressRecordCommandStateDone ha terminado.
        /// </summary>
        /// <param name="res">Resultado de la operacion.</param>
        private void CompressRecordCommandStateDone(
            IAsyncResult res)
        {
            try
            {
                CompressRecordCommandDelegate del = (CompressRecordCommandDelegate)res.AsyncState;
                RecordType recordType = del.EndInvoke(res);
                OnAsyncCompressRecordCommandDoneEvent(this, recordType);
            }
            catch (CommLogicException ex)
            {
                OnExceptionEvent(this, CommLogicState.CompactingRecords, ex, ex.exceptionReasonEnum);
            }
            catch (Exception ex)
            {
                OnExceptionEvent(this, CommLogicState.CompactingRecords, ex, CommunicationLogicExceptionReasonEnum.Unknown);
            }
        }

        /// <summary>
        /// Lanza una excepción InvalidOperationException si la capa logica esta desconectada.
        /// </summary>
        /// <exception cref="InvalidOperationException">La capa logica esta desconectada.</exception>
        protected void CheckIfIsConnected()
        {
            lock (closingLock)
            {
                // An operation is refused in three cases: the state is Disconnected, any channel
                // reports not connected, or Close has started. Reading _closing under closingLock
                // keeps it consistent with the writes in Connect and Close.
                if (State == CommLogicState.Disconnected || !ChannelsConnected || _closing)
                    throw new InvalidOpCommDisconnectedException                        
                        (string.Format(GALBEVIK.Communication.Logic.Properties.Resources.
                        BBDisconnectedInvalidOperation, CommName));
            }
        }

        /// <summary>
        /// Lanza una CommLogicException.
        /// </summary>
        /// <param name="msg">Mensaje de error.</param>
        /// <exception cref="CommLogicException">Lanzada siempre.</exception>
        internal void ThrowCommLogicException(string msg)
        {
            ThrowCommLogicException(msg, null);
        }
        
        /// <summary>
        /// Lanza una CommLogicException
        /// Actualiza el StateDescription con el mensaje.
        /// Si innerException no es null, se añade el mensaje de la excepcion mas interna al
        /// StateDescription y la propiedad InnerException de CommLogicException sera innerException.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        /// <exception cref="CommLogicException">Lanzada siempre.</exception>
        internal void ThrowCommLogicException(string message, Exception innerException)
        {
            // The StateDescription gets the message plus the innermost exception's text. For
            // example, message "Init failed" with an inner chain whose deepest Message is
            // "timeout" gives "Init failed [timeout]". The thrown exception keeps only the bare
            // message, with the full chain as InnerException.
            string ex_message = message;
            if (innerException != null)
            {
                Exception ex_deep_innerException = innerException;
                while (ex_deep_innerException.InnerException != null)
                    ex_deep_innerException = ex_deep_innerException.InnerException;              
                ex_message += string.Format(" [{0}]", ex_deep_innerException.Message);
            }            

            this.StateDescription = ex_message;
            // This method never returns normally. Callers place a dummy return after it only
            // because every path of a value-returning method must end in a return.
            throw new CommLogicException(message, innerException);
        }

        /// <summary>
        /// Lanza una CommLogicException
        /// Actualiza el StateDescription con el mensaje.
        /// Si innerException no es null, se añade el mensaje de la excepcion mas interna al
        /// StateDescription y la propiedad InnerException de CommLogicException sera innerException.
        /// Se establece la razón de la excepción a exceptionReasonEnum.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        /// <param name="exceptionReasonEnum"></param>
        /// <exception cref="CommLogicException">Lanzada siempre.</exception>
        internal void ThrowCommLogicException(string message, Exception innerException, CommunicationLogicExceptionReasonEnum exceptionReasonEnum)
        {
            // This overload behaves like the two-argument one, but it also stamps the exception
            // with a reason code that the asynchronous completion handlers forward to
            // ExceptionEvent.
            string ex_message = message;
            if (innerException != null)
            {
                Exception ex_deep_innerException = innerException;
                while (ex_deep_innerException.InnerException != null)
                    ex_deep_innerException = ex_deep_innerException.InnerException;
                ex_message += string.Format(" [{0}]", ex_deep_innerException.Message);
            }
            
            // The description is set before throwing, so the error text is shown even when the
            // caller swallows the exception.
            this.StateDescription = ex_message;
            throw new CommLogicException(message, innerException, exceptionReasonEnum);
        }

        #endregion

        #region Event raisers and related

        /// <summary>
        /// Lanza el evento ExceptionEvent.
        /// Este evento se lanza de forma asincrona.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="state">Estado de la capa logica de comunicacion.</param>
        /// <param name="ex">Excepcion.</param>
        /// <param name="exceptionReasonEnum"></param>
        protected void OnExceptionEvent(object sender, CommLogicState state, Exception ex, CommunicationLogicExceptionReasonEnum exceptionReasonEnum)
        {
            // ExceptionEvent is raised from a pool task and marshalled to the UI thread by the
            // helper, so the thread that hit the error never blocks on handlers.
            System.Threading.Tasks.Task.Run(() =>
            {
                GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(ExceptionEvent, sender, state, ex, exceptionReasonEnum);
            });
        }

        /// <summary>
        /// Lanza el evento StateChangedEvent y PorpertyChangedEvent de "State" y "ChannelsConnected".
        /// Este evento se lanza de forma asincrona.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="state">Estado de la capa logica de comunicacion.</param>
        protected void OnStateChangedEvent(object sender, CommLogicState state)
        {
            // State, the "State" property and "ChannelsConnected" are announced together on every
            // state change, because connection state can change whenever State does.
            System.Threading.Tasks.Task.Run(() =>
            {
                // Avisa que ha cambiado el estado.
                GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(StateChangedEvent, sender, state);
                GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(PropertyChanged, sender, new System.ComponentModel.PropertyChangedEventArgs("State"));
                // Avisa del cambio de la propiedad ChannelsConnected
                GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(PropertyChanged, sender, new System.ComponentModel.PropertyChangedEventArgs("ChannelsConnected"));                
            });
        }

        /// <summary>
        /// Lanza el evento OnStateDescriptionChangedEvent y PorpertyChangedEvent de "StateDescription".
        /// Este evento se lanza de forma asincrona.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="stateDescription">Descripcion del estado de la capa logica de comunicacion.</param>
        protected void OnStateDescriptionChangedEvent(object sender, string stateDescription)
        {
            System.Threading.Tasks.Task.Run(() =>
            {            
                // Avisa que ha cambiado el estado.
                GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(StateDescriptionChangedEvent, sender, stateDescription);
                GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(PropertyChanged, sender, new System.ComponentModel.PropertyChangedEventArgs("StateDescription"));                
            });
        }

        /// <summary>
        /// Lanza el evento ConnectionDoneEvent.
        /// Este evento se lanza de forma asincrona.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="args">Argumentos.</param>
        protected void OnConnectionDoneEvent(object sender, EventArgs args)
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(ConnectionDoneEvent, sender, args);
                // Avisa del cambio de la propiedad ChannelsConnected
                GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(PropertyChanged, sender, new System.ComponentModel.PropertyChangedEventArgs("ChannelsConnected"));
            });
        }

        /// <summary>
        /// Lanza el evento ConnectionProgressChangedEvent.
        /// Este evento se lanza de forma asincrona.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="args">Argumentos.</param>
        protected void OnConnectionProgressChangedEvent(object sender, ProgressChangedEventArgs args)
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(ConnectionProgressChangedEvent, sender, args);
            });
        }

        /// <summary>
        /// Lanza el evento DisconnectionDoneEvent.
        /// Este evento se lanza de forma asincrona.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="args">Argumentos.</param>
        protected void OnDisconnectionDoneEvent(object sender, EventArgs args)
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(DisconnectionDoneEvent, sender, args);
                // Avisa del cambio de la propiedad ChannelsConnected
                GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(PropertyChanged, sender, new System.ComponentModel.PropertyChangedEventArgs("ChannelsConnected"));
            });
        }

        /// <summary>
        /// Lanza el evento ConnectionDroppedEvent y PorpertyChangedEvent de "ChannelsConnected".
        /// Este evento se lanza de forma asincrona.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="args">Argumentos.</param>
        protected void OnConnectionDropped(object sender, EventArgs args)
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                // Avisa que la conexcion se ha perdido.                
                GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(ConnectionDroppedEvent, sender, args);
                // Avisa del cambio de la propiedad ChannelsConnected
                GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(PropertyChanged, sender, new System.ComponentModel.PropertyChangedEventArgs("ChannelsConnected"));
            });
        }

        /// <summary>
        /// Lanza el evento MessageSendStatusUpdatedEvent.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="msgID">ID del mensaje.</param>
        /// <param name="status">Estado del mensaje.</param>
        protected void OnMessageSendStatusUpdatedEvent(object sender, long msgID, MessageDeliveryStatus status)
        {
            // Unlike the state and connection raisers, this and the raisers below call the helper
            // directly on the calling thread without Task.Run.
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(MessageSendStatusUpdatedEvent, sender, msgID, status);
        }

        /// <summary>
        /// Lanza el evento AsyncSendMessageDoneEvent.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="msgID">ID del mensaje asignado..</param>
        protected void OnAsyncSendMessageDoneEvent(object sender, long msgID)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncSendMessageDoneEvent, sender, msgID);
        }

        /// <summary>
        /// Lanza el evento MessageReceivedEvent.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="messageID"></param>
        /// <param name="message">Mensaje recibido.</param>
        protected void OnMessageReceivedEvent(
            object sender,
            long messageID,
            byte[] message)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(MessageReceivedEvent, sender, messageID, message);
        }

        /// <summary>
        /// Lanza el evento AsyncGetMTXStatusDoneEvent.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="status">Estado</param>
        protected void OnAsyncGetMTXStatusDoneEvent(
            object sender,
            MTXStatus status)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncGetMTXStatusDoneEvent, sender, status);
        }

        /// <summary>
        /// Lanza el evento AsyncGetGPSDataDoneEvent.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="gpsData">Datos del GPS</param>
        protected void OnAsyncGetGPSDataDoneEvent(
            object sender,
            GPSData gpsData)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncGetGPSDataDoneEvent, sender, gpsData);
        }

        /// <summary>
        /// Lanza el evento MTXStatusReceivedEvent.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="status">Estado.</param>
        protected void OnMTXStatusReceivedEvent(
            object sender,
            MTXStatus status)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(MTXStatusReceivedEvent, sender, status);
        }

        /// <summary>
        /// Lanza el evento GPSDataReceivedEvent.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="gpsData">Datos GPS.</param>
        protected void OnGPSDataReceivedEvent(
            object sender,
            GPSData gpsData)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(GPSDataReceivedEvent, sender, gpsData);
        }

        /// <summary>
        /// Lanza el evento EGCMessageReceivedEvent.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="message">Mensaje recibido.</param>
        protected void OnEGCMessageReceivedEvent(object sender, string message)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(EGCMessageReceivedEvent, sender, message);
        }

        /// <summary>
        /// Lanza el evento AsyncConnectDoneEvent.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="args">Argumentos.</param>
        protected void OnAsyncConnectDoneEvent(object sender, EventArgs args)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncConnectDoneEvent, sender, args);
        }        
        
        /// <summary>
        /// Lanza el evento MessageDeliveredEvent.
        /// </summary>
        /// <param name="sender">Emisor.</param>
        /// <param name="msgID"></param>
        protected void OnMessageDelivered(
            object sender,
            long msgID)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(MessageDeliveredEvent, sender, msgID);
        }

        /// <summary>
        /// OnMessageNotDelivered
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="msgID"></param>
        /// <param name="notDelReason"></param>
        protected void OnMessageNotDelivered(object sender,
            long msgID,
            MessageNotDeliveredReason notDelReason)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(MessageNotDeliveredEvent, sender, msgID, notDelReason);
        }

        protected void OnAsyncGetGlobalSoftwareVersionDoneEvent(object sender, GlobalSoftwareVersion globalSoftwareVersion)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncGetGlobalSoftwareVersionDoneEvent, sender, globalSoftwareVersion);
        }

        protected void OnGlobalSoftwareVersionReceivedEvent(object sender, GlobalSoftwareVersion globalSoftwareVersion)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(GlobalSoftwareVersionReceivedEvent, sender, globalSoftwareVersion);
        }

        protected void OnAsyncBatteryStatusDoneEvent(object sender, BatteryData batteryStatus)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncBatteryStatusDoneEvent, sender, batteryStatus);
        }

        protected void OnBatteryStatusReceivedEvent(object sender, BatteryData batteryStatus)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(BatteryStatusReceivedEvent, sender, batteryStatus);
        }

        protected void OnAsyncMiniCStatusDoneEvent(object sender, MiniCData miniCStatus)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncMiniCStatusDoneEvent, sender, miniCStatus);
        }

        protected void OnMiniCStatusReceivedEvent(object sender, MiniCData miniCStatus)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(MiniCStatusReceivedEvent, sender, miniCStatus);
        }

        protected void OnAsyncSendWarehouseModeCommandDoneEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncWarehouseModeDoneEvent, sender, commandReply);
        }

        protected void OnSendWarehouseModeCommandReplyReceivedEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(WarehouseModeReplyReceivedEvent, sender, commandReply);
        }

        protected void OnAsyncSendSoftSofwareResetCommandDoneEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncSoftSoftwareResetDoneEvent, sender, commandReply);
        }

        protected void OnSendSoftSofwareResetCommandReplyReceivedEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(SoftSoftwareResetReplyReceivedEvent, sender, commandReply);
        }

        protected void OnAsyncSendHardSofwareResetCommandDoneEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncHardSoftwareResetDoneEvent, sender, commandReply);
        }

        protected void OnSendHardSofwareResetCommandReplyReceivedEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(HardSoftwareResetReplyReceivedEvent, sender, commandReply);
        }

        protected void OnAsyncSendMiniCResetCommandDoneEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncMiniCResetDoneEvent, sender, commandReply);
        }

        protected void OnSendMiniCResetCommandReplyReceivedEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(MiniCResetReplyReceivedEvent, sender, commandReply);
        }

        protected void OnAsyncSendGPSResetCommandDoneEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncGPSResetDoneEvent, sender, commandReply);
        }

        protected void OnSendGPSResetCommandReplyReceivedEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(GPSResetReplyReceivedEvent, sender, commandReply);
        }

        protected void OnAsyncPositionMessageDoneEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncPositionMessageDoneEvent, sender, commandReply);
        }

        protected void OnAsyncManualPositionMessageDoneEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncManualPositionMessageDoneEvent, sender, commandReply);
        }

        protected void OnGetPositionMessageReceivedEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(PositionMessageReplyReceivedEvent, sender, commandReply);
        }

        protected void OnAsyncSetFishnetModeDoneEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncFishnetModeDoneEvent, sender, commandReply);
        }

        protected void OnSetFishnetModeReceivedEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(FishnetModeReplyReceivedEvent, sender, commandReply);
        }

        protected void OnAsyncDisableSOSStateDoneEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncDisableSOSStateDoneEvent, sender, commandReply);
        }

        protected void OnDisableSOSStateReceivedEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(DisableSOSStateReplyReceivedEvent, sender, commandReply);
        }

        protected void OnAsyncSoftwareUpgradeDoneEvent(object sender)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncSoftwareUpgradeDoneEvent, sender);
        }

        protected void OnSoftwareUpgradeReceivedEvent(object sender)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(SoftwareUpgradeReplyReceivedEvent, sender);
        }

        protected void OnAsyncSendTelnetCommandDoneEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncTelnetCommandDoneEvent, sender, commandReply);
        }

        protected void OnTelnetCommandDoneReceivedEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(TelnetCommandReplyReceivedEvent, sender, commandReply);
        }

        protected void OnAsyncSendCleanDatabasePositionCommandDoneEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncCleanDatabasePositionCommandDoneEvent, sender, commandReply);
        }

        protected void OnCleanDatabasePositionCommandDoneReceivedEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(CleanDatabasePositionCommandReplyReceivedEvent, sender, commandReply);
        }

        protected void OnAsyncSendCleanDatabaseAccessCommandDoneEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncCleanDatabaseAccessCommandDoneEvent, sender, commandReply);
        }

        protected void OnCleanDatabaseAccessCommandDoneReceivedEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(CleanDatabaseAccessCommandReplyReceivedEvent, sender, commandReply);
        }

        protected void OnAsyncSendCleanDatabaseTransmissionCommandDoneEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncCleanDatabaseTransmissionCommandDoneEvent, sender, commandReply);
        }

        protected void OnCleanDatabaseTransmissionCommandDoneReceivedEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(CleanDatabaseTransmissionCommandReplyReceivedEvent, sender, commandReply);
        }

        protected void OnAsyncSendCleanDatabaseReceptionCommandDoneEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncCleanDatabaseReceptionCommandDoneEvent, sender, commandReply);
        }

        protected void OnCleanDatabaseReceptionCommandDoneReceivedEvent(object sender, string commandReply)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(CleanDatabaseReceptionCommandReplyReceivedEvent, sender, commandReply);
        }

        protected void OnAsyncCompressRecordCommandDoneEvent(object sender, RecordType recordType)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(AsyncCompressRecordCommandDoneEvent, sender, recordType);
        }

        protected void OnCompressRecordCommandDoneReceivedEvent(object sender, RecordType recordType)
        {
            GALBEVIK.Communication.Channel.Utilities.EventsUtils.RaiseEventOnUIThread(CompressRecordCommandReplyReceivedEvent, sender, recordType);
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Evento PropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Delegates

        /// <summary>
        /// These delegate types exist so that each operation can be started with BeginInvoke and
        /// finished with EndInvoke. Their signatures must match the synchronous methods they wrap.
        /// </summary>
        protected delegate void ConnectChannelsDelegate(
            ConnectionParams connParams = null);

        protected delegate MTXStatus GetMTXStatusDelegate();

        protected delegate GPSData GetGPSDataDelegate();

        protected delegate long SendMessageDelegate(byte[] message, string address = null);

        protected delegate MessageDeliveryStatus GetMessageDeliveryStatusDelegate(
            long messageID);

        protected delegate GlobalSoftwareVersion GetGlobalSoftwareVersionDelegate();

        protected delegate BatteryData GetBatteryStatusDelegate();

        protected delegate MiniCData GetMiniCStatusDelegate();

        protected delegate string SetWarehouseModeDelegate();

        protected delegate string SendSoftSoftwareResetDelegate();

        protected delegate string SendHardSoftwareResetDelegate();

        protected delegate string SendMiniCResetDelegate();

        protected delegate string SendGPSResetDelegate();

        protected delegate string GetPositionMessageDelegate();
                
        protected delegate string GetManualPositionMessageDelegate();

        protected delegate string SetFishnetModeDelegate(FishnetModeID fishnetMode);

        protected delegate string DisableSOSStateDelegate();
        
        protected delegate void SoftwareUpgradeDelegate(
            string upgradeFileName,
            string upgradeManagerFileName);

        protected delegate string SendTelnetCommandDelegate(string telnetCommand);

        protected delegate string SendCleanDatabasePositionCommandDelegate();

        protected delegate string SendCleanDatabaseAccessCommandDelegate();

        protected delegate string SendCleanDatabaseTransmissionCommandDelegate();

        protected delegate string SendCleanDatabaseReceptionCommandDelegate();

        protected delegate RecordType CompressRecordCommandDelegate(RecordType recordType);

        #region No usado
        private delegate void RaiseConnectionDoneEventDel(object sender, EventArgs args);

        private delegate void RaiseConnectionDroppedDel(object sender, EventArgs args);

        private delegate void RaiseConnectionProgressChangedDel(object sender, ProgressChangedEventArgs args);

        private delegate void RaiseDisconnectionDel(object sender, EventArgs args);        

        private delegate void RaiseExceptionEventDel(object sender, CommLogicState state, Exception ex, CommunicationLogicExceptionReasonEnum exceptionReasonEnum);

        private delegate void RaiseStateChangedEventDel(object sender, CommLogicState state);

        private delegate void RaiseStateDescriptionChangedEventDel(object sender, string stateDescription);
        #endregion

        #endregion
    }
}

/*
 * Receives an entities update package as a bit payload, checks its versions, saves it to a binary
 * file, and later applies it to the database in one transaction. NewEntitiesDBUpdate decodes the
 * package into the shared internal data, sets NewUpdate and raises NewUpdateEvent.
 * StartEntitiesDBUpdate then runs each operation through the data mapper for its entity type,
 * commits, and clears the pending state. Each outcome is answered with a response message. If
 * communications are not initialized, the response is stored and sent when CommunicationsManager
 * raises its initialized event. Initialize must run first to restore any state saved in the file.
 */
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using BELNETEC.LORVORIX.Protocol.Model.EntitiesUpdate;
using BELNETEC.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using GALBEVIK.LORVORIX.Protocol.Messages;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;

namespace BELNETEC.LORVORIX.Business
{
    public class UpdatesManager
    {
        #region Delegates

        public delegate void ErrorUpdatingEventHandler(object sender, String errorMsg);
        public delegate void UpdateProgressEventHandler(object semder, int percent);
        #endregion

        #region Events

        public event EventHandler NewUpdateEvent;
        public event EventHandler StartingUpdateEvent;
        public event EventHandler UpdateEndedEvent;
        public event ErrorUpdatingEventHandler ErrorUpdatingEvent;
        public event UpdateProgressEventHandler UpdateProgressEvent;
        #endregion

        #region Serialized data
        /// <summary>
        /// Holds all state that outlives a restart and is written whole with BinaryFormatter.
        /// Changing its fields can make existing files fail to load; LoadInternalData then logs the
        /// error and keeps the defaults.
        /// </summary>
        [Serializable]
        private class UpdatesManagerInternalData
        {
            /// <summary>
            /// Set only after a package passes the version checks; reset at the end of
            /// StartEntitiesDBUpdate.
            /// </summary>
            public Boolean NewUpdate { get; set; }
            public int EntitiesStructVersion { get; set; }
            public int EntitiesDataVersion { get; set; }
            public List<EntityUpdateOperation> UpdateOperations { get; set; }

            /// <summary>
            /// When true, UpdateACKMessage holds a response that could not be sent yet; both are
            /// cleared together once it is sent.
            /// </summary>
            public Boolean IsUpdateACKToSent { get; set; }
            public DBEntitiesUpdateDataResponseMessage UpdateACKMessage { get; set; }


            public UpdatesManagerInternalData()
            {
                this.NewUpdate = false;               
                this.IsUpdateACKToSent = false;
            }
        }
        /// <summary>
        /// Combined with InternalDataFolderPath to give the full path used by both load and save.
        /// </summary>
        private const String internalDataFile = "UpdateManagerData.dat";
        private UpdatesManagerInternalData internalData;
        #endregion

        #region Singleton implementation
        private static UpdatesManager instance;
        /// <summary>
        /// Subscribing here means a stored response is resent as soon as communications come up,
        /// without any further call.
        /// </summary>
        protected UpdatesManager()
        {
            this.internalData = new UpdatesManagerInternalData();
            CommunicationsManager.Instance.CommunicationManagerInitializedEvent += Instance_CommunicationManagerInitializedEvent;
        }

        /// <summary>
        /// Created on first access, which is also when the subscription to the communications event
        /// is made.
        /// </summary>
        public static UpdatesManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new UpdatesManager();
                }
                return instance;        
            }
        }
        #endregion

        #region Singleton properties

        public Boolean NewUpdate
        { get { return this.internalData.NewUpdate; } }

        public String InternalDataFolderPath
        {
            get { return AppDataFolderUtils.GetAppDataPathCP() + "\\Updates"; }
        }
        
        #endregion

        #region Singleton methods
        /// <summary>
        /// Without this call internalData keeps its empty defaults, so a package saved before a
        /// restart would not be seen.
        /// </summary>
        public void Initialize()
        {
            LoadInternalData();
        }
 
        /// <summary>
        /// The versions are checked again here because the saved package may have been loaded from
        /// the file after another package already raised the stored data version. A version failure
        /// returns before the reset at the end, so NewUpdate stays set.
        /// </summary>
        public void StartEntitiesDBUpdate()
        {
            DBEntitiesUpdateDataResponseMessage respMSG = null;
            UpdatesManagerInternalData update = this.internalData;
            EntityUpdateOperation updateOp = null;
            int i = 0;

            if (!CheckEntitiesUpdateVersion(update))
            {
                if (ErrorUpdatingEvent != null) { ErrorUpdatingEvent.Invoke(this, "Error in update version."); }
                return;
            }

            // One transaction covers every operation and the version write, so a failure at any
            // step leaves the database as it was.
            ConnTransaction connTran = ApplicationSettingsMapper.Instance.CreateConnAndBeginTransaction(System.Data.IsolationLevel.ReadCommitted);

            try
            {
                if (StartingUpdateEvent != null) { StartingUpdateEvent.Invoke(this, EventArgs.Empty); }
                                
                Int32 totalOpCount = update.UpdateOperations.Count;
                for (i = 0; i < totalOpCount; ++i)
                {             
                    updateOp = update.UpdateOperations[i];

                    DomainObject entity = updateOp.Entity;
                    Type entityType = updateOp.EntityType;
                    // A RelevantArea becomes exactly one concrete Area subtype. Having no area
                    // throws here, and having more than one area throws in the later branches.
                    if (entityType == typeof(RelevantArea))
                    {
                        RelevantArea ra = (RelevantArea)entity;
                        if (ra.HasAnyArea == false){ throw new ApplicationException("RelevantArea object without any specific area.");}

                        Boolean alreadySetArea = false;
                        Area area = null;
                        //Check Areas distinct to null, and Find parent area in DB
                        if (ra.HasFRO)
                        {
                            Area parentArea = null;
                            // A parent ID of zero or less means no parent. Otherwise the parent
                            // must already exist, looked up inside the same transaction, so it can
                            // come from an earlier operation in this package.
                            if (ra.FROParentID > 0) {  
                                parentArea = (Area)AreaFROMapper.Instance.Find(ra.FROParentID, connTran);
                                if (parentArea == null) { throw new ApplicationException("Couldn't find parent Area with this ID: " + ra.FROParentID.ToString()); }
                            }

                            area = new AreaFRO(ra.FROID, ra.FROCode, ra.FROName, parentArea);
                            alreadySetArea = true;
                        }
                        if (ra.HasEffortZone)
                        {
                            if (alreadySetArea) { throw new ApplicationException("RelevantArea with more that one area."); }
                            Area parentArea = null;
                            if (ra.EffortZoneParentID > 0)
                            {
                                parentArea = (Area)AreaEffortZoneMapper.Instance.Find(ra.EffortZoneParentID, connTran);
                                if (parentArea == null) { throw new ApplicationException("Couldn't find parent Area with this ID: " + ra.EffortZoneParentID.ToString()); }
                            }

                            area = new AreaEffortZone(ra.EffortZoneID, ra.EffortZoneCode, ra.EffortZoneName, parentArea);;
                            alreadySetArea = true;
                        }
                        if (ra.HasEconomicalZone)
                        {
                            if (alreadySetArea) { throw new ApplicationException("RelevantArea with more that one area."); }
                            Area parentArea = null;
                            if (ra.EconomicalZoneParentID > 0)
                            {
                                parentArea = (Area)AreaEconomicZoneMapper.Instance.Find(ra.EconomicalZoneParentID, connTran);
                                if (parentArea == null) { throw new ApplicationException("Couldn't find parent Area with this ID: " + ra.EconomicalZoneParentID.ToString()); }
                            }

                            area = new AreaEconomicZone(ra.EconomicalZoneID, ra.EconomicalZoneCode, ra.EconomicalZoneName, parentArea);
                            alreadySetArea = true;
                        }
                        if (ra.HasStatisticalRectangle)
                        {
                            if (alreadySetArea) { throw new ApplicationException("RelevantArea with more that one area."); }
                            Area parentArea = null;
                            if (ra.StatisticalRectangleParentID > 0)
                            {
                                parentArea = (Area)AreaStatisticalRectangleMapper.Instance.Find(ra.StatisticalRectangleParentID, connTran);
                                if (parentArea == null) { throw new ApplicationException("Couldn't find parent Area with this ID: " + ra.StatisticalRectangleParentID.ToString()); }
                            }

                            area = new AreaStatisticalRectangle(ra.StatisticalRectangleID, ra.StatisticalRectangleCode, ra.StatisticalRectangleName, parentArea);
                            alreadySetArea = true;
                        }
                                                					
                        // The type is replaced so that the mapper lookup below finds the mapper
                        // for the concrete area rather than for RelevantArea.
                        entity = area;
                        entityType = area.GetType();
                    }
                    else if (entityType == typeof(Port))
                    {
                        // A delete needs only the ID, so the Port is kept as it is. The type still
                        // changes to AreaPort so that the AreaPort mapper deletes by the port's
                        // ID.
                        if (updateOp.ModificationType != ModificationType.Deleted)
                        {
                            Port port = (Port)entity;
                            Area parentArea = null;
                            if (port.ParentID > 0)
                            {
                                parentArea = (Area)AreaPortMapper.Instance.Find(port.ParentID, connTran);
                                if (parentArea == null) { throw new ApplicationException("Couldn't find parent Port with this ID: " + port.ParentID.ToString()); }
                            }

                            Area area = new AreaPort(port.ID, port.UNLOCCODE, port.Name, parentArea);
                            entity = area;
                        }
                        entityType = typeof(AreaPort);
                    }
                    
                    Assembly assembly = Assembly.GetAssembly(typeof(FAOSpeciesMapper));
                    // The mapper is found by reflection over the assembly that contains
                    // FAOSpeciesMapper; an entity type with no mapper there stops the whole
                    // update.
                    AbstractMapper dataMapper = AbstractMapper.GetMapperForDomainObjectType(assembly, entityType);
                    if (dataMapper == null) { throw new ApplicationException("Couldn't find Data Mapper for this type: " + entityType.ToString()); }
                    
                    // Only Added, Updated and Deleted do anything; any other value is skipped but
                    // still counts toward progress.
                    switch (updateOp.ModificationType)
                    {
                        case ModificationType.Added:
                            dataMapper.Insert(entity, connTran);
                            break;
                        case ModificationType.Updated:
                            dataMapper.Update(entity, connTran);
                            break;
                        case ModificationType.Deleted:
                            dataMapper.Delete(entity.ID, connTran);
                            break;
                    }
                    if (UpdateProgressEvent != null)
                    {
                        // The percent uses the index before the current operation is counted. With
                        // 4 operations it reports 0, 25, 50 and 75, never 100; UpdateEndedEvent
                        // signals completion.
                        Int32 percent = (Int32)((Single)i / (Single)totalOpCount * 100.0);
                        UpdateProgressEvent.Invoke(this, percent);
                    }
                }
                // The version is written inside the transaction, so it advances only if every
                // operation commits. Later packages with this version or a lower one are then
                // rejected.
                ApplicationUserSettings.SetEntitiesDBDataVersion(update.EntitiesDataVersion, connTran);
                respMSG = new DBEntitiesUpdateDataResponseMessage(DBEntitesUpdateResponseErrorCodesEnum.None, null);

                AbstractMapper.CommitTransaction(connTran);

                //Send ACK and remove serialized log just after Trans commit
                SendDBEntitiesUpdateDataResponseMessage(respMSG);
                if (UpdateEndedEvent != null) { UpdateEndedEvent.Invoke(this, EventArgs.Empty);}
            }
            catch (Exception ex)
            {
                // Rolling back undoes every operation applied so far and the version write, so the
                // stored data version stays as it was.
                AbstractMapper.RollbackTransaction(connTran);

                String errMsg = Resources.ErrorUpdatingDB + " ";
                
                // The log uses the zero-based index i, while the message shown through
                // ErrorUpdatingEvent below uses i + 1.
                if(updateOp != null){ errMsg += String.Format("Op Nº: {0}, Entity failed to update: {1}, update type: {2}.", i, updateOp.EntityType, updateOp.ModificationType); }
                Logger.WriteError(errMsg, ex);
                
                Exception innerEx = ex;
                // The innermost exception usually holds the most specific reason, and that reason
                // is what the response reports.
                while (innerEx.InnerException != null){ innerEx = innerEx.InnerException; }
                
                String returnMsg = "Op: " + i.ToString() + ", " + innerEx.Message;
                // For example, if the limit were 10, "Op: 3, timeout expired" would become "Op: 3,
                // tim".
                if (returnMsg.Length > DBEntitiesUpdateDataResponseMessage.ErrorMessageMaxLength)
                { returnMsg = returnMsg.Remove(DBEntitiesUpdateDataResponseMessage.ErrorMessageMaxLength); }
                respMSG = new DBEntitiesUpdateDataResponseMessage(DBEntitesUpdateResponseErrorCodesEnum.UnknownError, returnMsg);
                SendDBEntitiesUpdateDataResponseMessage(respMSG);

                String errorString = (updateOp != null)
                    ? String.Format(Resources.ErrorInOpEntityUpdate, i + 1, updateOp.EntityType, updateOp.ModificationType)
                    : errMsg;
                if (ErrorUpdatingEvent != null) { ErrorUpdatingEvent.Invoke(this, errorString); }
            }

            // This runs after both a commit and a handled failure, so a failed package is dropped
            // rather than retried; only a new package restarts the process.
            this.internalData.NewUpdate = false;
            this.internalData.UpdateOperations = null;
            SaveInternalData();
        }

        /// <summary>
        /// Decodes an incoming package and stores it as the pending update without touching the
        /// database; applying it is left to StartEntitiesDBUpdate.
        /// </summary>
        public void NewEntitiesDBUpdate(BitArray payload)
        {
            DBEntitiesUpdateDataResponseMessage respMSG = null;
            DBEntitiesUpdateDataMessage updateDataMsg = null;
  
            try
            {
                // If decoding fails, the internal data is left unchanged and only an
                // ErrorDeserializingData response is sent.
                updateDataMsg = new DBEntitiesUpdateDataMessage(payload);
            }
            catch (Exception ex)
            {
                Logger.WriteError("Error deserializing entities update pack.", ex);
                Exception innerEx = ex;
                while (innerEx.InnerException != null){ innerEx = innerEx.InnerException; }
                
                String returnMsg = innerEx.Message;
            
                if (returnMsg.Length > DBEntitiesUpdateDataResponseMessage.ErrorMessageMaxLength){ returnMsg = returnMsg.Remove(DBEntitiesUpdateDataResponseMessage.ErrorMessageMaxLength); }
                
                respMSG = new DBEntitiesUpdateDataResponseMessage(
                        DBEntitesUpdateResponseErrorCodesEnum.ErrorDeserializingData, returnMsg);
                SendDBEntitiesUpdateDataResponseMessage(respMSG);
                return;
            }

            //Fill internal update to start it 
            this.internalData.NewUpdate = false; //Very important in case of bug in deserialization
            // This overwrites any earlier pending package, even one that was never applied.
            this.internalData.EntitiesStructVersion = updateDataMsg.DBEntitiesStructVersion;
            this.internalData.EntitiesDataVersion = updateDataMsg.DBEntitiesDataVersion;
            this.internalData.UpdateOperations = updateDataMsg.EntitiesData;
            
            // The check has already sent the failure response. NewUpdate stays false, but the
            // rejected operations remain in memory until they are replaced.
            if (!CheckEntitiesUpdateVersion(this.internalData)) { return; }

            this.internalData.NewUpdate = true;

            try
            {
                // Saving lets the pending update survive a restart. If saving fails, NewUpdate is
                // still true in memory and an ErrorSavingData response is sent.
                SaveInternalData();
            }
            catch (Exception ex)
            {
                Logger.WriteError("Error saving entities update pack to install in next app restart.", ex);
                Exception innerEx = ex;
                while (innerEx.InnerException != null){ innerEx = innerEx.InnerException; }
                
                String returnMsg = innerEx.Message;
            
                if (returnMsg.Length > DBEntitiesUpdateDataResponseMessage.ErrorMessageMaxLength){ returnMsg = returnMsg.Remove(DBEntitiesUpdateDataResponseMessage.ErrorMessageMaxLength); }
                
                respMSG = new DBEntitiesUpdateDataResponseMessage(
                        DBEntitesUpdateResponseErrorCodesEnum.ErrorSavingData, returnMsg);
                SendDBEntitiesUpdateDataResponseMessage(respMSG);
                return;
            }

            // Subscribers decide when to call StartEntitiesDBUpdate; this method does not start
            // the update.
            if (NewUpdateEvent != null) 
            {
                NewUpdateEvent.Invoke(this, EventArgs.Empty);                
            }         
        }
        #endregion

        #region Auxiliary methods
        /// <summary>
        /// A missing file or a load error keeps the current internalData, which is the defaults
        /// when called from Initialize.
        /// </summary>
        private void LoadInternalData()
        {
            String curFile = InternalDataFolderPath + "\\" + internalDataFile;
            if (!File.Exists(curFile)) { return; }
            try
            {
                using (FileStream stream = new FileStream(curFile, FileMode.Open, FileAccess.Read))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    this.internalData = (UpdatesManagerInternalData)formatter.Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteError("Error loading UpdatesManager internal data.", ex);
            }
        }

        /// <summary>
        /// The Updates folder is created on demand. FileMode.Create replaces the whole file each
        /// time, and exceptions reach the caller.
        /// </summary>
        private void SaveInternalData()
        {
            String curFile = InternalDataFolderPath + "\\" + internalDataFile;
            if (!String.IsNullOrEmpty(InternalDataFolderPath) && !Directory.Exists(InternalDataFolderPath))
            { 
                Directory.CreateDirectory(InternalDataFolderPath); 
            }               

            using (FileStream stream = new FileStream(curFile, FileMode.Create, FileAccess.Write))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, this.internalData);
            }
        }

        /// <summary>
        /// Sends the response if communications are ready and clears any pending one; otherwise
        /// stores it as pending. The state is saved in both cases, so a pending response survives a
        /// restart.
        /// </summary>
        private void SendDBEntitiesUpdateDataResponseMessage(DBEntitiesUpdateDataResponseMessage resp)
        {
            try
            {
                if (CommunicationsManager.Instance.Initialized)
                {
                    CommunicationsManager.Instance.SendMessage(MessageTypeEnum.DBEntitiesUpdateDataResponse, "", Resources.DBEntitiesUpdateDataResponse, resp.Serialize(), false, "", 0);
                    this.internalData.UpdateACKMessage = null;
                    this.internalData.IsUpdateACKToSent = false;
                    SaveInternalData();
                }
                else
                {
                    this.internalData.UpdateACKMessage = resp;
                    this.internalData.IsUpdateACKToSent = true;
                    SaveInternalData();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteError("Error sending DB update response message", ex);
                // The error is rethrown after logging. Inside the catch of StartEntitiesDBUpdate
                // this skips the events and the reset that follow.
                throw;
            }
        }

        /// <summary>
        /// Accepts a package only if its struct version equals 7 exactly and its data version is
        /// strictly greater than the stored one. For example, with 12 stored, 12 is rejected and 13
        /// accepted. Each rejection sends its own response code.
        /// </summary>
        private Boolean CheckEntitiesUpdateVersion(UpdatesManagerInternalData update)
        {
            DBEntitiesUpdateDataResponseMessage respMSG = null;

            if (update.EntitiesStructVersion != 7)
            {
                String errMsg = String.Format("LORVORIX v:{0} Update v:{1}", 7, update.EntitiesStructVersion);
                Logger.WriteError("Error updating entities DB, invalid entities struct version - " + errMsg);
                respMSG = new DBEntitiesUpdateDataResponseMessage(DBEntitesUpdateResponseErrorCodesEnum.InvalidEntitiesStructVersion, errMsg);
                SendDBEntitiesUpdateDataResponseMessage(respMSG);

                return false;
            }

            if (update.EntitiesDataVersion <= ApplicationUserSettings.EntitiesDBDataVersion)
            {
                String errMsg = String.Format("LORVORIX v:{0} Update v:{1}", ApplicationUserSettings.EntitiesDBDataVersion, update.EntitiesDataVersion);
                Logger.WriteError("Error updating entities DB, invalid entities data version - " + errMsg);
                respMSG = new DBEntitiesUpdateDataResponseMessage(DBEntitesUpdateResponseErrorCodesEnum.InvalidEntitiesDataVersion, errMsg);
                SendDBEntitiesUpdateDataResponseMessage(respMSG);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Resends the response that was stored while communications were unavailable, possibly one
        /// loaded from the file after a restart.
        /// </summary>
        private void Instance_CommunicationManagerInitializedEvent(object sender, EventArgs e)
        {
            if (this.internalData.IsUpdateACKToSent)
            {
                SendDBEntitiesUpdateDataResponseMessage(this.internalData.UpdateACKMessage);
            }
        }
        #endregion
    }
}

-- Template of the user database (DataBase/database_user.mdb), built into an SQLite file by the project's
-- BuildDataBases target; the OleDb stand-in (stubs/OleDb) opens it where the code asks for Jet.
-- Types are the Jet ones in the names that Mono.Data.Sqlite reads back to the same .NET types:
-- INT = Long (Int32), SMALLINT = Integer, DOUBLE, REAL = Single, BIT = Yes/No, DATETIME, TEXT, BLOB = OLE Object.
-- INTEGER PRIMARY KEY is Jet's AutoNumber (read back as Int32). The mappers read by ordinal: ID first,
-- then their TableColumnsNames in order.

-- Mappers (001's AbstractMapper)
CREATE TABLE [Users] (ID INTEGER PRIMARY KEY, UserName TEXT, PasswordEncrypted TEXT, Type INT, Deleted BIT, RememberPassword BIT, LoginName TEXT, Address TEXT);
CREATE TABLE [UserSettings] (ID INTEGER PRIMARY KEY, SettingName TEXT, SettingValue TEXT);
CREATE TABLE [UserEvent] (ID INTEGER PRIMARY KEY, Enabled BIT, CreationDate DATETIME, Description TEXT, TriggerDate DATETIME, LastDismissDate DATETIME, Recurrence BIT, RecurrenceType INT, RecMonday BIT, RecTuesday BIT, RecWednesday BIT, RecThursday BIT, RecFriday BIT, RecSaturday BIT, RecSunday BIT, RecDay INT, RecMonth INT, AllUsers BIT, UserID INT);
CREATE TABLE [OperationEvent] (ID INTEGER PRIMARY KEY, OperationID INT, LastMainStateEnter DATETIME, Dismissed BIT, CreatedDate DATETIME);
CREATE TABLE [MostUsedSpecies] (ID INTEGER PRIMARY KEY);
CREATE TABLE [OutboxMessage] (ID INTEGER PRIMARY KEY, MTM_ID INT, TripID INT, PayloadData BLOB, RequestACK BIT, Latitude DOUBLE, Longitude DOUBLE, MessageType SMALLINT, DateHour DATETIME, MsgSentState SMALLINT, CommChannelMsgID DECIMAL, MsgText TEXT, MsgDesc TEXT, MsgArea TEXT, FatherID INT, LastResendDateHour DATETIME);
CREATE TABLE [ChatTextMessage] (ID INTEGER PRIMARY KEY, MessageText TEXT, MessageDateTime DATETIME, MessageDirection INT, DeliveryState INT, CommMessageID INT, Deleted BIT);
CREATE TABLE [Report] (ID INTEGER PRIMARY KEY, MessageID INT, OriginalMessageID INT, DeleteMessageID INT, TripID INT, GUIID INT, StateID INT, SerializedData BLOB, CreationDateTimeUTC DATETIME, OriginalReportID INT, DataIsInvalid BIT, ReasonToCorrectOrDelete TEXT, DeliveryStateID INT, DeliveryErrorCodeID INT, DeliveryErrorMessage TEXT);
CREATE TABLE [ReportExportOperation] (ID INTEGER PRIMARY KEY, ExportDate DATETIME, UserID INT, TripID INT);
CREATE TABLE [ReportExportOperation_Report] (ID INTEGER PRIMARY KEY, ReportExportOperationID INT, ReportID INT);
CREATE TABLE [AuditOperation] (ID INTEGER PRIMARY KEY, DateAndTime DATETIME, UserID INT, OperationCode INT, Description TEXT);
CREATE TABLE [MyRoute] (ID INTEGER PRIMARY KEY, Latitude DOUBLE, Longitude DOUBLE, DateTime DATETIME, TripID INT);

-- DataAccess.cs
CREATE TABLE [Trip] (ID INTEGER PRIMARY KEY, DeparturePortID INT, ArrivalPortID INT, TripName TEXT, DepartureDate DATETIME, ArrivalDate DATETIME, AnticipatedActivityID INT, TripEnded BIT, ReportDestinationEntitiesIDs TEXT, RelevantAreaFROID INT, RelevantAreaEffortZoneID INT, RelevantAreaStatRectID INT, RelevantAreaEconomicZoneID INT);
CREATE TABLE [StockOperation] (ID INTEGER PRIMARY KEY, TripID INT, Type INT, State INT, OperationDate DATETIME, Latitude DOUBLE, Longitude DOUBLE, GUIID INT, RelevantAreaFROID INT, RelevantAreaEffortZoneID INT, RelevantAreaStatRectID INT, RelevantAreaEconomicZoneID INT, SerializedData BLOB, CreationDateTimeUTC DATETIME, ReasonToCorrectOrDelete TEXT);
CREATE TABLE [StockOperation_Specie] (ID INTEGER PRIMARY KEY, SpecieID INT, StockOperationID INT);
CREATE TABLE [Specie] (ID INTEGER PRIMARY KEY, FAOSpecieID INT, WeightOfFishKg DOUBLE, NumberOfFish INT, WeightHeldInNetsKg DOUBLE, NumberHeldInNets INT, FishProcessingID INT, NumberOfPackingUnits INT, FAOGearTypeID INT, RelevantAreaFROID INT, RelevantAreaEffortZoneID INT, RelevantAreaStatRectID INT, RelevantAreaEconomicZoneID INT);
CREATE TABLE [Report_Operation] (ID INTEGER PRIMARY KEY, OperationID INT, ReportID INT);
CREATE TABLE [FishingGearOnBoard] (ID INTEGER PRIMARY KEY, AverageNetHeightMeters INT, AverageNetLengthMeters INT, AverageNumberOfHooks INT, Capacity INT, Deleted BIT, IsGillnet BIT, MeshSizeMillimetres INT, GearName TEXT, NumberOfFleets INT, NumberOfNets INT, GearTypeID INT, TrawlTypeID INT, QuantityOfGear INT, TotalLengthOfGear INT);
CREATE TABLE [FishProcessingsUsed] (ID INTEGER PRIMARY KEY, AvgWeightPerPackingUnitKg DOUBLE, FishFreshnessTypeID INT, FishPackagingTypeID INT, FishPresentationTypeID INT, Deleted BIT, FishStateOfPreservationTypeID INT, FishProcessingName TEXT);
CREATE TABLE [EntryRegionDateTime] (ID INTEGER PRIMARY KEY, Region INT, DateTimeOfEntry DATETIME);
CREATE TABLE [ReportsSerialNumbers] (ID INTEGER PRIMARY KEY, RelevantArea TEXT, SerialNumber INT, SerialNumberYear INT);

-- DataAccess.cs, older report and message tables (still read by its older methods)
CREATE TABLE [Stock] (StockID INTEGER PRIMARY KEY, Trip INT, Operation TEXT, OtherShipRC TEXT, Port TEXT, Latitude DOUBLE, Longitude DOUBLE, OperationDate DATETIME, Reported BIT, MainArea TEXT, SubArea TEXT);
CREATE TABLE [StockDetail] (StockDetailID INTEGER PRIMARY KEY, StockID INT, SpecieAlphaCode TEXT, Quantity DOUBLE);
CREATE TABLE [SHEELMessagesToSend] (MessageID INTEGER PRIMARY KEY, MessageDate DATETIME, MessageSequenceNumber INT, State TEXT);
CREATE TABLE [MessagesOutbox] (MessageID INTEGER PRIMARY KEY, MessageText TEXT, MTMNumber INT, State INT, Description TEXT, Latitude DOUBLE, Longitude DOUBLE, AckRequest BIT, AckConfirmed BIT, MessageDate DATETIME, MessageBin BLOB, TripID INT, RelevantArea TEXT, FatherMessageID INT);
CREATE TABLE [CatchReport] (SequenceNumber INTEGER PRIMARY KEY, MessageID INT, CorrectionMessageID INT, Trip INT, TripNumber INT, ReportDate DATETIME, ReportSerialNumber INT, RelevantArea TEXT, Latitude TEXT, Longitude TEXT, MasterName TEXT, FishingDays INT, FishingZone TEXT, LicencaCantarilho TEXT, SvalbardAuthorization TEXT);
CREATE TABLE [CatchOnEntry] (SequenceNumber INTEGER PRIMARY KEY, MessageID INT, CorrectionMessageID INT, Trip INT, TripNumber INT, ReportDate DATETIME, ReportSerialNumber INT, RelevantArea TEXT, Latitude TEXT, Longitude TEXT, MasterName TEXT, DirectedSpecies TEXT, StartOfFishingDate DATETIME, StartOfFishingZone TEXT, Subarea TEXT, SvalbardAuthorization TEXT);
CREATE TABLE [CatchOnExit] (SequenceNumber INTEGER PRIMARY KEY, MessageID INT, CorrectionMessageID INT, Trip INT, TripNumber INT, ReportDate DATETIME, ReportSerialNumber INT, RelevantArea TEXT, Latitude TEXT, Longitude TEXT, MasterName TEXT, FishingDays INT, FishingZone TEXT, PortOfLanding TEXT, SvalbardAuthorization TEXT);
CREATE TABLE [PortOfLandingReport] (SequenceNumber INTEGER PRIMARY KEY, MessageID INT, CorrectionMessageID INT, Trip INT, TripNumber INT, ReportDate DATETIME, ReportSerialNumber INT, RelevantArea TEXT, Latitude DOUBLE, Longitude DOUBLE, MasterName TEXT, CallAtPort DATETIME, CostalState TEXT, PortName TEXT, SvalbardAuthorization TEXT);
CREATE TABLE [Transhipment] (SequenceNumber INTEGER PRIMARY KEY, MessageID INT, CorrectionMessageID INT, Trip INT, TripNumber INT, ReportDate DATETIME, ReportSerialNumber INT, Latitude TEXT, Longitude TEXT, MasterName TEXT, MainArea TEXT, FromVessel TEXT, ToVessel TEXT, PredictedOperationDate DATETIME, SvalbardAuthorization TEXT);
CREATE TABLE [TranshipmentDetails] (TranshipmentDetailID INTEGER PRIMARY KEY, TranshipmentID INT, SpecieAlphaCode TEXT, Quantity DOUBLE);
CREATE TABLE [CatchReportCatchSpecies] (ID INTEGER PRIMARY KEY, CatchReportSeqNumber INT, SpecieAlphaCode TEXT, Quantity DOUBLE, SubArea TEXT);
CREATE TABLE [CatchOnEntryOnboardSpecies] (ID INTEGER PRIMARY KEY, CatchReportSeqNumber INT, SpecieAlphaCode TEXT, Quantity DOUBLE, SubArea TEXT);
CREATE TABLE [CatchOnExitCatchSpecies] (ID INTEGER PRIMARY KEY, CatchReportSeqNumber INT, SpecieAlphaCode TEXT, Quantity DOUBLE, SubArea TEXT);
CREATE TABLE [PortOfLandingReportOnboardQuantity] (ID INTEGER PRIMARY KEY, CatchReportSeqNumber INT, SpecieAlphaCode TEXT, Quantity DOUBLE, SubArea TEXT);
CREATE TABLE [PortOfLandingReportUnloadedSpecies] (ID INTEGER PRIMARY KEY, CatchReportSeqNumber INT, SpecieAlphaCode TEXT, Quantity DOUBLE, SubArea TEXT);

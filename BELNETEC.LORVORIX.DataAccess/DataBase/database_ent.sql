-- Template of the entities database (DataBase/database_ent.mdb): the reference tables and a few of their rows,
-- built into an SQLite file by the project's BuildDataBases target (types as in database_user.sql).
-- The rows are public facts in their plainest form (FAO ASFIS species, ISSCFG gear, UN/LOCODE ports,
-- ISO 3166 countries, ICES rectangles, EU ERS codes); area outlines are coarse bounding boxes.

CREATE TABLE [ApplicationSettings] (ID INTEGER PRIMARY KEY, SettingName TEXT, SettingValue TEXT);
CREATE TABLE [AreaColor] (ID INTEGER PRIMARY KEY, Name TEXT, R TINYINT, G TINYINT, B TINYINT, A TINYINT);
CREATE TABLE [AreaDelimitations] (ID INTEGER PRIMARY KEY, LatitudeMin DOUBLE, LongitudeMin DOUBLE, LatitudeMax DOUBLE, LongitudeMax DOUBLE);
CREATE TABLE [AreaDelimitationVertices] (ID INTEGER PRIMARY KEY, DelimitationID INT, VertexID INT, Latitude DOUBLE, Longitude DOUBLE);
CREATE TABLE [AreaReportPeriodes] (ID INTEGER PRIMARY KEY, AreaID INT, CatchOnEntryMinimumPeriode DOUBLE, CatchOnEntryMaximumPeriode DOUBLE, CatchOnExitMinimumPeriode DOUBLE, CatchOnExitMaximumPeriode DOUBLE, CatchFirstReport DOUBLE, CatchDayOfWeek TEXT);
CREATE TABLE [Areas (FROs)] (ID INTEGER PRIMARY KEY, ParentID INT, Code TEXT, NeedsReport BIT, NativeName TEXT, Name_PT TEXT, Name_EN TEXT, DelimitationID INT, DrawOnGIS BIT, AreaColorID INT, ReportDestinationEntityID INT);
CREATE TABLE [Areas (EconomicZones)] (ID INTEGER PRIMARY KEY, ParentID INT, Code TEXT, NeedsReport BIT, NativeName TEXT, Name_PT TEXT, Name_EN TEXT, DelimitationID INT, DrawOnGIS BIT, AreaColorID INT, ReportDestinationEntityID INT);
CREATE TABLE [Areas (EffortZones)] (ID INTEGER PRIMARY KEY, ParentID INT, Code TEXT, NeedsReport BIT, NativeName TEXT, Name_PT TEXT, Name_EN TEXT, DelimitationID INT, DrawOnGIS BIT, AreaColorID INT, ReportDestinationEntityID INT);
CREATE TABLE [Areas (StatisticalRectangles)] (ID INTEGER PRIMARY KEY, ParentID INT, Code TEXT, NeedsReport BIT, NativeName TEXT, Name_PT TEXT, Name_EN TEXT, DelimitationID INT, DrawOnGIS BIT, AreaColorID INT, ReportDestinationEntityID INT);
CREATE TABLE [Areas (Ports)] (ID INTEGER PRIMARY KEY, ParentID INT, Code TEXT, NeedsReport BIT, NativeName TEXT, Name_PT TEXT, Name_EN TEXT, DelimitationID INT, DrawOnGIS BIT, AreaColorID INT, ReportDestinationEntityID INT);
CREATE TABLE [Areas (Countries)] (ID INTEGER PRIMARY KEY, ParentID INT, Code TEXT, NeedsReport BIT, NativeName TEXT, Name_PT TEXT, Name_EN TEXT, DelimitationID INT, DrawOnGIS BIT, AreaColorID INT, ReportDestinationEntityID INT);
CREATE TABLE [Areas (Other)] (ID INTEGER PRIMARY KEY, ParentID INT, Code TEXT, NeedsReport BIT, NativeName TEXT, Name_PT TEXT, Name_EN TEXT, DelimitationID INT, DrawOnGIS BIT, AreaColorID INT, ReportDestinationEntityID INT);
CREATE TABLE [Areas (FROs) - Restrictions] (ID INTEGER PRIMARY KEY, ReportDestinationEntityGroupID INT, AreaID INT);
CREATE TABLE [Areas (EconomicZones) - Restrictions] (ID INTEGER PRIMARY KEY, ReportDestinationEntityGroupID INT, AreaID INT);
CREATE TABLE [Areas (EffortZones) - Restrictions] (ID INTEGER PRIMARY KEY, ReportDestinationEntityGroupID INT, AreaID INT);
CREATE TABLE [Areas (StatisticalRectangles) - Restrictions] (ID INTEGER PRIMARY KEY, ReportDestinationEntityGroupID INT, AreaID INT);
CREATE TABLE [Areas (Ports) - Restrictions] (ID INTEGER PRIMARY KEY, ReportDestinationEntityGroupID INT, AreaID INT);
CREATE TABLE [Areas (Countries) - Restrictions] (ID INTEGER PRIMARY KEY, ReportDestinationEntityGroupID INT, AreaID INT);
CREATE TABLE [Areas (Other) - Restrictions] (ID INTEGER PRIMARY KEY, ReportDestinationEntityGroupID INT, AreaID INT);
CREATE TABLE [ReportDestinationEntityGroups] (ID INTEGER PRIMARY KEY, Code TEXT, Name_PT TEXT, Name_EN TEXT);
CREATE TABLE [ReportDestinationEntities] (ID INTEGER PRIMARY KEY, ReportDestinationEntityGroupID INT, Code TEXT, Name_PT TEXT, Name_EN TEXT);
CREATE TABLE [FAOVesselTypes] (ID INTEGER PRIMARY KEY, Code TEXT, AlphaCode TEXT, Name_PT TEXT, Name_EN TEXT);
CREATE TABLE [FAOGearTypes] (ID INTEGER PRIMARY KEY, ISSCFGCode TEXT, AlphaCode TEXT, Name_PT TEXT, Remarks_PT TEXT, Name_EN TEXT, Remarks_EN TEXT, FAOGearTypeClassificationID INT);
CREATE TABLE [FAOGearType] (ID INTEGER PRIMARY KEY, FaoAlphaCode TEXT, Description TEXT, PictureFilename TEXT);
CREATE TABLE [GearTrawlTypes] (ID INTEGER PRIMARY KEY, Description_PT TEXT, Description_EN TEXT);
CREATE TABLE [GearProblemTypes] (ID INTEGER PRIMARY KEY, Description_PT TEXT, Description_EN TEXT);
CREATE TABLE [FAOSpecies] (ID INTEGER PRIMARY KEY, AlphaCode TEXT, ISSCAAPGroupID INT, TaxonomicCode TEXT, Name_PT TEXT, Name_EN TEXT, ScientificName TEXT, ASFISAuthorID INT, ASFISFamilyID INT, ASFISOrderID INT);
CREATE TABLE [TargetSpecieTypes] (ID INTEGER PRIMARY KEY, Code TEXT, Description_PT TEXT, Description_EN TEXT);
CREATE TABLE [VesselActivities] (ID INTEGER PRIMARY KEY, EUAlphaCode TEXT, NORAlphaCode TEXT, NAFOAlphaCode TEXT, NEAFCAlphaCode TEXT, Description_PT TEXT, Description_EN TEXT);
CREATE TABLE [ReportSenderTypes] (ID INTEGER PRIMARY KEY, Code TEXT, Description_PT TEXT, Description_EN TEXT);
CREATE TABLE [ReturnToPortReasons] (ID INTEGER PRIMARY KEY, Code TEXT, Description_PT TEXT, Description_EN TEXT);
CREATE TABLE [NORStockSpecifications] (ID INTEGER PRIMARY KEY, Code TEXT, SpeciesCodeNOR TEXT, Name_PT TEXT, Name_EN TEXT, ScientificName TEXT);
CREATE TABLE [ControlPoints] (ID INTEGER PRIMARY KEY, Code TEXT, Name TEXT);
CREATE TABLE [FishFreshnessCategories] (ID INTEGER PRIMARY KEY, Code TEXT, Description_PT TEXT, Description_EN TEXT);
CREATE TABLE [FishPreservationStates] (ID INTEGER PRIMARY KEY, Code TEXT, Description_PT TEXT, Description_EN TEXT);
CREATE TABLE [FishPresentationTypes] (ID INTEGER PRIMARY KEY, Code TEXT, Description_PT TEXT, Description_EN TEXT);
CREATE TABLE [FishPackagingTypes] (ID INTEGER PRIMARY KEY, Code TEXT, Description_PT TEXT, Description_EN TEXT);
CREATE TABLE [FishConversionFactors] (ID INTEGER PRIMARY KEY, ReportDestinationEntityGroupID INT, ReportDestinationEntityID INT, FishPreservationStateID INT, FAOSpeciesID INT, FishPresentationTypeID INT, ConversionFactor DOUBLE);
CREATE TABLE [BasicFishProcessingTypes] (ID INTEGER PRIMARY KEY, Code TEXT, Description_PT TEXT, Description_EN TEXT);
CREATE TABLE [DiscardReasons] (ID INTEGER PRIMARY KEY, Code TEXT, Description_PT TEXT, Description_EN TEXT);
CREATE TABLE [CCIReportResponseErrors] (ID INTEGER PRIMARY KEY, Description_PT TEXT);
CREATE TABLE [MARStateType] (ID INTEGER PRIMARY KEY, Code TEXT, Designation TEXT, Active BIT);

INSERT INTO [ApplicationSettings] VALUES (1, 'DBDataVersion', '1');

INSERT INTO [ReportDestinationEntityGroups] VALUES (1, 'EU', 'União Europeia', 'European Union'), (2, 'NOR', 'Noruega', 'Norway'), (3, 'NAFO', 'NAFO', 'NAFO'), (4, 'NEAFC', 'NEAFC', 'NEAFC');
INSERT INTO [ReportDestinationEntities] VALUES (28, 1, 'PRT', 'Portugal', 'Portugal'), (31, 3, 'NAFO', 'Secretariado da NAFO', 'NAFO Secretariat'), (32, 4, 'NEAFC', 'Secretariado da NEAFC', 'NEAFC Secretariat'), (21, 2, 'NOR', 'Direção das Pescas da Noruega', 'Norwegian Directorate of Fisheries');

INSERT INTO [AreaColor] VALUES (1, 'FRO', 0, 0, 255, 64), (2, 'EconomicZone', 255, 165, 0, 64), (3, 'StatisticalRectangle', 128, 128, 128, 32);
-- Bounding boxes, each with its four corners as vertices.
INSERT INTO [AreaDelimitations] VALUES (1, 35.0, -80.0, 78.1667, -42.0), (2, 36.0, -42.0, 90.0, 51.0), (3, 34.6, -15.0, 42.2, -7.5), (4, 54.0, 0.0, 54.5, 1.0), (5, 54.5, 0.0, 55.0, 1.0);
INSERT INTO [AreaDelimitationVertices] (DelimitationID, VertexID, Latitude, Longitude) VALUES
 (1, 1, 35.0, -80.0), (1, 2, 78.1667, -80.0), (1, 3, 78.1667, -42.0), (1, 4, 35.0, -42.0),
 (2, 1, 36.0, -42.0), (2, 2, 90.0, -42.0), (2, 3, 90.0, 51.0), (2, 4, 36.0, 51.0),
 (3, 1, 34.6, -15.0), (3, 2, 42.2, -15.0), (3, 3, 42.2, -7.5), (3, 4, 34.6, -7.5),
 (4, 1, 54.0, 0.0), (4, 2, 54.5, 0.0), (4, 3, 54.5, 1.0), (4, 4, 54.0, 1.0),
 (5, 1, 54.5, 0.0), (5, 2, 55.0, 0.0), (5, 3, 55.0, 1.0), (5, 4, 54.5, 1.0);
INSERT INTO [Areas (FROs)] VALUES (1, 0, 'NAFO', 1, 'NAFO', 'Área da Convenção NAFO', 'NAFO Convention Area', 1, 1, 1, 31), (2, 0, 'NEAFC', 1, 'NEAFC', 'Área da Convenção NEAFC', 'NEAFC Convention Area', 2, 1, 1, 32);
INSERT INTO [Areas (EconomicZones)] VALUES (1, 0, 'PRT', 0, 'Portugal', 'ZEE de Portugal (continente)', 'Portugal EEZ (mainland)', 3, 1, 2, 28);
INSERT INTO [Areas (StatisticalRectangles)] VALUES (1, 0, '37F0', 0, '37F0', '37F0', '37F0', 4, 1, 3, 28), (2, 0, '38F0', 0, '38F0', '38F0', '38F0', 5, 1, 3, 28);
INSERT INTO [Areas (Ports)] VALUES (1, 0, 'PTAVE', 0, 'Aveiro', 'Aveiro', 'Aveiro', NULL, 0, NULL, 28), (2, 0, 'PTLIS', 0, 'Lisboa', 'Lisboa', 'Lisbon', NULL, 0, NULL, 28), (3, 0, 'NOTOS', 0, 'Tromsø', 'Tromsø', 'Tromsø', NULL, 0, NULL, 21);
INSERT INTO [Areas (Countries)] VALUES (184, 0, 'PRT', 0, 'Portugal', 'Portugal', 'Portugal', NULL, 0, NULL, 28), (2, 0, 'ESP', 0, 'España', 'Espanha', 'Spain', NULL, 0, NULL, 28), (3, 0, 'NOR', 0, 'Norge', 'Noruega', 'Norway', NULL, 0, NULL, 21), (4, 0, 'CAN', 0, 'Canada', 'Canadá', 'Canada', NULL, 0, NULL, 31);

INSERT INTO [FAOSpecies] (ID, AlphaCode, ISSCAAPGroupID, Name_PT, Name_EN, ScientificName) VALUES
 (1, 'COD', 32, 'Bacalhau do Atlântico', 'Atlantic cod', 'Gadus morhua'),
 (2, 'HAD', 32, 'Arinca', 'Haddock', 'Melanogrammus aeglefinus'),
 (3, 'HKE', 32, 'Pescada-branca-europeia', 'European hake', 'Merluccius merluccius'),
 (4, 'GHL', 31, 'Alabote-da-Gronelândia', 'Greenland halibut', 'Reinhardtius hippoglossoides'),
 (362, 'RED', 34, 'Cantarilhos', 'Atlantic redfishes nei', 'Sebastes spp'),
 (6, 'SWO', 36, 'Espadarte', 'Swordfish', 'Xiphias gladius');
INSERT INTO [FAOGearTypes] VALUES
 (1, '03.1.2', 'OTB', 'Arrasto de fundo com portas', NULL, 'Bottom otter trawls', NULL, 3),
 (2, '03.2.2', 'OTM', 'Arrasto pelágico com portas', NULL, 'Midwater otter trawls', NULL, 3),
 (3, '07.1.0', 'GNS', 'Redes de emalhar fundeadas', NULL, 'Set gillnets (anchored)', NULL, 7),
 (4, '09.3.1', 'LLS', 'Palangres fundeados', NULL, 'Set longlines', NULL, 9),
 (5, '09.3.2', 'LLD', 'Palangres de deriva', NULL, 'Drifting longlines', NULL, 9);
INSERT INTO [GearTrawlTypes] VALUES (1, 'Arrasto simples', 'Single trawl'), (2, 'Arrasto duplo', 'Twin trawl');
INSERT INTO [GearProblemTypes] VALUES (1, 'Arte perdida', 'Lost gear'), (2, 'Arte danificada', 'Damaged gear');
INSERT INTO [TargetSpecieTypes] VALUES (1, 'DEM', 'Demersais', 'Demersal'), (2, 'PEL', 'Pelágicos', 'Pelagic');
INSERT INTO [VesselActivities] VALUES (1, 'GUD', 'GUD', 'GUD', 'GUD', 'Navio de guarda', 'Guard ship'), (2, 'STE', 'STE', 'STE', 'STE', 'Em trânsito', 'Steaming'), (3, 'ANC', 'ANC', 'ANC', 'ANC', 'Fundeado', 'Anchored'), (4, 'DRI', 'DRI', 'DRI', 'DRI', 'À deriva', 'Drifting'), (5, 'FIS', 'FIS', 'FIS', 'FIS', 'Pesca', 'Fishing'), (6, 'REL', 'REL', 'REL', 'REL', 'Relocalização', 'Relocation'), (7, 'SCR', 'SCR', 'SCR', 'SCR', 'Investigação científica', 'Scientific research');
INSERT INTO [ReportSenderTypes] VALUES (1, 'MAS', 'Mestre', 'Master'), (2, 'AGE', 'Agente', 'Agent');
INSERT INTO [ReturnToPortReasons] VALUES (1, 'LAN', 'Descarga', 'Landing'), (2, 'SHE', 'Abrigo', 'Shelter'), (3, 'REF', 'Reabastecimento', 'Refuelling'), (4, 'REP', 'Reparação', 'Repair');
INSERT INTO [FishFreshnessCategories] VALUES (1, 'E', 'Extra', 'Extra'), (2, 'A', 'A', 'A'), (3, 'B', 'B', 'B');
INSERT INTO [FishPreservationStates] VALUES (1, 'FRE', 'Fresco', 'Fresh'), (2, 'FRO', 'Congelado', 'Frozen'), (3, 'SAL', 'Salgado', 'Salted');
INSERT INTO [FishPresentationTypes] VALUES (1, 'WHL', 'Inteiro', 'Whole'), (2, 'GUT', 'Eviscerado', 'Gutted'), (3, 'GUH', 'Eviscerado e descabeçado', 'Gutted and headed'), (4, 'FIL', 'Filetes', 'Filleted');
INSERT INTO [FishPackagingTypes] VALUES (1, 'BOX', 'Caixas', 'Boxes'), (2, 'CRT', 'Cartões', 'Cartons'), (3, 'BLC', 'Blocos', 'Blocks'), (4, 'BGS', 'Sacos', 'Bags');
INSERT INTO [FishConversionFactors] VALUES (1, 1, 28, 1, 1, 1, 1.0), (2, 1, 28, 1, 1, 2, 1.17);
INSERT INTO [BasicFishProcessingTypes] VALUES (1, 'WHL', 'Inteiro', 'Whole'), (2, 'GUT', 'Eviscerado', 'Gutted');
INSERT INTO [DiscardReasons] VALUES (1, 'BMS', 'Abaixo do tamanho mínimo', 'Below minimum size'), (2, 'OTH', 'Outra', 'Other');
INSERT INTO [CCIReportResponseErrors] VALUES (33, 'Erro de formato'), (41, 'Relatório duplicado');
-- Control points are sent by their ID (4 bits): two numbered placeholders. MAR states are sent by their 3-letter code.
INSERT INTO [ControlPoints] VALUES (1, 'CP1', 'Control point 1'), (2, 'CP2', 'Control point 2');
INSERT INTO [MARStateType] VALUES (1, 'ALI', 'Alive', 1), (2, 'INJ', 'Injured', 1), (3, 'DEA', 'Dead', 1);

-- p-Cal.db3: calibration data and preferences (TalneRoSQLiteDatabase, TalneRoDataSet).
-- The build makes Data/p-Cal.db3 from this file with sqlite3; later changes go into
-- Config/SQLScripts/p-Cal_<n>.sql, which DBUpdateService applies over DBVersion (T_SystemSet ID 31).
CREATE TABLE T_SystemSet (ID INTEGER PRIMARY KEY, Name TEXT UNIQUE, Value TEXT);
CREATE TABLE T_Users (UserName TEXT PRIMARY KEY, Password TEXT, IsAdmin INTEGER);
CREATE TABLE T_Units (ID INTEGER PRIMARY KEY, FullName TEXT, SimpliedName TEXT, Remark TEXT, Type INTEGER, BaseUnitID INTEGER, Coefficient DECIMAL, IsCustom BOOLEAN);
CREATE TABLE T_Manufacturers (ManufacturerID TEXT PRIMARY KEY, ManufacturerName TEXT, Address TEXT, Website TEXT, Telephone TEXT, Fax TEXT, ContactPerson TEXT, Remark TEXT, CreateDate DATETIME, UpdateDate DATETIME, LastUpdateUser TEXT);
CREATE TABLE T_Customers (CustomerID TEXT PRIMARY KEY, Name TEXT, Address TEXT, Email TEXT, Telephone TEXT, Fax TEXT, ContactPerson TEXT, Remark TEXT, CreateDate DATETIME, UpdateDate DATETIME, LastUpdateUser TEXT);
CREATE TABLE T_Locations (ID TEXT PRIMARY KEY, Name TEXT, Address TEXT, Email TEXT, Telephone TEXT, Fax TEXT, ContactPerson TEXT, Remark TEXT, CreateDate DATETIME, UpdateDate DATETIME, LastUpdateUser TEXT);
CREATE TABLE T_Models (ModelID TEXT PRIMARY KEY, Name TEXT, AssetType INTEGER, PressureLow REAL, PressureHigh REAL, PressureUnitID INTEGER, Resolution REAL, AccuracyType INTEGER, Accuracy REAL, CalibrationInterval INTEGER, CalibrationIntervalUnitID INTEGER, AsFoundProfileID TEXT, AsLeftProfileID TEXT, XmitOutputLow REAL, XmitOutputHigh REAL, XmitOutputUnitID INTEGER, TransferFunction INTEGER, CertTemplatePath TEXT, CreateDate DATETIME, UpdateDate DATETIME, LastUpdateUser TEXT);
CREATE TABLE T_Tolerance (ID INTEGER PRIMARY KEY AUTOINCREMENT, ModelID TEXT, RangeMin REAL, RangeMax REAL, OfReading REAL, OfSpan REAL);
CREATE TABLE T_Profiles (ProfileID TEXT PRIMARY KEY, Name TEXT, AssertType INTEGER, PressureLow REAL, PressureHigh REAL, PressureUnitID INTEGER, CustomFlag INTEGER, IsOverRange INTEGER, CustomPointsData BLOB, UpPoints INTEGER, DownPoints INTEGER, UpCycles INTEGER, DownCycles INTEGER, CreateDate DATETIME, UpdateDate DATETIME, LastUpdateUser TEXT);
CREATE TABLE T_Asset (AssetID TEXT PRIMARY KEY, ParentID TEXT, AssetName TEXT, AssetNo TEXT, AssetType INTEGER, SerialNumber TEXT, DueDate DATETIME, GaugeStatus INTEGER, ModelID TEXT, ManufacturerID TEXT, CustomerID TEXT, LocationID TEXT, CreateDate DATETIME, UpdateDate DATETIME, LastUpdateUser TEXT);
CREATE TABLE T_References (ReferenceID TEXT PRIMARY KEY, Model TEXT, SerialNumber TEXT, ReferenceNo TEXT, CertificateSN TEXT, ManufacturerID TEXT, MeterStatus INTEGER, CalibrationDate DATETIME, DueDate DATETIME, Accuracy TEXT, Resolution TEXT, Remark TEXT, Uncertainty TEXT, ExtendUncertainty TEXT, CreateDate DATETIME, UpdateDate DATETIME, LastUpdateUser TEXT);
CREATE TABLE T_CalibrationData (TaskID TEXT PRIMARY KEY, AssetID TEXT, AsFoundStatus INTEGER, AsLeftStatus INTEGER, AsFoundData BLOB, AsLeftData BLOB, AsFoundDataVersion TEXT, AsLeftDataVersion TEXT, Operator TEXT, LastUpdateDate DATETIME);
CREATE TABLE T_CertificateData (CertID TEXT PRIMARY KEY, CertNo TEXT, CreateDate DATETIME, CalibrationDate DATETIME, ExpirationDate DATETIME, Operator TEXT, AssetType INTEGER, AssetNo TEXT, SerialNumber TEXT, AsFoundStatus INTEGER, AsLeftStatus INTEGER, CertData BLOB);
CREATE TABLE T_Cal_Task (TaskID TEXT PRIMARY KEY, AssetID TEXT, CalDate DATETIME, AsFoundStatus INTEGER, AsLeftStatus INTEGER, Remark TEXT, LastUpdateUser TEXT);
CREATE TABLE T_Cal_Task_Data (SubTaskID TEXT PRIMARY KEY, TaskID TEXT, SubTaskType INTEGER, ProfileID TEXT, ReferenceID TEXT, ExecuteDate DATETIME, Passed INTEGER, STDDecimals INTEGER, UUTDecimals INTEGER, Temperature REAL, TemperatureUnit TEXT, Humidity REAL, AtmosphericPressure REAL, AtmosphericPressureUnit TEXT, CalData BLOB, DecodingClass TEXT, LastUpdateUser TEXT);
CREATE TABLE T_Certificate (CertID TEXT PRIMARY KEY, TaskID TEXT, CertNo TEXT, BuildDate DATETIME, ExpireDate DATETIME, CertStatus INTEGER, Remark TEXT, CreateUser TEXT);

-- Preferences read at start; Date and Time are filled from the culture on the first start.
INSERT INTO T_SystemSet (ID, Name, Value) VALUES
 (1, 'Date', ''), (2, 'Time', ''), (3, 'TemperatureUnit', '°C'), (4, 'PressureUnit', 'kPa'), (5, 'AtmosphericPressureUnit', 'kPa'),
 (6, 'CalErrorPercentDigits', '2'), (7, 'DefaultExportLocation', ''), (8, 'AssetForecastDays', '30'), (9, 'ReferenceForecastDays', '30'),
 (10, 'Cert-NextCertificateNo', '1'), (11, 'Cert-CertLength', '7'), (12, 'Cert-Prefix', ''), (13, 'Cert-Postfix', ''), (14, 'DistinguishAssetType', '0'),
 (15, 'BandRate', '9600'), (16, 'AutoOpenDocument', '1'), (17, 'CertTemplateStyle', '0'), (18, 'EnginneringUnitNextID', '90001'),
 (19, 'Temperature', ''), (20, 'Humidity', ''), (21, 'AtmosphericPressure', ''), (31, 'DBVersion', '0');

INSERT INTO T_Users (UserName, Password, IsAdmin) VALUES ('admin', 'admin', 1);

-- Coefficient: Pa per unit. Type 0 = pressure, 1 = transmitter output. Custom units start at ID 90001.
INSERT INTO T_Units (ID, FullName, SimpliedName, Remark, Type, BaseUnitID, Coefficient, IsCustom) VALUES
 (1, 'Pa', 'Pa', '', 0, NULL, 1, 0), (2, 'hPa', 'hPa', '', 0, NULL, 100, 0), (3, 'kPa', 'kPa', '', 0, NULL, 1000, 0),
 (4, 'MPa', 'MPa', '', 0, NULL, 1000000, 0), (5, 'mbar', 'mbar', '', 0, NULL, 100, 0), (6, 'bar', 'bar', '', 0, NULL, 100000, 0),
 (7, 'psi', 'psi', '', 0, NULL, 6894.757, 0), (8, 'mmHg', 'mmHg', '', 0, NULL, 133.322, 0), (9, 'Hg', 'Hg', 'mmHg', 0, NULL, 133.322, 0),
 (10, 'inHg', 'inHg', '', 0, NULL, 3386.389, 0), (11, 'mmH2O', 'mmH2O', '', 0, NULL, 9.80665, 0), (12, 'H2O', 'H2O', 'mmH2O', 0, NULL, 9.80665, 0),
 (13, 'inH2O', 'inH2O', '', 0, NULL, 249.0889, 0), (14, 'kgf/cm2', 'kgf/cm2', '', 0, NULL, 98066.5, 0), (15, 'kgf', 'kgf', 'kgf/cm2', 0, NULL, 98066.5, 0),
 (16, 'atm', 'atm', '', 0, NULL, 101325, 0), (17, 'torr', 'torr', '', 0, NULL, 133.3224, 0), (18, 'mtorr', 'mtorr', '', 0, NULL, 0.1333224, 0),
 (101, 'mA', 'mA', '', 1, NULL, NULL, 0), (102, 'V', 'V', '', 1, NULL, NULL, 0), (103, 'mV', 'mV', '', 1, NULL, NULL, 0);

INSERT INTO T_Manufacturers (ManufacturerID, ManufacturerName, CreateDate, UpdateDate) VALUES ('Unknown', 'Unknown', '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO T_Customers (CustomerID, Name, CreateDate, UpdateDate) VALUES ('Unknown', 'Unknown', '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO T_Locations (ID, Name, CreateDate, UpdateDate) VALUES ('Unknown', 'Unknown', '2024-01-01 00:00:00', '2024-01-01 00:00:00');

-- system.db3: the modules the main form opens (SystemSQLiteDatabase, SystemDataSet). It is copied
-- over the user's copy on every product upgrade, so it holds no user data.
-- ModuleResxName/ModuleKindResxName are keys of TalneRo.Culture Resources; ModuleImageKey is a key
-- of Image48x48Resource; only FrameStartup modules appear in the navigator.
CREATE TABLE T_ModuleConfig (ModuleID TEXT PRIMARY KEY, ModuleName TEXT, ModuleResxName TEXT, ModuleIndex INTEGER, ModuleKindName TEXT, ModuleKindResxName TEXT, ModuleKindIndex INTEGER, ModuleTag TEXT, AssemblyName TEXT, ModuleRight TEXT, InsideModule INTEGER, FrameStartup INTEGER, ModuleImageSize INTEGER, ModuleImageKey TEXT);

INSERT INTO T_ModuleConfig VALUES
 ('CalibrationWizard', 'Calibration', 'Module_CalibrationWizard', 1, 'Calibration', 'ModuleKind_Calibration', 1, '', '', '', 1, 1, 48, 'Calibration'),
 ('AssetManage', 'Assets', 'Module_AssetManage', 2, 'Calibration', 'ModuleKind_Calibration', 1, '', '', '', 1, 1, 48, 'Asset'),
 ('SearchCert', 'Certificates', 'Module_SearchCert', 3, 'Calibration', 'ModuleKind_Calibration', 1, '', '', '', 1, 1, 48, 'cert48'),
 ('CalibrationSchedule', 'Calibration Schedule', 'Module_CalibrationSchedule', 4, 'Calibration', 'ModuleKind_Calibration', 1, '', '', '', 1, 1, 48, 'clock'),
 ('MtReferences', 'References', 'Module_MtReferences', 1, 'References', 'ModuleKind_References', 2, '', '', '', 1, 1, 48, 'Reference'),
 ('ReferencesSchedule', 'Reference Schedule', 'Module_ReferencesSchedule', 2, 'References', 'ModuleKind_References', 2, '', '', '', 1, 1, 48, 'clock'),
 ('MtModel', 'Models', 'Module_MtModel', 1, 'Maintenance', 'ModuleKind_Maintenance', 3, '', '', '', 1, 1, 48, 'Model'),
 ('MtProfiles', 'Profiles', 'Module_MtProfiles', 2, 'Maintenance', 'ModuleKind_Maintenance', 3, '', '', '', 1, 1, 48, 'Profile'),
 ('MtManufacturers', 'Manufacturers', 'Module_MtManufacturers', 3, 'Maintenance', 'ModuleKind_Maintenance', 3, '', '', '', 1, 1, 48, 'Manufacturer'),
 ('MtCustomers', 'Customers', 'Module_MtCustomers', 4, 'Maintenance', 'ModuleKind_Maintenance', 3, '', '', '', 1, 1, 48, 'Customer'),
 ('MtLocations', 'Locations', 'Module_MtLocations', 5, 'Maintenance', 'ModuleKind_Maintenance', 3, '', '', '', 1, 1, 48, 'plan'),
 ('UserManagement', 'Users', 'Module_UserManagement', 1, 'System', 'ModuleKind_System', 4, '', '', '', 1, 0, 48, 'Home');

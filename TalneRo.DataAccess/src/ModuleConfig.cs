namespace TalneRo.DataAccess
{
    /// <summary>
    /// Returns the recorded application module configuration information at the first time.
    /// </summary>
    /// <remarks>Technical Architecture Specification_040_Adapter Layer_L3 Design_for use such as module loading, maintaing module configuration information such as version.</remarks>
    public class ModuleConfig
    {
        /// <summary>
        /// Get application module configuration information
        /// </summary>
        /// <returns>return application module configuration information</returns>
        /// <remarks>Technical Architecture Specification_040_Adapter Layer_L3 Design_Get application module configuration info</remarks>
        public static SystemDataSet.T_ModuleConfigDataTable GetModules()
        {
            // Reads all module rows from the system database, not the calibration database.
            TalneRo.DataAccess.SystemDataSetTableAdapters.T_ModuleConfigTableAdapter adapter
                = new DataAccess.SystemDataSetTableAdapters.T_ModuleConfigTableAdapter();
            adapter.Connection = SystemSQLiteDatabase.Instance.Connection;

            return adapter.GetData();
        }
    }
}

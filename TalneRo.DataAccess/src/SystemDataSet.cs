/*
 * Typed table, row and adapter for T_ModuleConfig. The adapter's GetData loads every row ordered
 * by kind and then by position within the kind. Each row exposes one module's names, resource
 * names, assembly, rights and image settings as typed properties.
 */
using System.Data;

namespace TalneRo.DataAccess.SystemDataSet
{
    /// <summary>
    /// T_ModuleConfig of system.db3 (SystemSQLiteDatabase): one row per module the main form can open.
    /// </summary>
    public class T_ModuleConfigDataTable : TypedTable<T_ModuleConfigRow>
    {
        /// <summary>
        /// ModuleID is passed as the key column, so rows of this table are identified by it.
        /// </summary>
        public T_ModuleConfigDataTable() : base("T_ModuleConfig", "ModuleID") { }
    }

    public class T_ModuleConfigRow : TypedRow
    {
        public T_ModuleConfigRow(DataRowBuilder builder) : base(builder) { }
        public string ModuleID { get => Get<string>(); set => Set(value); }
        public string ModuleName { get => Get<string>(); set => Set(value); }
        public string ModuleResxName { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// ModuleIndex orders a module inside its kind, and ModuleKindIndex orders the kinds;
        /// GetData sorts on both.
        /// </summary>
        public int ModuleIndex { get => Get<int>(); set => Set(value); }
        public string ModuleKindName { get => Get<string>(); set => Set(value); }
        public string ModuleKindResxName { get => Get<string>(); set => Set(value); }
        public int ModuleKindIndex { get => Get<int>(); set => Set(value); }
        public string ModuleTag { get => Get<string>(); set => Set(value); }
        public string AssemblyName { get => Get<string>(); set => Set(value); }
        public string ModuleRight { get => Get<string>(); set => Set(value); }
        public int InsideModule { get => Get<int>(); set => Set(value); }
        public int FrameStartup { get => Get<int>(); set => Set(value); }
        public int ModuleImageSize { get => Get<int>(); set => Set(value); }
        public string ModuleImageKey { get => Get<string>(); set => Set(value); }
    }
}

namespace TalneRo.DataAccess.SystemDataSetTableAdapters
{
    public class T_ModuleConfigTableAdapter : TableAdapter<SystemDataSet.T_ModuleConfigDataTable>
    {
        /// <summary>
        /// The 1=1 condition matches every row. The ORDER BY then groups modules by ModuleKindIndex
        /// and orders them by ModuleIndex inside each kind.
        /// </summary>
        public SystemDataSet.T_ModuleConfigDataTable GetData() { return Where("1=1 ORDER BY ModuleKindIndex, ModuleIndex"); }
        /// <summary>
        /// Returns the untyped result of counting all rows; callers convert it themselves.
        /// </summary>
        public object ModuleCountQuery() { return Count("1=1"); }
    }
}

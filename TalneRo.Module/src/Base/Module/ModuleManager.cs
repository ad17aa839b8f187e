/*
 * Loads module configuration rows into an application-wide ModuleManager and groups them into
 * ModuleKind categories for menus and toolbars. GetModuleList reads the configuration table once
 * and builds a 48-pixel image list from the same table through ImageResourceManager. It turns each
 * row into a ModuleInfo with localized names and files that object both in the flat module list
 * and in the SubModules of its kind. Kinds are created the first time their resource key is seen,
 * then sorted by KindIndex, and each kind's modules are sorted too. GetModuleKind and
 * GetModuleInfo return null until loading has filled the lists, or when nothing matches.
 */
using System;
using System.Collections.Generic;
using TalneRo.IModule;
using System.Windows.Forms;
using TalneRo.DataAccess;
using TalneRo.Culture;
using TalneRo.DataAccess.SystemDataSet;
using TalneRo.Module.Management;

namespace TalneRo.Base.Module
{
    /// <summary>
    /// 针对当前项目的模块功能类型
    /// </summary>
    public class ModuleKind:IComparable
    {
        /// <summary>
        /// 类别索引，主要用于菜单或者工具拦显示顺序
        /// </summary>
        private int mKindIndex = 0;

        private string mKindName =string.Empty;
        private string mKindResxName=string.Empty;
       
        /// <summary>
        /// Starts empty so modules can be appended right after construction; GetModuleList relies
        /// on this when it files each module under its kind.
        /// </summary>
        private List<ModuleInfo> moduleList = new List<ModuleInfo>();

        public ModuleKind(string kind,string kindResxName,int index)
        {
            KindName = kind;
            KindResxName = kindResxName;
            KindIndex = index;
        }

        
        /// <summary>
        /// 类别索引，主要用于菜单或者工具拦显示顺序
        /// </summary>
        public int KindIndex
        {
            get { return mKindIndex; }
            set { mKindIndex = value; }
        }

        public string KindName
        {
            get { return mKindName; }
            set { mKindName = value; }
        }

        public string KindResxName
        {
            get { return mKindResxName; }
            set { mKindResxName = value; }
        }

        public List<ModuleInfo> SubModules
        {
            get { return moduleList; }//向外围初始化
            internal set { moduleList = value; }
        }

        /// <summary>
        /// Orders kinds by KindIndex alone, which is what the sort in GetModuleList uses; kinds
        /// sharing an index compare equal, so their order relative to each other is not fixed by
        /// the unstable List.Sort.
        /// </summary>
        public int CompareTo(object obj)
        {
            ModuleKind modulekind = obj as ModuleKind;
            return this.KindIndex.CompareTo(modulekind.KindIndex);
        }
    }

    /// <summary>
    /// 主体框架用于管理各个模块的类,单例模式
    /// </summary>
    public class ModuleManager
    {
        #region 单例模式
        /// <summary>
        /// Created on first access to Instance and returned on every later access, so every caller
        /// shares its lists and image list.
        /// </summary>
        private static ModuleManager mInstance = null;

        public static ModuleManager Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new ModuleManager();
                }
                return mInstance;
            }
        }
        #endregion

        /// <summary>
        /// Filled by GetModuleList with images keyed by ModuleImageKey, the same key stored on each
        /// ModuleInfo, so a module's icon is found by that key.
        /// </summary>
        private ImageList moduleImageList;

        public ImageList ModuleImageList
        {
            get { return moduleImageList; }
            set { moduleImageList = value; }
        }

        /// <summary>
        /// 模块信息清单
        /// </summary>
        private List<ModuleInfo> mModuleList = null;
        /// <summary>
        /// 模块类型清单
        /// </summary>
        private List<ModuleKind> mModuleKinds = null;

        private ModuleManager() 
        {
            // Only the module list is created here; the kind list stays null until AddModuleType
            // or the ModuleKinds setter supplies one.
            mModuleList = new List<ModuleInfo>();
        }

        public List<ModuleInfo> ModuleList
        {
            get { return mModuleList; }
        }

        public List<ModuleKind> ModuleKinds
        {
            get { return mModuleKinds; }
            set { mModuleKinds = value; }
        }

        /// <summary>
        /// Matches on the resource key, not on the localized display name, using a case-sensitive
        /// ordinal comparison.
        /// </summary>
        public ModuleKind GetModuleKind(string key)
        {
            if (ModuleKinds != null)
            {
                foreach (ModuleKind kind in ModuleKinds)
                {
                    if (kind.KindResxName.Equals(key))
                    {
                        return kind;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Linear search by ModuleID; with duplicate IDs the first loaded row wins, and null is
        /// returned when none matches.
        /// </summary>
        public ModuleInfo GetModuleInfo(string moduleID)
        {
            foreach (ModuleInfo module in mModuleList)
            {
                if (module.ModuleID.Equals(moduleID))
                {
                    return module;
                }
            }
            return null;
        }

        /// <summary>
        /// 加载进来，从模块加载列表中获得
        /// 还有权限等数据
        /// </summary>
        public bool GetModuleList()
        {
            // The image list is built from the full table before any row is processed, so it holds
            // the images for all rows.
            T_ModuleConfigDataTable moduleConfigTable = ModuleConfig.GetModules();
            this.ModuleImageList = ImageResourceManager.GetImageList(48, moduleConfigTable);

            foreach (T_ModuleConfigRow row in moduleConfigTable)
            {
                ModuleInfo moduleInfo = new ModuleInfo();
                moduleInfo.ModuleID = row.ModuleID;

                moduleInfo.ModuleResxName = row.ModuleResxName;
                // The localized text is preferred; when the lookup gives null or empty, the name
                // stored in the row is used, so a missing translation leaves the configured
                // ModuleName.
                string moduleName = CultureManager.Resources[row.ModuleResxName];
                if (string.IsNullOrEmpty(moduleName))
                    moduleInfo.ModuleName = row.ModuleName;
                else
                    moduleInfo.ModuleName = moduleName;

                moduleInfo.ModuleKindResxName = row.ModuleKindResxName;
                string moduleKindName = CultureManager.Resources[row.ModuleKindResxName];
                if (string.IsNullOrEmpty(moduleKindName))
                    moduleInfo.ModuleKind = row.ModuleKindName;
                else
                    moduleInfo.ModuleKind = moduleKindName;

                moduleInfo.ModuleIndex = row.ModuleIndex;
                moduleInfo.ModuleKindIndex = row.ModuleKindIndex;
                moduleInfo.ModuleTag = row.ModuleTag;

                moduleInfo.ReflectionName = row.AssemblyName;
                moduleInfo.ModuleVersion = "";
                moduleInfo.ModuleRight = row.ModuleRight;
                // Any positive stored value counts as true; zero or a negative value gives false.
                moduleInfo.InsideModule = row.InsideModule > 0 ? true : false;
                moduleInfo.FrameStartup = row.FrameStartup > 0 ? true : false;

                moduleInfo.ModuleImageSize = row.ModuleImageSize;
                moduleInfo.ModuleImageKey = row.ModuleImageKey;

                // Rows are appended to whatever the lists already hold; nothing is cleared first,
                // so another call adds every row again.
                mModuleList.Add(moduleInfo);
                // The flat list and the kind hold the same ModuleInfo object.
                ModuleKind mk = AddModuleType(moduleInfo);
                mk.SubModules.Add(moduleInfo);
            }

            if (mModuleKinds != null)
            {
                // Uses ModuleKind.CompareTo, so kinds with indexes 3, 1, 2 end up ordered 1, 2, 3.
                mModuleKinds.Sort();
                foreach (ModuleKind mk in mModuleKinds)
                {
                    mk.SubModules.Sort();
                }
            }

            // Returns true on every path that finishes.
            return true;
        }

        

        /// <summary>
        /// Finds the kind by resource key or creates it; a new kind takes its name and index from
        /// the first module seen with that key, so rows with key A and kind indexes 2 then 5 give a
        /// kind indexed 2.
        /// </summary>
        private ModuleKind AddModuleType(ModuleInfo moduleInfo)
        {
            // Created on demand, which is why ModuleKinds stays null when the table has no rows.
            if (mModuleKinds == null)
            {
                mModuleKinds = new List<ModuleKind>();
            }
            foreach (ModuleKind kind in mModuleKinds)
            {
                if (kind.KindResxName.Equals(moduleInfo.ModuleKindResxName))
                {
                    return kind;
                }
            }
            ModuleKind mk = new ModuleKind(moduleInfo.ModuleKind, moduleInfo.ModuleKindResxName, moduleInfo.ModuleKindIndex);
            mModuleKinds.Add(mk);
            return mk;
        }
    }

}

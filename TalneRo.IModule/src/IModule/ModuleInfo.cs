/*
 * Describes one module: its identity, kind grouping, display resources, image, rights, startup
 * flags, the type name used to load it, the live IModule instance and an argument. Implementing
 * IComparable lets a list of these be sorted by ModuleIndex alone.
 */
using System;
using System.Windows.Forms;
using System.Resources;


namespace TalneRo.IModule
{
    public class ModuleInfo : IComparable
    {
        #region Attribute member

        public string ModuleID { get; set; }

        public string ModuleName { get; set; }

        public string ModuleResxName { get; set; }

        public int ModuleIndex { get; set; }

        public string ModuleKind { get; set; }

        public string ModuleKindResxName { get; set; }

        public int ModuleKindIndex { get; set; }

        public string ModuleTag { get; set; }

        public string ModuleVersion { get; set; }

        public object ModuleRight { get; set; }

        public bool FrameStartup { get; set; }

        public bool InsideModule { get; set; }

        public string ReflectionName { get; set; }

        public IModule ModuleObject { get; set; }

        public int ModuleImageSize { get; set; }

        public string ModuleImageKey { get; set; }

        public object Argument { get; set; }

        #endregion

        #region IComparable 成員

        /// <summary>
        /// Orders by ModuleIndex only; e.g. index 2 against index 5 gives a negative result, so
        /// this module sorts first.
        /// </summary>
        public int CompareTo(object obj)
        {
            // The as-cast yields null for a null or non-ModuleInfo argument, and the next line
            // then throws NullReferenceException.
            ModuleInfo compare = obj as ModuleInfo;
            return this.ModuleIndex.CompareTo(compare.ModuleIndex);
        }

        #endregion
    }
}

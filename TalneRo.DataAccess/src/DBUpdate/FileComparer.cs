using System;
using System.Collections.Generic;
using System.IO;

namespace TalneRo.DataAccess.DBUpdate
{
    /// <summary>
    /// Orders script files by the number after the first "_" of the name, so p-Cal_9.sql comes
    /// before p-Cal_10.sql.
    /// </summary>
    public class FileComparer : IComparer<FileInfo>
    {
        public int Compare(FileInfo x, FileInfo y)
        {
            return Version(x).CompareTo(Version(y));
        }

        private static int Version(FileInfo file)
        {
            string name = Path.GetFileNameWithoutExtension(file.Name);
            return Convert.ToInt32(name.Substring(name.IndexOf("_") + 1));
        }
    }
}

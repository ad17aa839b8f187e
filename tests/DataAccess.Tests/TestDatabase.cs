using System;
using System.IO;
using TalneRo.Base;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataAccess.Tests
{
    /// <summary>
    /// Points the DAO singletons at temporary copies of the built Data/p-Cal.db3 and
    /// Data/system.db3 (through GlobalParam.AppDataRoamingPath, before their first use), with the
    /// Config folder the program's start lays out. Linked into the other test projects.
    /// </summary>
    public static class TestDatabase
    {
        private static string root;

        public static string Use()
        {
            if (root == null)
            {
                root = Path.Combine(Path.GetTempPath(), "TalneRoTests" + Guid.NewGuid().ToString("N"));
                string data = Path.Combine(root, "Data");
                Directory.CreateDirectory(data);
                string built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
                File.Copy(Path.Combine(built, "p-Cal.db3"), Path.Combine(data, "p-Cal.db3"));
                File.Copy(Path.Combine(built, "system.db3"), Path.Combine(data, "system.db3"));
                Directory.CreateDirectory(Path.Combine(root, "Config"));
                GlobalParam.AppDataRoamingPath = root;
                GlobalParam.CurrentLoginUser = "tester";
            }
            return root;
        }
    }
}

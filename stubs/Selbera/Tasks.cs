// Stand-in for the maker's task and module records that the HPC's task queries name
// (Selbera.Comm.Devices.HPCTask, Selbera.Comm.Devices.Moduel): plain records read from the
// instrument's XML replies, and the query conditions the HPC turns into command arguments.
using System;
using System.Collections.Generic;
using Selbera.Comm.Data.Common;

namespace Selbera.Comm.Devices.HPCTask
{
    public enum DIUnitType { Pressure, Current, Voltage, Temperature }
    public enum IsPassedType { Unknown, Passed, Failed }

    public class DIResultBriefInfo
    {
        public Guid Id { get; set; }
        public Guid InstrumentId { get; set; }
        public DateTime ExecuteDate { get; set; }
        public bool IsPassed { get; set; }
    }

    public class DITestResultInfo : DIResultBriefInfo
    {
        public string Operator { get; set; }
        public List<string> Points { get; set; } = new List<string>();
    }

    public class DIQueryInstumentConditions
    {
        public List<InstrumentCategory> Category { get; set; } = new List<InstrumentCategory>();
        public string CreateStartTime { get; set; } = string.Empty;
        public string CreateEndTime { get; set; } = string.Empty;
        public string UpdateStartTime { get; set; } = string.Empty;
        public string UpdateEndTime { get; set; } = string.Empty;
        public int LatestCount { get; set; }
    }

    public class DIQueryResultConditions
    {
        public TaskResultTypes ResultType { get; set; }
        public IsPassedType IsPassed { get; set; }
        public string ExecuteDateStartTime { get; set; } = string.Empty;
        public string ExecuteDateEndTime { get; set; } = string.Empty;
        public List<string> Operators { get; set; }
        public int LatestCount { get; set; }
    }
}

namespace Selbera.Comm.Devices.Moduel
{
    public class ModuleDetails
    {
        public bool IsExist { get; set; }
        public DateTime InstallDate { get; set; }
    }
}

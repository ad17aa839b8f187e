// Stand-in for the maker's libraries: namespaces that 012 only names in using directives. Each
// holds one internal marker so that it exists in the assembly.
namespace Selbera.Comm.Serial { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Serial.Common { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Common { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Device.Attributes { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Devices.RecordSource { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Devices.Pot { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Devices.DPS { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Data.Enum { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Data.Recorder { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Data.RecordSource { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Data.ModuleContainer { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Data.Calibration { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Data.Common.Attributes { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Data.Common.Tasks { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Data.Common.DateTime { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Data.HPC.Attributes { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Data.HPC.Authorization { internal static class NamespaceMarker { } }
namespace Selbera.Comm.Data.HPC.Event { internal static class NamespaceMarker { } }
namespace Selbera.Domain.Common { internal static class NamespaceMarker { } }
namespace Selbera.Domain.SpecialData { internal static class NamespaceMarker { } }
namespace Selbera.IO.IniFile { internal static class NamespaceMarker { } }

/*
 * Adds a nested reply parser to the partial HPCBase device class. The parser turns the first text
 * element of a device reply into a Pressure, using its iAnalyzer member to parse the number and
 * its unit member to tag it.
 */
using Selbera.Comm.Data.Common;
using Selbera.Comm.Devices.Interface;
using Selbera.Domain;
using Selbera.Domain.Mechanics;

namespace Selbera.Comm.Devices
{
    /// <summary>
    /// Represents a HPC device.
    /// </summary>
    public partial class HPCBase : SCPIBaseDevice, IResettable, IVersionStringReadable,
        ISerialNumberModifiable, IDevTypeModifiable, IKeyboardLockable,
        ISystemDateTimeModifiable, IBuzzerSettable, IPressureControllerDataReadable_AllData,
        ISupplyPressureMeasurementReadable, IVacuumPressureMeasurementReadable,
        IAtmosReadable, IPressureControlRangeModifiable,
        IPressureSetValueModifiable, IPressureControlModeModifiable,
        IMeasureValueReadable_Switch, IPressureStableStateReadable,
        IVentPressureModifiable, IMeasureItemChangable_mA, IMeasureItemChangable_V,
        IMeasureItemChangable_Switch, IMeasureValueReadable, I24VStateChangable
    {
        private sealed partial class PressureReplyParser
        {
            /// <summary>
            /// Only returnValue[0] is read, so an empty array throws IndexOutOfRangeException and a
            /// null array throws NullReferenceException instead of returning false.
            /// </summary>
            public bool TryParsePressure(string[] returnValue, out Pressure result)
            {
                string text = returnValue[0];
                double p = double.NaN;
                // On success the parsed number p is paired with the parser's unit. On failure p is
                // ignored and Pressure.Empty is returned along with false, so callers must check
                // the return value before using result.
                if (iAnalyzer.ICStringToDouble(text, out p))
                {
                    result = new Pressure(p, unit);
                    return true;
                }
                else
                {
                    result = Pressure.Empty;
                    return false;
                }
            }
        }
    }
}

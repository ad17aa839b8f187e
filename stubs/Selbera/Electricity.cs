// Stand-in for the maker's Selbera.Domain.Electricity types: a current or voltage is a value
// with a unit and converts between units through the unit factors.
using Selbera.Domain;

namespace Selbera.Domain.Electricity
{
    public static class CurrentUnit
    {
        public static readonly Unit A = new Unit("A", 1, 0);
        public static readonly Unit mA = new Unit("mA", 0.001, 1);
    }

    public static class VoltageUnit
    {
        public static readonly Unit V = new Unit("V", 1, 0);
        public static readonly Unit mV = new Unit("mV", 0.001, 1);
    }

    public class Current
    {
        public Current(double value, Unit unit) { Value = value; Unit = unit; }
        public double Value { get; set; }
        public Unit Unit { get; set; }
        public Current ToUnit(Unit unit) { return new Current(Value * Unit.Factor / unit.Factor, unit); }
    }

    public class Voltage
    {
        public Voltage(double value, Unit unit) { Value = value; Unit = unit; }
        public double Value { get; set; }
        public Unit Unit { get; set; }
        public Voltage ToUnit(Unit unit) { return new Voltage(Value * Unit.Factor / unit.Factor, unit); }
    }

    public class CurrentRange
    {
        public CurrentRange(Current lower, Current upper) { Lower = lower; Upper = upper; }
        public Current Lower { get; private set; }
        public Current Upper { get; private set; }
    }

    public class VoltageRange
    {
        public VoltageRange(Voltage lower, Voltage upper) { Lower = lower; Upper = upper; }
        public Voltage Lower { get; private set; }
        public Voltage Upper { get; private set; }
    }
}

// Stand-in for the maker's Selbera.Domain library (units, pressures, electrical values and the
// invariant-culture number helpers), written from the calls in 012 and 010. Pressures convert
// between units through a table of pascal factors.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Selbera.Domain.Mechanics;

namespace Selbera.Domain
{
    /// <summary>A measuring unit, known by its display name.</summary>
    [Serializable]
    public class Unit
    {
        public Unit(string display, double factor) : this(display, factor, -1) { }

        public Unit(string display, double factor, int value)
        {
            Display = display;
            Factor = factor;
            Value = value;
        }

        /// <summary>The unit's code on the instrument, -1 when it has none.</summary>
        public int Value { get; private set; }

        public string Display { get; private set; }

        /// <summary>Size of one unit in the base unit (pascal, ampere, volt).</summary>
        public double Factor { get; private set; }

        public override string ToString() { return Display; }

        /// <summary>Finds a pressure unit by name or HPC code; throws FormatException when none matches.</summary>
        public static Unit Parse(string text)
        {
            Unit unit;
            if (PressureUnit.TryParse(text, out unit)) return unit;
            throw new FormatException("Unknown unit: " + text);
        }

        public static bool TryParse(string text, out Unit unit) { return PressureUnit.TryParse(text, out unit); }

        public override bool Equals(object obj)
        {
            Unit u = obj as Unit;
            return u != null && string.Equals(u.Display, Display, StringComparison.Ordinal);
        }

        public override int GetHashCode() { return Display.GetHashCode(); }

        public static bool operator ==(Unit a, Unit b) { return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b)); }
        public static bool operator !=(Unit a, Unit b) { return !(a == b); }
    }
}

namespace Selbera.Domain.Mechanics
{
    /// <summary>The pressure units; each field's factor is its size in pascal.</summary>
    public static class PressureUnit
    {
        public static readonly Unit unknown = new Unit("", double.NaN);
        public static readonly Unit Pa = new Unit("Pa", 1, 0);
        public static readonly Unit hPa = new Unit("hPa", 100, 12);
        public static readonly Unit kPa = new Unit("kPa", 1000, 1);
        public static readonly Unit MPa = new Unit("MPa", 1e6, 2);
        public static readonly Unit mbar = new Unit("mbar", 100, 5);
        public static readonly Unit bar = new Unit("bar", 1e5, 4);
        public static readonly Unit psi = new Unit("psi", 6894.757293168, 3);
        public static readonly Unit mmHg = new Unit("mmHg", 133.322387415, 7);
        public static readonly Unit mmHg_0C = new Unit("mmHg@0C", 133.322387415);
        public static readonly Unit cmHg_0C = new Unit("cmHg@0C", 1333.22387415);
        public static readonly Unit mHg_0C = new Unit("mHg@0C", 133322.387415);
        public static readonly Unit inHg = new Unit("inHg", 3386.388640341, 6);
        public static readonly Unit inHg_0C = new Unit("inHg@0C", 3386.388640341);
        public static readonly Unit mmH2O = new Unit("mmH2O", 9.80665, 9);
        public static readonly Unit mmH2O_4C = new Unit("mmH2O@4C", 9.80638);
        public static readonly Unit inH2O = new Unit("inH2O", 249.08891, 8);
        public static readonly Unit inH2O_4C = new Unit("inH2O@4C", 249.082);
        public static readonly Unit mH2O_4C = new Unit("mH2O@4C", 9806.38);
        public static readonly Unit mmH2O_20C = new Unit("mmH2O@20C", 9.78903);
        public static readonly Unit cmH2O_20C = new Unit("cmH2O@20C", 97.8903);
        public static readonly Unit mH2O_20C = new Unit("mH2O@20C", 9789.03);
        public static readonly Unit kg_m2 = new Unit("kgf/m2", 9.80665);
        public static readonly Unit kg_cm2 = new Unit("kgf/cm2", 98066.5, 10);
        public static readonly Unit mTorr = new Unit("mTorr", 0.133322368);
        public static readonly Unit torr = new Unit("torr", 133.322368);
        public static readonly Unit atm = new Unit("atm", 101325);
        public static readonly Unit lb_ft2 = new Unit("lb/ft2", 47.880259);
        public static readonly Unit tsi = new Unit("tsi", 13789514.6);

        private static readonly Unit[] All = { Pa, hPa, kPa, MPa, mbar, bar, psi, mmHg, mmHg_0C, cmHg_0C, mHg_0C, inHg, inHg_0C,
            mmH2O, mmH2O_4C, inH2O, inH2O_4C, mH2O_4C, mmH2O_20C, cmH2O_20C, mH2O_20C, kg_m2, kg_cm2, mTorr, torr, atm, lb_ft2, tsi };

        // The instrument's own unit tokens; a number is read as the unit code (Unit.Value).
        private static readonly Dictionary<string, Unit> HPCNames = new Dictionary<string, Unit>(StringComparer.OrdinalIgnoreCase)
        {
            { "HG", mmHg }, { "INHG", inHg }, { "H2O", mmH2O }, { "INH2O", inH2O }, { "KGF", kg_cm2 }, { "kg/cm2", kg_cm2 },
        };

        /// <summary>Reads a unit from its display name or instrument token, ignoring case and quotes.</summary>
        public static bool TryParse(string text, out Unit unit)
        {
            unit = unknown;
            if (string.IsNullOrEmpty(text)) return false;
            text = text.Replace("\"", "").Replace("'", "").Trim();
            unit = All.FirstOrDefault(u => string.Equals(u.Display, text, StringComparison.OrdinalIgnoreCase)) ?? unknown;
            if (unit == unknown && HPCNames.ContainsKey(text)) unit = HPCNames[text];
            int code;
            if (unit == unknown && int.TryParse(text, out code)) unit = All.FirstOrDefault(u => u.Value == code && code >= 0) ?? unknown;
            return unit != unknown;
        }

        /// <summary>Reads a unit as the HPC reports it: a unit code or a unit token.</summary>
        public static bool CnvrtHPCUnit(string text, out Unit unit)
        {
            return TryParse(text, out unit);
        }
    }

    [Serializable]
    public class Pressure
    {
        public static readonly Pressure Empty = new Pressure(double.NaN, PressureUnit.unknown);

        public Pressure(double value, Unit unit)
        {
            Value = value;
            Unit = unit;
        }

        public double Value { get; set; }
        public Unit Unit { get; set; }
        public bool IsEmpty() { return double.IsNaN(Value) || Unit == null || Unit == PressureUnit.unknown; }

        public Pressure ToUnit(Unit unit)
        {
            if (unit == Unit) return new Pressure(Value, Unit);
            return new Pressure(Value * Unit.Factor / unit.Factor, unit);
        }

        public override bool Equals(object obj)
        {
            Pressure p = obj as Pressure;
            return p != null && p.Value.Equals(Value) && p.Unit == Unit;
        }

        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return DataProcessing.DataConverter.DoubleToICString(Value) + " " + Unit; }

        public static bool operator ==(Pressure a, Pressure b) { return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b)); }
        public static bool operator !=(Pressure a, Pressure b) { return !(a == b); }
    }

    [Serializable]
    public class PressureRange
    {
        public static readonly PressureRange Empty = new PressureRange(Pressure.Empty, Pressure.Empty);

        public PressureRange(Pressure lower, Pressure upper)
        {
            Lower = lower;
            Upper = upper.ToUnit(lower.Unit);
        }

        public Pressure Lower { get; private set; }
        public Pressure Upper { get; private set; }
        public double LowerValue { get { return Lower.Value; } }
        public double UpperValue { get { return Upper.Value; } }
        public Unit Unit { get { return Lower.Unit; } }
            }
}

namespace Selbera.Domain.DataProcessing
{
    /// <summary>Numbers on the wire use the invariant culture.</summary>
    public static class DataConverter
    {
        public static string DoubleToICString(double value) { return value.ToString("R", CultureInfo.InvariantCulture); }

        public static bool ICStringToDouble(string text, out double value)
        {
            value = double.NaN;
            if (text == null) return false;
            return double.TryParse(text.Replace("'", "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }

    public static class iAnalyzer
    {
        public static bool ICStringToDouble(string text, out double value) { return DataConverter.ICStringToDouble(text, out value); }
    }
}

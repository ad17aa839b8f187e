/*
 * Maps pressure units to short text labels and to integer codes, and maps codes back to units.
 * Both dictionaries are built lazily on first use under one shared lock, each with its own
 * volatile ready flag. Callers therefore need no init call, and reads after the build take no
 * lock. Several units share one label or code, such as mmHg and mmHg_0C both mapping to HG and 7,
 * so the reverse lookup cannot recover every unit. BarometerCalData.ToString relies on the text
 * map.
 */
namespace Selbera.Comm.Data.HPC
{
    using System.Collections.Generic;
    using System.Threading;
    using Selbera.Domain;
    using Selbera.Domain.Mechanics;

    public static class UnitIDConverter
    {
        /// <summary>
        /// Each map is built once and the same instance is then handed to every caller.
        /// </summary>
        private static Dictionary<Unit, string> _UnitStringDictionary;
        private static Dictionary<Unit, int> _UnitCodeDictionary;
        /// <summary>
        /// The flags are volatile and set only after a map is fully filled, so a thread that reads
        /// true without taking the lock also sees the complete map.
        /// </summary>
        private static volatile bool _UnitStringReady;
        private static volatile bool _UnitCodeReady;
        /// <summary>
        /// One lock guards both builds, so the first build of one map waits while the other map is
        /// being built.
        /// </summary>
        private static object _lock = new object();

        public static Dictionary<Unit, string> UnitStringDictionary
        {
            get
            {
                if (!_UnitStringReady)
                {
                    try
                    {
                        Monitor.Enter(_lock);
                        // Second check after taking the lock: another thread may have finished the
                        // build while this one waited; the finally block still releases the lock
                        // on this early return.
                        if (_UnitStringReady)
                            return _UnitStringDictionary;
                        // If any Add throws, the flag stays false and the next caller starts a
                        // fresh build.
                        _UnitStringDictionary = new Dictionary<Unit, string>();
                        _UnitStringDictionary.Add(PressureUnit.Pa, "PA");
                        _UnitStringDictionary.Add(PressureUnit.hPa, "HPA");
                        _UnitStringDictionary.Add(PressureUnit.kPa, "KPA");
                        _UnitStringDictionary.Add(PressureUnit.MPa, "MPA");
                        _UnitStringDictionary.Add(PressureUnit.mbar, "MBAR");
                        _UnitStringDictionary.Add(PressureUnit.bar, "BAR");
                        _UnitStringDictionary.Add(PressureUnit.psi, "PSI");
                        // mmHg and mmHg_0C share HG; the inHg, mmH2O and inH2O pairs below share
                        // labels in the same way.
                        _UnitStringDictionary.Add(PressureUnit.mmHg, "HG");
                        _UnitStringDictionary.Add(PressureUnit.mmHg_0C, "HG");
                        _UnitStringDictionary.Add(PressureUnit.cmHg_0C, "cmHg");
                        _UnitStringDictionary.Add(PressureUnit.mHg_0C, "mHg");
                        _UnitStringDictionary.Add(PressureUnit.inHg, "INHG");
                        _UnitStringDictionary.Add(PressureUnit.inHg_0C, "INHG");
                        _UnitStringDictionary.Add(PressureUnit.mmH2O, "H2O");
                        _UnitStringDictionary.Add(PressureUnit.mmH2O_4C, "H2O");
                        _UnitStringDictionary.Add(PressureUnit.inH2O, "INH2O");
                        _UnitStringDictionary.Add(PressureUnit.inH2O_4C, "INH2O");
                        _UnitStringDictionary.Add(PressureUnit.mH2O_4C, "mH2O@4C");
                        _UnitStringDictionary.Add(PressureUnit.mmH2O_20C, "mmH2O@20");
                        _UnitStringDictionary.Add(PressureUnit.cmH2O_20C, "cmH2O@20C");
                        _UnitStringDictionary.Add(PressureUnit.mH2O_20C, "mH2O@20C");
                        _UnitStringDictionary.Add(PressureUnit.kg_m2, "kgf//m2");
                        _UnitStringDictionary.Add(PressureUnit.kg_cm2, "KGF");
                        _UnitStringDictionary.Add(PressureUnit.mTorr, "mtorr");
                        _UnitStringDictionary.Add(PressureUnit.torr, "torr");
                        _UnitStringDictionary.Add(PressureUnit.atm, "atm");
                        _UnitStringDictionary.Add(PressureUnit.lb_ft2, "lb//ft2");
                        _UnitStringDictionary.Add(PressureUnit.tsi, "tsi");
                        _UnitStringReady = true;

                    }
                    finally
                    {
                        Monitor.Exit(_lock);
                    }
                }
                return _UnitStringDictionary;
            }
        }

        /// <summary>
        /// Unit code to unit, the reverse of UnitCodeDictionary; where several units share a code
        /// the first listed one is kept.
        /// </summary>
        public static Dictionary<int, Unit> UnitHPCIDDictionary
        {
            get
            {
                // A fresh dictionary is built from UnitCodeDictionary on every read, so each
                // lookup costs a full pass over the code map; for example code 7 resolves to
                // PressureUnit.mmHg and 6 to inHg.
                Dictionary<int, Unit> units = new Dictionary<int, Unit>();
                foreach (KeyValuePair<Unit, int> pair in UnitCodeDictionary)
                    if (!units.ContainsKey(pair.Value)) units.Add(pair.Value, pair.Key);
                return units;
            }
        }

        public static Dictionary<Unit, int> UnitCodeDictionary
        {
            get
            {
                if (!_UnitCodeReady)
                {
                    try
                    {
                        Monitor.Enter(_lock);
                 
                        // Same double check as the text map, so concurrent first reads fill the
                        // map only once.
                        if (_UnitCodeReady)
                            return _UnitCodeDictionary;
                        _UnitCodeDictionary = new Dictionary<Unit, int>();
                        // Codes do not follow list order and some repeat: 7, 6, 9 and 8 each
                        // belong to two units, which the reverse map has to resolve.
                        _UnitCodeDictionary.Add(PressureUnit.Pa, 0);
                        _UnitCodeDictionary.Add(PressureUnit.hPa, 12);
                        _UnitCodeDictionary.Add(PressureUnit.kPa, 1);
                        _UnitCodeDictionary.Add(PressureUnit.MPa, 2);
                        _UnitCodeDictionary.Add(PressureUnit.mbar, 5);
                        _UnitCodeDictionary.Add(PressureUnit.bar, 4);
                        _UnitCodeDictionary.Add(PressureUnit.psi, 3);
                        _UnitCodeDictionary.Add(PressureUnit.mmHg, 7);
                        _UnitCodeDictionary.Add(PressureUnit.mmHg_0C, 7);
                        _UnitCodeDictionary.Add(PressureUnit.cmHg_0C, 102);
                        _UnitCodeDictionary.Add(PressureUnit.mHg_0C, 103);
                        _UnitCodeDictionary.Add(PressureUnit.inHg, 6);
                        _UnitCodeDictionary.Add(PressureUnit.inHg_0C, 6);
                        _UnitCodeDictionary.Add(PressureUnit.mmH2O, 9);
                        _UnitCodeDictionary.Add(PressureUnit.mmH2O_4C, 9);
                        _UnitCodeDictionary.Add(PressureUnit.inH2O, 8);
                        _UnitCodeDictionary.Add(PressureUnit.inH2O_4C, 8);
                        _UnitCodeDictionary.Add(PressureUnit.mH2O_4C, 105);
                        _UnitCodeDictionary.Add(PressureUnit.mmH2O_20C, 106);
                        _UnitCodeDictionary.Add(PressureUnit.cmH2O_20C, 107);
                        _UnitCodeDictionary.Add(PressureUnit.mH2O_20C, 108);
                        _UnitCodeDictionary.Add(PressureUnit.kg_m2, 101);
                        _UnitCodeDictionary.Add(PressureUnit.kg_cm2, 10);
                        _UnitCodeDictionary.Add(PressureUnit.mTorr, 109);
                        _UnitCodeDictionary.Add(PressureUnit.torr, 110);
                        _UnitCodeDictionary.Add(PressureUnit.atm, 111);
                        _UnitCodeDictionary.Add(PressureUnit.lb_ft2, 112);
                        _UnitCodeDictionary.Add(PressureUnit.tsi, 113);
                        _UnitCodeReady = true;

                    }
                    finally
                    {
                        Monitor.Exit(_lock);
                    }
                }
                return _UnitCodeDictionary;
            }
        }
    }
}

/*
 * Holds three values set and read together: an atmospheric value, a sensor pressure value and a
 * state string. Each is a plain get/set property with no checks.
 */
namespace Selbera.Comm.Data.HPC
{
    public class SensorCaliMessage
    {
        private double _AtmosphericValue;
        private double _SensorPressureValue;
        /// <summary>
        /// The two doubles start at 0 and the state string starts as null until assigned.
        /// </summary>
        private string _SensorState;

        public double AtmosphericValue
        {
            get { return _AtmosphericValue; }
            set { _AtmosphericValue = value; }
        }
      
        public double SensorPressureValue
        {
            get { return _SensorPressureValue; }
            set { _SensorPressureValue = value; }
        }
       
        public string SensorState
        {
            get { return _SensorState; }
            set { _SensorState = value; }
        }
    }
}

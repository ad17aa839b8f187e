/*
 * Carries a set point and the InValveValue and OutValveValue figures as three mutable doubles; it
 * has no behaviour, and each value is 0 until set.
 */
namespace Selbera.Comm.Data.HPC
{
    public class SelfTuningMessage
    {
        private double _SetPoint;
        private double _InValveValue;
        private double _OutValveValue;

        public double SetPoint
        {
            get => 
                this._SetPoint;
            set => 
                this._SetPoint = value;
        }

        public double InValveValue
        {
            get => 
                this._InValveValue;
            set => 
                this._InValveValue = value;
        }

        public double OutValveValue
        {
            get => 
                this._OutValveValue;
            set => 
                this._OutValveValue = value;
        }
    }
}

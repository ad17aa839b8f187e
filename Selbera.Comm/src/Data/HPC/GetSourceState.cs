/*
 * Turns a device reply into status flags for six supply readings and one overall source verdict.
 * AnalyseSourceState takes the first string of its input, splits it on commas and maps each of the
 * first six numeric codes to a PowerState. It stores the results in the six Power…Result
 * properties. SourcePowerResult is then Normal only when all six are Normal. Every flag starts as
 * UnKnown until a reply is analysed.
 */
namespace Selbera.Comm.Data.HPC
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class GetSourceState
    {
        private PowerState _Power10VResult = PowerState.UnKnown;
        private PowerState _Power8_8VResult = PowerState.UnKnown;
        private PowerState _Power8VResult = PowerState.UnKnown;
        private PowerState _Power5VResult = PowerState.UnKnown;
        private PowerState _PowerNegative5VResult = PowerState.UnKnown;
        private PowerState _Power3_3VResult = PowerState.UnKnown;
        private PowerState _SourcePowerResult = PowerState.UnKnown;

        /// <summary>
        /// Expects value to hold at least one string; only value[0] is read, and any further
        /// strings are ignored.
        /// </summary>
        public void AnalyseSourceState(string[] value)
        {
            int num = 0;
            int result = int.MinValue;
            string[] collection = value[0].Split(new char[] { ',' });
            // The list starts from the current states, so a field that does not parse as an
            // integer leaves that entry unchanged.
            List<PowerState> list = new List<PowerState> { this.Power10VResult, this.Power8_8VResult, this.Power8VResult, this.Power5VResult, this.PowerNegative5VResult, this.Power3_3VResult };
            // With fewer than six fields no state is updated, but the overall verdict below is
            // still recomputed from the existing states; fields after the sixth are ignored.
            if (collection.Length > 5)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (int.TryParse(collection[i], out result))
                    {
                        // Code 0 is Normal, 1 is Abnormal and any other integer is UnKnown; for
                        // example 0,0,1,0,0,0 marks the third entry, Power8VResult, Abnormal.
                        if (result == 0)
                        {
                            list[i] = PowerState.Normal;
                        }
                        else if (result == 1)
                        {
                            list[i] = PowerState.Abnormal;
                        }
                        else
                        {
                            list[i] = PowerState.UnKnown;
                        }
                    }
                }
                // Writing back is required because assigning list entries replaces them in the
                // list only, not in the properties they were read from.
                this.Power10VResult = list[0];
                this.Power8_8VResult = list[1];
                this.Power8VResult = list[2];
                this.Power5VResult = list[3];
                this.PowerNegative5VResult = list[4];
                this.Power3_3VResult = list[5];
            }
            for (int j = 0; j < list.Count; j++)
            {
                if (list[j] == PowerState.Normal)
                {
                    num++;
                }
            }
            // UnKnown counts the same as Abnormal here: the reply 0,0,0,0,0,2 gives an Abnormal
            // overall result.
            if (num == list.Count)
            {
                this.SourcePowerResult = PowerState.Normal;
            }
            else
            {
                this.SourcePowerResult = PowerState.Abnormal;
            }
        }

        public PowerState Power10VResult
        {
            get => 
                this._Power10VResult;
            set => 
                this._Power10VResult = value;
        }

        public PowerState Power8_8VResult
        {
            get => 
                this._Power8_8VResult;
            set => 
                this._Power8_8VResult = value;
        }

        public PowerState Power8VResult
        {
            get => 
                this._Power8VResult;
            set => 
                this._Power8VResult = value;
        }

        public PowerState Power5VResult
        {
            get => 
                this._Power5VResult;
            set => 
                this._Power5VResult = value;
        }

        public PowerState PowerNegative5VResult
        {
            get => 
                this._PowerNegative5VResult;
            set => 
                this._PowerNegative5VResult = value;
        }

        public PowerState Power3_3VResult
        {
            get => 
                this._Power3_3VResult;
            set => 
                this._Power3_3VResult = value;
        }

        public PowerState SourcePowerResult
        {
            get => 
                this._SourcePowerResult;
            set => 
                this._SourcePowerResult = value;
        }
    }
}

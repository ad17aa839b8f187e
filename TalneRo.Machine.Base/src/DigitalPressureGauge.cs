/*
 * Drives a pressure gauge through MachineBase. Each reader sends a CmdInfo, passes the reply
 * through ResolveMessage and splits the colon-separated fields. Under GlobalParam.TestStatus every
 * public method returns fixed or random values without contacting the device. Unlike
 * DigitalPressureCalibrator, it implements only IReference, so DeviceScanner drops it from
 * Transmitter scans.
 */
using System;
using TalneRo.Base;
using TalneRo.BizModel;

namespace TalneRo.Machine.Base
{
    public class DigitalPressureGauge : MachineBase, IReference
    {
        public new void Close()
        {
            base.Close();
        }

        public DigitalPressureGauge()
            : base("DigitalPressureGauge")
        {
            SetIOSetFilePath(GlobalParam.AppDataRoamingPath + ".\\IOSet\\reference.IO");
        }


        #region IReference 成员

        public string ReadDeviceType()
        {
            if (GlobalParam.TestStatus) return "ConST211";
            var cmd = new CmdInfo(Address, ":R:OTYPE:", 400, 2, ":OTYPE:");
            var returnMsg = SendCMD(cmd);
            returnMsg = ResolveMessage(returnMsg, cmd.JudgeValue);
            // Only a reply containing 211 is mapped through MachineConfig.GetDeviceType. Anything
            // else yields an empty string.
            if (returnMsg.IndexOf("211") > -1) return MachineConfig.GetDeviceType(Name, returnMsg);
            else return String.Empty;
        }

        public string ReadDeviceID()
        {
            if (GlobalParam.TestStatus) return "2111234567890";
            var cmd = new CmdInfo(Address, ":R:OCODE:", 400, 2, ":OCODE:");
            var returnMsg = SendCMD(cmd);
            return ResolveMessage(returnMsg, cmd.JudgeValue);
        }

        public DateTime ReadProductionDate()
        {
            // In test status the production date is the current time, so it changes on every call.
            if (GlobalParam.TestStatus) return DateTime.Now;
            var cmd = new CmdInfo(Address, ":R:OPRDA:", 400, 2, ":OPRDA:");
            var returnMsg = SendCMD(cmd);
            returnMsg = ResolveMessage(returnMsg, cmd.JudgeValue);
            DateTime value = DateTime.MinValue;
            // If the reply cannot be parsed, the result is DateTime.MinValue.
            DateTime.TryParse(returnMsg, out value);
            return value;
        }

        public string ReadVersion()
        {
            if (GlobalParam.TestStatus) return "1.0";
            var cmd = new CmdInfo(Address, ":R:OVER", 400, 2, ":OVER:");
            var returnMsg = SendCMD(cmd);
            return ResolveMessage(returnMsg, cmd.JudgeValue);

        }

        #endregion INameplate 成员

        #region IReference Members

        public Pressure ReadPressValue()
        {
            if (GlobalParam.TestStatus)
            {
                Random random = new Random(DateTime.Now.Millisecond);
                Pressure validate = new Pressure(random.NextDouble(), "MPa");
                return validate;
            }
            var cmd = new CmdInfo(Address, ":R:MRMD:", 400, 3, ":MRMD:");
            var returnMsg = this.SendCMD(cmd);
            // Expects value:unit, for example 0.8:MPa. Fewer than two fields give NaN with an
            // empty unit.
            returnMsg = ResolveMessage(returnMsg, cmd.JudgeValue, 0, 2);
            var values = returnMsg.Split(':');
            if (values.Length < 2) return new Pressure(Double.NaN, "");
            double value = Double.NaN;
            DataConverter.ICStringToDouble(values[0], out value);
            return new Pressure(value, values[1]);
        }

        /// <summary>
        /// 设置压力单位，数字压力计的压力单位有4种Mpa、MBar、PSi、Kgf/cm2
        /// </summary>
        public bool SetPressureUnit(string unit)
        {
            if (GlobalParam.TestStatus) return true;

            // The unit is upper-cased into the command, so passing Mpa sends MPA. Success means
            // the resolved reply contains OK.
            var cmd = new CmdInfo(Address, $":W:OUNIT:{unit.ToUpper()}:", 400, 2, ":OUNIT:");
            string returnMsg = this.SendCMD(cmd);
            returnMsg = ResolveMessage(returnMsg, cmd.JudgeValue);
            return returnMsg.Contains("OK");
        }

        /// <summary>
        /// 读取压力范围
        /// </summary>
        public PressureRange ReadRange()
        {
            if (GlobalParam.TestStatus) return new PressureRange(0, 60, "MPa");
            var cmd = new CmdInfo(Address, ":R:ORAN:", 400, 3, ":ORAN:");
            var returnMsg = SendCMD(cmd);
            // Expects lower:upper:unit. For example, 0:60:MPa matches the test-status range. Fewer
            // than three fields give a NaN range with an empty unit.
            returnMsg = ResolveMessage(returnMsg, cmd.JudgeValue, 0, 3);
            var values = returnMsg.Split(':');
            if (values.Length < 3) return new PressureRange(Double.NaN, Double.NaN, "");
            double lowerRange = Double.NaN, uppperRange = Double.NaN;
            DataConverter.ICStringToDouble(values[0], out lowerRange);
            DataConverter.ICStringToDouble(values[1], out uppperRange);
            return new PressureRange(lowerRange, uppperRange, values[2]);
        }
        #endregion IReference Members
    }
}

/*
 * Drives a pressure gauge through MachineBase, and CreateReferenceInstance selects this class for
 * type strings containing dpgm. The nameplate, pressure, unit and range calls follow the send,
 * ResolveMessage and colon-split pattern used by DigitalPressureGauge. On top of those, it reads
 * and writes a device coefficient. Under GlobalParam.TestStatus every public method returns fixed
 * or random values without contacting the device.
 */
using System;
using TalneRo.Base;
using TalneRo.BizModel;

namespace TalneRo.Machine.Base
{
    public class DigitalPressureGaugeM : MachineBase, IReference
    {
        public new void Close()
        {
            base.Close();
        }

        /// <summary>
        /// Starts at -1, the same value ReadCoefficient returns when parsing fails. Neither
        /// coefficient method stores anything here, so the property changes only when a caller sets
        /// it.
        /// </summary>
        private decimal _Coefficient = -1;
        public decimal Coefficient
        {
            get { return _Coefficient; }
            set { _Coefficient = value; }
        }

        public DigitalPressureGaugeM()
            : base("DigitalPressureGaugeM")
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
            // Expects value:unit. Fewer than two fields give NaN with an empty unit.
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

            // The unit is upper-cased into the command, and success means the resolved reply
            // contains OK.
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
            // Expects lower:upper:unit. Fewer than three fields give a NaN range with an empty
            // unit.
            returnMsg = ResolveMessage(returnMsg, cmd.JudgeValue,0,3);
            var values = returnMsg.Split(':');
            if (values.Length < 3) return new PressureRange(Double.NaN, Double.NaN, "");
            double lowerRange = Double.NaN, uppperRange = Double.NaN;
            DataConverter.ICStringToDouble(values[0], out lowerRange);
            DataConverter.ICStringToDouble(values[1], out uppperRange);
            return new PressureRange(lowerRange, uppperRange, values[2]);
        }

        #endregion IReference Members

        #region ADR0000015
        /// <summary>
        /// 获取CONST211的设备系数
        /// </summary>
        public decimal ReadCoefficient()
        {
            if (GlobalParam.TestStatus) return (decimal)1.1;
            var cmd = new CmdInfo(Address, ":R:UNCOE", 400, 2, ":UNCOE:");
            var returnMsg = SendCMD(cmd);
            returnMsg = ResolveMessage(returnMsg, cmd.JudgeValue);
            decimal result;
            // -1 signals a reply that is not a decimal. Callers cannot tell that apart from a
            // device that actually reports -1.
            if (!DataConverter.ICStringToDecimal(returnMsg, out result)) return -1;
            else return result;
        }
        /// <summary>
        /// Const211写入用户校准系数
        /// </summary>
        public bool WriteCoefficient(decimal d)
        {
            if (GlobalParam.TestStatus) return true;
            // The coefficient is formatted with DataConverter.DecimalToICString before it is
            // embedded. For example, 1.05 goes out as the text that converter produces for 1.05.
            // Success means the resolved reply contains OK.
            var cmd = new CmdInfo(Address, $":W:UNCOE:{DataConverter.DecimalToICString(d)}:", 400, 2, ":UNCOE:");
            string returnMsg = this.SendCMD(cmd);
            returnMsg = ResolveMessage(returnMsg, cmd.JudgeValue);
            return returnMsg.Contains("OK");
        }
        #endregion
    }
}

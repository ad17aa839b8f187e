/*
 * Sends SCPI text commands to an HPC pressure calibrator and turns its text replies into typed
 * results. It covers data logger search and clear, pump diagnostics, self-tuning and sensor
 * calibration with state polling, firmware transfer in base64 blocks guarded by CRC-CCITT, and
 * device identity reads. Most queries pass a ReplyParser lambda through Parse, and the resulting
 * handler goes to the base OnExecute overloads. The calibration state queries instead drive
 * Execute and AnalyseResult in their own loop of RetryCount+1 attempts, sleeping RetryTimeSpan
 * between attempts. The static Get* helpers at the end are reply parsers that take the reply
 * fields and return their value through an out parameter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using Selbera.Comm.Data;
using Selbera.Comm.Data.Common;
using Selbera.Comm.Data.HPC;
using Selbera.Comm.Commander;
using Selbera.Comm.Device.Attributes;
using Selbera.Comm.Core;
using Selbera.Comm.Data.Enum;
using System.Globalization;
using Selbera.Comm.Devices.Interface;
using Selbera.Comm.Devices.DataLogger;
using Selbera.Comm.Devices.HPCTask;
using Selbera.Comm.Devices.Moduel;
using Selbera.Domain.Mechanics;
using Selbera.Comm.Data.Common.Attributes;
using Selbera.Comm.Data.HPC.Attributes;
using Selbera.Domain;
using Selbera.Comm.Data.HPC.Authorization;
using Selbera.Domain.DataProcessing;

namespace Selbera.Comm.Devices
{
    /// <summary>
    /// 工程师校准器基类
    /// </summary>
    public partial class HPCBase : SCPIBaseDevice,
        IResettable,
        IVersionStringReadable,
        ISerialNumberModifiable,
        IDevTypeModifiable,
        IKeyboardLockable,
        ISystemDateTimeModifiable,
        IBuzzerSettable,
        IPressureControllerDataReadable_AllData,
        ISupplyPressureMeasurementReadable,
        IVacuumPressureMeasurementReadable,
        IAtmosReadable,
        IPressureControlRangeModifiable,
        IPressureSetValueModifiable,
        IPressureControlModeModifiable,
        IMeasureValueReadable_Switch,
        IPressureStableStateReadable,
        IVentPressureModifiable,
        IMeasureItemChangable_mA,
        IMeasureItemChangable_V,
        IMeasureItemChangable_Switch,
        IMeasureValueReadable, I24VStateChangable
    {
        #region DataLogger
        /// <summary>
        /// 删除数据记录器文件
        /// </summary>
        public iResponse DeleteAllDataLoggers()
        {
            // The command takes no arguments, so it applies to every stored logger rather than to
            // a filtered set.
            string cmd = "DATALOGGER:CLEar";

            return OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// 查询数据记录器数量
        /// </summary>
        public iResponse<int> GetQueryLoggerCount(LoggerQueryConditions conditions)
        {

            // The filter goes out as one quoted argument, and each condition that is set adds
            // "code,value;" with codes 0 name, 1 operator, 2 note and 3 time range. For example,
            // Name "A" and Operator "B" give DATALOGGER:SEARchcount? "0,A;1,B;". With no
            // conditions set, the argument is the empty quoted string.
            string cmd = "DATALOGGER:SEARchcount? \"";
            if (conditions.Name != null)
            {
                cmd = cmd + "0," + conditions.Name + ";";
            }
            if (conditions.Operator != null)
            {
                cmd = cmd + "1," + conditions.Operator + ";";
            }
            if (conditions.Note != null)
            {
                cmd = cmd + "2," + conditions.Note + ";";
            }
            // The clause is added when either bound is set. A null bound concatenates as empty
            // text, so a start alone gives "3,<start>,;". The bounds are written in their default
            // string form.
            if (conditions.StartTime != null || conditions.EndTime != null)
            {
                cmd = cmd + "3," + conditions.StartTime + "," + conditions.EndTime + ";";
            }
            cmd = cmd + "\"";

            // InnerGetInt32 parses the first reply field as an integer and uses its own policy for
            // this query.
            return InnerGetInt32(cmd);
        }

        /// <summary>
        /// 查询数据记录器
        /// </summary>
        public iResponse<List<LoggerSqliteBriefInfo>> GetQueryLoggerBrieInfo(
            LoggerQueryConditions conditions,
            int index, int count)
        {
            // The filter encoding must stay identical to GetQueryLoggerCount so that a count and
            // its pages describe the same set of records.
            string cmd = "DATALOGGER:SEARchinfo? \"";
            if (conditions.Name != null)
            {
                cmd = cmd + "0," + conditions.Name + ";";
            }
            if (conditions.Operator != null)
            {
                cmd = cmd + "1," + conditions.Operator + ";";
            }
            if (conditions.Note != null)
            {
                cmd = cmd + "2," + conditions.Note + ";";
            }
            if (conditions.StartTime != null || conditions.EndTime != null)
            {
                cmd = cmd + "3," + conditions.StartTime + "," + conditions.EndTime + ";";
            }

            // At most five records are asked for per call, and callers page through larger sets
            // with index. For example, index 10 with count 8 sends ...",10,5. Values below 5 are
            // sent unchanged.
            if (count > 5) count = 5;
            cmd = cmd + "\"," + index.ToString() + "," + count.ToString();

            // The first reply field holds the records separated by ';', and each record's fields
            // are separated by ','.
            var ana = Parse<List<LoggerSqliteBriefInfo>>((stringBack, ref parameter) =>
            {
                var result = stringBack[0].Split(new char[] { ';' });
                for (int i = 0; i < result.Length; i++)
                {
                    LoggerSqliteBriefInfo logger = new LoggerSqliteBriefInfo();
                    var info = result[i].Split(new char[] { ',' });

                    // A single record with fewer than six fields makes the whole parse fail, so no
                    // partial list is returned.
                    if (info.Length < 6) return false;
                    // Field 0, the record type, has no place in LoggerSqliteBriefInfo.
                    logger.LoggerName = info[1];
                    logger.LoggerOperator = info[2];
                    logger.Notes = info[3];

                    DateTime time = DateTime.MinValue;
                    string[] timesplit = info[4].Split(new char[] { '/' });
                    // The date field is split on '/' and only its first three parts are rejoined,
                    // so fewer than three parts throws inside the handler. The time field has its
                    // single quotes stripped before parsing. When TryParse fails, StartTime is
                    // left at DateTime.MinValue and the record is still added.
                    DateTime.TryParse(timesplit[0] + "/" + timesplit[1] + "/" + timesplit[2] + " " + info[5].Replace("'", ""), out time);
                    logger.StartTime = time;

                    // parameter is the empty list that Parse created through its parameterless
                    // constructor, so records are appended in reply order.
                    parameter.Add(logger);
                }
                return true;

            });

            return OnExecute(ana, cmd);
        }
        #endregion

        #region 工程师校准器
        #region 泵测试

        /// <summary>
        /// 测试气泵
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public iResponse TestPump(PumpTestItem item)
        {
            // The enum member is sent as its integer value; for example, a member whose value is 2
            // sends "...PUMP:TESTING 2".
            string cmd = "DIAGnostic:CONTROLLer:PUMP:TESTING " + ((int)item).ToString();

            return OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// 获取气泵测试状态
        /// </summary>
        /// <returns></returns>
        public iResponse<TestState> GetPumpTestState() {
            string cmd = "DIAGnostic:CONTROLLer:PUMP:STATus?";

            var ana = Parse<TestState>((returnValue, ref _null) =>
            {
                // Only the exact, case-sensitive words InProgress, Complete and Fail in the first
                // field are accepted, and any other reply fails the read.
                if ("InProgress" == returnValue[0]) return true;
                if ("Complete" == returnValue[0]) return true;
                if ("Fail" == returnValue[0]) return true;

                return false;
            });

            return OnExecute(ana, cmd);
        }

        /// <summary>
        /// 获取气泵动态电流
        /// </summary>
        /// <returns></returns>
        public iResponse<double> GetPumpCurrent()
        {
            string cmd = "DIAGnostic:CONTROLLer:PUMP:AMPHERE?";

            var ana = Parse<double>((returnValue, ref _null) =>
            {
                double current = 0;
                // The read is accepted only when the first reply field parses as a double under
                // the current culture.
                if (double.TryParse(returnValue[0], out current))
                {
                    return true;
                }
                return false;
            });

            return OnExecute(ana, cmd);
        }
        #endregion

        #region 自整定

        /// <summary>
        /// 启动自整定
        /// </summary>
        /// <returns></returns>
        public iResponse StartSelfTuning()
        {
            // The numeric argument after STARt is the same literal that SetSelfTuningTime and the
            // sensor calibration commands send.
            string cmd = "CALibration:AUTO:STARt 3721";

            return base.OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// 关闭自整定
        /// </summary>
        /// <returns></returns>
        public iResponse StopSelfTuning()
        {
            string cmd = "CALibration:AUTO:STOP";

            return OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// 查询自整定状态
        /// </summary>
        /// <returns></returns>
        public iResponse<TestState> GetSelfTuningState(out SelfTuningMessage message)
        {
            // Every attempt's iResult is kept in results, so the response carries every exchange
            // and not just the last one.
            List<iResult> results = new List<iResult>();
            iErrorCode err = new iErrorCode();
            message = new SelfTuningMessage();

            string cmd = "CALibration:AUTO:STATe?";
            // RetryCount+1 attempts at most. For example, RetryCount 2 gives three sends and two
            // sleeps, because no sleep follows the last attempt.
            for (int i = 0; i <= this.RetryCount; i++)
            {
                iResult result = base.Execute(cmd);

                results.Add(result);

                string strResult = string.Empty;
                // When AnalyseResult reports failure, the err it produced is kept and the loop
                // moves on to the next attempt.
                if (base.AnalyseResult(out strResult, out err, result))
                {
                    // The reply layout is setpoint, in-valve value, out-valve value and state
                    // word. For example, "10.5,30,20,InProgress" fills the three values and
                    // returns InProgress at once.
                    var values = strResult.Split(new char[] { ',' });

                    if (values.Length < 4)
                    {
                        err = iErrorCode.Fault2003;
                    }
                    else
                    {
                        // A number that fails to parse sets Fault3001, but the remaining fields
                        // are still read. If the state word is recognised, the method returns
                        // without that error, and message keeps the values from the latest
                        // attempt.
                        double data = double.NaN;
                        if (iAnalyzer.ICStringToDouble(values[0], out data))
                            message.SetPoint = data;
                        else err = iErrorCode.Fault3001;

                        if (iAnalyzer.ICStringToDouble(values[1], out data))
                            message.InValveValue = data;
                        else err = iErrorCode.Fault3001;

                        if (iAnalyzer.ICStringToDouble(values[2], out data))
                            message.OutValveValue = data;
                        else err = iErrorCode.Fault3001;

                        // The state word is matched by substring in the order InProgress,
                        // Completed, Exception, and the first match returns with no error code.
                        if (values[3].Contains("InProgress"))
                            return new iResponse<TestState>(results, TestState.InProgress);
                        if (values[3].Contains("Completed"))
                            return new iResponse<TestState>(results, TestState.Completed);
                        if (values[3].Contains("Exception"))
                            return new iResponse<TestState>(results, TestState.Exception);

                        // An unrecognised state word counts as a parse failure, and the loop
                        // retries.
                        err = iErrorCode.Fault3001;
                    }
                }
                if (i != this.RetryCount)
                {
                    Thread.Sleep(this.RetryTimeSpan);
                }
            }
            // This is reached only when no attempt produced a recognised state; it reports UnKnown
            // with the error from the final attempt.
            return new iResponse<TestState>(results, err, TestState.UnKnown);
        }

        /// <summary>
        /// 设置自整定的校准时间
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public iResponse SetSelfTuningTime(DateTime dateTime)
        {
            string selfTime = string.Empty;
            string year = string.Empty, month = string.Empty, day = string.Empty;

            year = dateTime.Year.ToString();
            month = dateTime.Month.ToString();
            day = dateTime.Day.ToString();

            // Only the date is sent, without zero padding: month 3 goes out as "3", not "03". The
            // time of day is dropped.
            selfTime = year + "," + month + "," + day;

            string cmd = "CALibration:AUTO:DATE 3721," + selfTime;

            return base.OnExecuteCheckError(cmd);
        }
        #endregion

        #endregion

        #region HPC新增

        /// <summary>
        /// 查询设备当前的大气压值
        /// </summary>
        /// <returns></returns>
        public iResponse<Pressure> GetAtmosSensor()
        {
            string cmd = "ATMosphere?";
            return InnerGetPressure(cmd);
        }
        #endregion

        #region  传感器校准
        /// <summary>
        /// 传感器校准
        /// </summary>
        /// <param name="item"></param>
        public iResponse SensorCalibration(SensorCalibrationItem item)
        {
            int num = int.MaxValue;
            // Supply maps to sensor 1 and vacuum to sensor 2. For example, VacuumSensorCali sends
            // CALibration:SENSor2:STARt with the fixed argument.
            if (item == SensorCalibrationItem.SupplySensorCali) num = 1;
            else if (item == SensorCalibrationItem.VacuumSensorCali) num = 2;

            string cmd = string.Format("CALibration:SENSor{0}:STARt 3721", num.ToString());

            return OnExecuteCheckError(cmd);
        }

        /// <summary>
        /// 获取传感器校准状态
        /// </summary>
        /// <returns></returns>
        public iResponse<TestState> GetSensorCalibrationState(SensorCalibrationItem item, out SensorCaliMessage message)
        {
            // Polls the same way as GetSelfTuningState, but the reply has three fields:
            // atmospheric value, sensor pressure value and state word.
            List<iResult> results = new List<iResult>();
            iErrorCode err = new iErrorCode();
            message = new SensorCaliMessage();

            string cmd = string.Empty;
            if (item == SensorCalibrationItem.SupplySensorCali)
                cmd = "CALibration:SENSor1:STATe?";
            else if (item == SensorCalibrationItem.VacuumSensorCali)
                cmd = "CALibration:SENSor2:STATe?";

            for (int i = 0; i <= this.RetryCount; i++)
            {
                iResult result = base.Execute(cmd);

                results.Add(result);

                string strResult = string.Empty;
                if (base.AnalyseResult(out strResult, out err, result))
                {
                    var values = strResult.Split(new char[] { ',' });

                    if (values.Length < 3)
                    {
                        err = iErrorCode.Fault2003;
                    }
                    else
                    {
                        double data = double.MaxValue;
                        if (iAnalyzer.ICStringToDouble(values[0], out data))
                            message.AtmosphericValue = data;
                        else err = iErrorCode.Fault3001;

                        if (iAnalyzer.ICStringToDouble(values[1], out data))
                            message.SensorPressureValue = data;
                        else err = iErrorCode.Fault3001;

                        if (values[2].Contains("InProgress"))
                            return new iResponse<TestState>(results, TestState.InProgress);
                        if (values[2].Contains("Completed"))
                            return new iResponse<TestState>(results, TestState.Completed);
                        if (values[2].Contains("Exception"))
                            return new iResponse<TestState>(results, TestState.Exception);

                        // An unrecognised state word sets Fault3001, and the query is retried
                        // after RetryTimeSpan.
                        err = iErrorCode.Fault3001;
                    }
                }
                if (i != this.RetryCount)
                {
                    Thread.Sleep(this.RetryTimeSpan);
                }
            }
            return new iResponse<TestState>(results, err, TestState.UnKnown);
        }

        /// <summary>
        /// 设置传感器校准时间
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="item"></param>
        public iResponse SetSensorTime(DateTime dateTime, SensorCalibrationItem item)
        {
            string sensorTime = string.Empty;
            int num = int.MaxValue;
            string year = string.Empty, month = string.Empty, day = string.Empty;

            year = dateTime.Year.ToString();
            month = dateTime.Month.ToString();
            day = dateTime.Day.ToString();

            // The date is encoded as in SetSelfTuningTime: unpadded year,month,day with no time of
            // day.
            sensorTime = year + "," + month + "," + day;

            // The sensor number is chosen the same way as in SensorCalibration, so a start and its
            // date target the same sensor.
            if (item == SensorCalibrationItem.SupplySensorCali)
                num = 1;
            else if (item == SensorCalibrationItem.VacuumSensorCali)
                num = 2;

            string cmd = string.Format("CALibration:SENSor{0}:DATE 3721,{1}", num.ToString(), sensorTime);

            return OnExecuteCheckError(cmd);
        }
        #endregion

        #region 固件更新

        /// <summary>
        /// 进入固件更新状态
        /// </summary>
        public iResponse EnterIntoUpdateState()
        {
            var iResults = new List<iResult>();
            iErrorCode err = new iErrorCode();
            // The command text is whatever an iSCPICommand built from CmdPostfixs and the link
            // encoding produces, with no command body passed here.
            string cmd = new iSCPICommand(this.CmdPostfixs, base.CommInstance.Settings.Encoding).GetCmdString();
            string[] results = new string[0];

            // The loop has no early exit, so all RetryCount+1 exchanges are sent. err is reset at
            // the start of each attempt, which means the response reflects the final attempt only.
            for (int i = 0; i <= this.RetryCount; i++)
            {
                iResult result = base.Execute(new iSCPICommand(this.CmdPostfixs, base.CommInstance.Settings.Encoding, cmd));
                iResults.Add(result);
                err = new iErrorCode();
                // NUL, CR and LF are stripped before splitting on ';', and the first part must
                // then parse as a number.
                results = result.GetResultString().Replace("\0", "").Replace("\r", "").Replace("\n", "").Split(new char[] { ';' });

                if (results.Length < 1) err = iErrorCode.Fault2001;
               double number = double.NaN;
                if (!iAnalyzer.ICStringToDouble(results[0], out number))
                    err = iErrorCode.Fault3001;

                if (i != this.RetryCount)
                {
                    Thread.Sleep(this.RetryTimeSpan);
                }

            }
            return new iResponse<List<int>>(iResults, err);
        }

        /// <summary>
        /// 将本地过程写入存储器
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileSavePath"></param>
        /// <returns></returns>
        public bool SaveFileToMemory(string fileName, string fileSavePath) {
            FileStream fileStream = null;
            iResult result=new iResult();
            FileInfo fileSendInfo = new FileInfo(fileName);
            // The file is opened before the try, so a missing file throws from here without a
            // stream to close. FileShare.ReadWrite lets other writers keep the file open during
            // the transfer.
            fileStream = fileSendInfo.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try
            {
                // The file goes out in 2048-byte blocks. A full block encodes to 2732 base64
                // characters, that is 4 × ceil(2048/3). For example, a 5000-byte file is sent as
                // blocks of 2048, 2048 and 904 bytes, which takes three commands.
                int sendLength = 2048;
                byte[] sendData = new byte[sendLength];
                int readLen;

                long remainLen;
                remainLen = fileStream.Length;

                readLen = fileStream.Read(sendData, 0, sendLength);

                int Count = 0;
                while (readLen != 0)
                {
                    remainLen = remainLen - readLen;
                    if (remainLen < 0)
                        remainLen = 0;

                    // Only the readLen bytes read into the buffer are encoded. The CRC below
                    // is taken over the same bytes, so the two always agree.
                    byte[] block = new byte[readLen];
                    Array.Copy(sendData, block, readLen);
                    string base64String = Convert.ToBase64String(block);

                    //crc校验
                    CRCEntity crc = new CRCEntity(CRCCoding.CRC_CCITT);

                    ushort crcVal = crc.SumCcitt(block);

                    // Each block is sent as MMEMory:FILE:ECHO "path",base64,crc, with the CRC as
                    // an unsigned decimal number.
                    string cmd = "MMEMory:FILE:ECHO \"" + fileSavePath + "\"," + base64String + "," + crcVal.ToString();
                    // The first block is sent with a policy whose first argument is 1500, and
                    // later blocks use 1000. All other policy arguments are the same.
                    if (Count == 0)
                    {
                        iPolicy policy = new iPolicy(1500, 100, 1, "\n");
                        result = Execute(policy, cmd);
                    }
                    else
                    {
                        iPolicy policy = new iPolicy(1000, 100, 1, "\n");
                        result = Execute(policy, cmd);
                    }
                    // The transfer stops at the first reply without "OK" and returns false. Blocks
                    // already sent are not withdrawn.
                    if (!result.GetResultString().Contains("OK"))
                        return false;

                    Count++;


                    readLen = fileStream.Read(sendData, 0, sendLength);
                }
                return true;
            }
            finally
            {
                // The stream is closed on every exit from the try, whether it ends in true, false
                // or an exception.
                fileStream.Close();
            }
        }

        /// <summary>
        /// 将数据流发送到仪器中
        /// </summary>
        /// <param name="fileSavePath"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public iResponse SendDataToDevice(string fileSavePath, byte[] Data)
        {
            // The whole array is sent as one ECHO command with no splitting into blocks. The
            // command text grows by about four thirds of the data length, plus the path and the
            // CRC.
            var iResults = new List<iResult>();

                CRCEntity crc = new CRCEntity(CRCCoding.CRC_CCITT);
                ushort crcVal = crc.SumCcitt(Data);
                string base64String = Convert.ToBase64String(Data);
            string cmd = "MMEMory:FILE:ECHO \"" + fileSavePath + "\"," + base64String + "," + crcVal.ToString();

                iPolicy policy = new iPolicy(1000, 100, 1, "\n");
                iResult result = Execute(policy, cmd);
                iResults.Add(result);
                // A reply without "OK" is reported as Fault0000 together with the exchange.
                if (!result.GetResultString().Contains("OK"))
                    return new iResponse(iResults, iErrorCode.Fault0000);
            return new iResponse(iResults);
        }

        /// <summary>
        /// 解压缩固件包
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileDecompressPath"></param>
        /// <returns></returns>
        public iResponse DecompressionZip(string fileName, string fileDecompressPath)
        {
            var iResults = new List<iResult>();
            string DecompressPwd = "showmethemoney";
            // Three quoted arguments are sent: the package name, the target folder and a fixed
            // third value.
            string cmd = string.Format("MMEMory:UNPAck:ECHO \"{0}\",\"{1}\",\"{2}\"", fileName, fileDecompressPath, DecompressPwd); //解压固件包

            // This policy's first argument is 60000, far above the other commands in this file,
            // and the reply must contain "OK".
            iPolicy policy = new iPolicy(60000, 100, 1);

            iResult result = Execute(policy, cmd);
            iResults.Add(result);

            if (!result.GetResultString().Contains("OK"))
                return new iResponse(iResults, iErrorCode.Fault0000);

            return new iResponse(iResults);
        }

        /// <summary>
        /// 更新固件并重启
        /// </summary>
        /// <param name="fileDecompressPath"></param>
        /// <returns></returns>
        public iResponse UpdateAndReboot(string fileDecompressPath)
        {
            // The path is sent as one quoted argument, and OnExecuteCheckError then checks the
            // result.
            string cmd = string.Format("DIAGnostic:SYSTem:UPDAte \"{0}\"", fileDecompressPath);

            return OnExecuteCheckError(cmd);
        }
        #endregion

        #region IHPCDiag Members

        public iResponse<List<string>> GetAllModulesValue()
        {
            // Appending 0 gives the command "DIAGnostic:SENSe? 0".
            string cmd = "DIAGnostic:SENSe? "+0;

            var ana = Parse<List<string>>((result, ref _null) =>
            {
                // A reply with fewer than nine fields fails the read. The values are split from
                // the first field on commas and spaces, with empty entries dropped.
                if (result.Length < 9) return false;
                List<string> values = new List<string>();
                values.AddRange(result[0].Split(new string[] { ",", " " }, StringSplitOptions.RemoveEmptyEntries));

                return true;
            });

            return OnExecute(ana,cmd);
        }

        public iResponse<List<ModuleDetails>> GetAllModulesInfo()
        {
            string cmd = "DIAGnostic:SENSe:INFomation? " +0;

            var ana = Parse<List<ModuleDetails>>((result, ref _null) =>
            {
                // The same nine-field minimum applies as in GetAllModulesValue.
                if (result.Length < 9) return false;
                List<ModuleDetails> values = new List<ModuleDetails>();

                foreach (string s in result[0].Split(new char[] { ';' }))
                {
                    ModuleDetails module = new ModuleDetails();

                    // Each ';' entry is "flag,date". A flag equal to 1 means the module exists,
                    // and the date is converted with the current culture. A field that fails to
                    // convert throws from inside the handler instead of returning false.
                    module.IsExist = (bool)(Convert.ToDouble(s.Split(new char[] { ',' })[0]) == 1);
                    module.InstallDate = Convert.ToDateTime(s.Split(new char[] { ',' })[1]);

                    values.Add(module);
                }

                return true;
            });

            return OnExecute(ana, cmd);
        }
        #endregion


        #region protected
        /// <summary>
        /// 静态方法：字符串->浮点数(中文环境)
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="data">浮点数</param>
        /// <returns>返回布尔值</returns>
        public static bool StringToChinaDouble(string str, out double data)
        {
            // The zh-CN culture is used with NumberStyles.Any, so group separators, a currency
            // sign, parentheses and an exponent are accepted. For example, "1,234.5" gives 1234.5.
            CultureInfo cinfo = new CultureInfo("zh-CN");
            data = double.NaN;
            // A null or empty input returns false and leaves data as NaN.
            if (string.IsNullOrEmpty(str)) return false;
            return double.TryParse(str, NumberStyles.Any, cinfo, out data);
        }
        #endregion

        #region override
        /// <summary>
        /// 判断设备是否存在
        /// </summary>
        /// <returns>版本信息属于HPC时返回true</returns>
        public override bool IsExist()
        {
            // The device counts as present only when the version read succeeds and the version
            // text contains HPC in any letter case.
            iResponse<string> response = GetVersion();
            if (!response.IsCorrect) return false;

            return isHPC(response.Result);
        }

        /// <summary>
        /// 读取设备名称
        /// </summary>
        /// <returns>读取失败时返回空字符串</returns>
        public override string GetName()
        {
            iResponse<string> response = GetDevType();
            if (!response.IsCorrect) return string.Empty;

            // The base Name is updated only on a successful read, so a failed read leaves the
            // previous value in place.
            base.Name = response.Result;
            return response.Result;
        }

        /// <summary>
        /// 读取设备序列号
        /// </summary>
        /// <returns>读取失败时返回空字符串</returns>
        public override string GetSN()
        {
            iResponse<string> response = GetSerialNumber();
            if (!response.IsCorrect) return string.Empty;

            // As in GetName, the base SN is cached only after a successful read.
            base.SN = response.Result;
            return response.Result;
        }
        #endregion

        #region private
        /// <summary>
        /// 解析函数：从应答中读出结果，成功时返回true
        /// </summary>
        private delegate bool ReplyParser<T>(string[] returnValue, ref T parameter);

        /// <summary>
        /// 把解析函数包装成AnalyseReturnValueHandler；解析失败时抛出FormatException，OnExecute据此报告Fault3001
        /// </summary>
        private static AnalyseReturnValueHandler<T> Parse<T>(ReplyParser<T> parser)
        {
            // The handler creates a fresh starting value on every call, so values from earlier
            // attempts do not carry over into a retry.
            return result =>
            {
                // Collections and records start empty so a parser can fill them in place.
                T value = typeof(T).IsValueType || typeof(T).GetConstructor(Type.EmptyTypes) == null
                    ? default(T) : Activator.CreateInstance<T>();
                // The reply's data fields are passed to the parser as an array. The raw response
                // text becomes the FormatException message.
                if (!parser(result.DataResults.ToArray(), ref value)) throw new FormatException(result.Response);
                return value;
            };
        }

        /// <summary>
        /// 通过SCPI命令查询压力控制模式
        /// </summary>
        private iResponse<PressureControlMode> InnerGetPressureControlMode(string cmd)
        {
            // Only the first data field is read, and AnalyseDataHelper maps it to the mode value.
            return OnExecute<PressureControlMode>(result => (PressureControlMode)AnalyseDataHelper.GetPressureControlMode(result.DataResults[0]), cmd);
        }

        /// <summary>
        /// 判断版本信息是否属于HPC
        /// </summary>
        /// <param name="versionPrefix">版本信息</param>
        /// <returns>包含HPC时返回true</returns>
        private bool isHPC(string versionPrefix)
        {
            // ToUpper uses the current culture before the substring test; for example, "hpc-x"
            // matches.
            return versionPrefix.ToUpper().Contains("HPC");
        }

        /// <summary>
        /// 通过SCPI命令查询字符串
        /// </summary>
        /// <returns></returns>
        private iResponse<string> InnerGetString(params string[] cmd)
        {
            // The commands go unchanged to the base OnExecute overload that returns the reply as a
            // string.
            return OnExecute(cmd);
        }

        /// <summary>
        /// 通过SCPI命令获取Int值
        /// </summary>
        /// <param name="cmd">SCPI命令</param>
        /// <returns>返回Int值</returns>
        private iResponse<int> InnerGetInt32(params string[] cmd)
        {


            var ana = Parse<int>((stringBack, ref parameter) =>
            {
                int _parameter = -1;
                // The reply is parsed with int.TryParse defaults, so surrounding whitespace is
                // allowed but "12.0" fails.
                if (int.TryParse(stringBack[0], out _parameter))
                {
                    parameter = _parameter;
                    return true;
                }
                else return false;
            });

            // This policy (5000, 100, 1) applies to every integer query made through this helper.
            iPolicy policy = new iPolicy(5000, 100, 1);

            return OnExecute(ana, policy, cmd);
        }

        /// <summary>
        /// 通过SCPI命令查询设备版本信息中获取iVersiong值
        /// </summary>
        /// <param name="cmd">SCPI命令</param>
        /// <returns>返回iVersiong值</returns>
        private iResponse<Selbera.Comm.Data.Common.iVersion> InnerGetiVersion(string cmd)
        {
            var ana = Parse<Selbera.Comm.Data.Common.iVersion>((stringBack, ref parameter) =>
            {
                // "1.2.3" gives Major 1, Minor 2 and TestNumber 3. Parts after the third are
                // ignored, and fewer than three parts fail the read.
                string[] number = stringBack[0].Split(new char[] { '.' });
                if (number.Length < 3) return false;

                int num = 0;

                for (int i = 0; i < 3; i++)
                {
                    if (!int.TryParse(number[i], out num)) return false;
                    // Each part must fit in a byte: "256" or "-1" fails the whole version.
                    if (num > byte.MaxValue)
                        return false;
                    if (num < byte.MinValue)
                        return false;
                    switch (i)
                    {
                        case 0:
                            parameter.Major = (byte)num;
                            break;
                        case 1:
                            parameter.Minor = (byte)num;
                            break;
                        case 2:
                            parameter.TestNumber = (byte)num;
                            break;
                    }
                }
                return true;
            });

            return OnExecute(ana, cmd);
        }

        /// <summary>
        /// 通过SCPI命令查询压力值并转成一个压力
        /// </summary>
        /// <param name="cmd">SCPI命令</param>
        /// <returns>返回一个Pressure表示查询到的压力，返回unity转换失败,value为double.NaN</returns>
        private iResponse<Pressure> InnerGetPressure(string cmd)
        {
            var ana = Parse<Pressure>(
                (returnValue, ref parameter) =>
                {
                    // The reply is "value,unit", for example "101.3,kPa", with empty entries
                    // dropped and any fields after the second ignored.
                    var data = returnValue[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (data.Length < 2) return false;

                    double value = 0;
                    Unit unit;
                    if (!double.TryParse(data[0], out value))
                        return false;
                    if (!PressureUnit.TryParse(data[1], out unit))
                        return false;
                    parameter = new Pressure(value, unit);
                    return true;
                });


            return OnExecute(ana, cmd);
        }

        /// <summary>
        /// 通过SCPI命令查询所有压力值并转成一个压力
        /// </summary>
        /// <param name="cmd">SCPI命令</param>
        /// <returns>返回一个Pressure表示查询到的压力，返回unity转换失败,value为double.NaN</returns>
        private iResponse<List<Pressure>> InnerGetMultiPressure(string cmd)
        {

            var ana = Parse<List<Pressure>>(
                (returnValue, ref parameter) =>
                {
                    // At least six ';'-separated "value,unit" pairs are required. Only the first
                    // six are read, and any bad pair fails the whole list.
                    var data = returnValue[0].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    if (data.Length < 6) return false;

                    double value = 0;
                    Unit unit;
                    string[] number;
                    Pressure pressure;
                    for (int i = 0; i < 6; i++)
                    {
                        number = data[i].Split(new char[] { ',' },StringSplitOptions.RemoveEmptyEntries);
                        if (number.Length < 2) return false;

                        if (!double.TryParse(number[0], out value))
                            return false;
                        if (!PressureUnit.TryParse(number[1], out unit))
                            return false;
                        pressure = new Pressure(value, unit);
                        // Pressures are appended to the empty list that Parse created, in reply
                        // order.
                        parameter.Add(pressure);
                    }

                    return true;
                });


            return OnExecute(ana, cmd);
        }

        /// <summary>
        /// 通过SCPI命令查询单位的数值并转成压力
        /// </summary>
        /// <param name="unit">单位</param>
        /// <param name="cmd">SCPI命令</param>
        /// <returns>返回一个Pressure表示查询到的压力，返回unity转换失败,value为double.NaN</returns>
        private iResponse<Pressure> InnerGetPressurebyUnit(Selbera.Domain.Unit unit, string cmd)
        {
            var ana = Parse<Pressure>((stringBack, ref parameter) =>
            {
                double value = double.NaN;
                // The reply carries only the number, and the unit comes from the caller.
                if (!iAnalyzer.ICStringToDouble(stringBack[0], out value)) return false;
                parameter = new Pressure(value, unit);
                return true;
            });

            return OnExecute(ana, cmd);
        }

        /// <summary>
        /// 通过SCPI命令设置查询压力值
        /// </summary>
        /// <param name="p">压力值</param>
        /// <param name="cmd">SCPI命令</param>
        /// <returns>返回IResponse类型的结果</returns>
        private iResponse InnerSetPressure(Pressure p, string cmd)
        {
            var ana_check = new AnalyseReturnValueHandler_Check<Pressure>((returnValue, parameter) =>
            {
                // The device echoes back the set pressure as "value,unit".
                string[] number = returnValue[0].Split(new char[] { ',' });
                if (number.Length > 1)
                {
                    double value = double.NaN;
                    Unit unit = PressureUnit.unknown;

                    if (iAnalyzer.ICStringToDouble(number[0], out value) && PressureUnit.TryParse(number[1], out unit))
                    {
                        // The set counts as confirmed only when the echo parses and equals the
                        // requested pressure under Pressure's == operator.
                        return parameter == new Pressure(value, unit);
                    }
                }
                return false;
            });

            return OnExecute(ana_check, p, cmd);
        }

        /// <summary>
        /// 读取压力控制范围
        /// </summary>
        /// <param name="lowerCmd">下限查询</param>
        /// <param name="upperCmd">上限查询</param>
        /// <returns></returns>
        private iResponse<PressureRange> InnerGetPressureRange(string lowerCmd, string upperCmd)
        {
            var ana = Parse<PressureRange>((stringBack, ref parameter) =>
            {
                // Each query answers "value,unit": stringBack[0] holds the lower bound and
                // stringBack[1] the upper bound.
                Pressure lower, upper;
                if (!GetPressure(new string[] { stringBack[0] }, out lower)
                    || !GetPressure(new string[] { stringBack[1] }, out upper)) return false;
                // The bounds are stored in reply order as lower then upper, with no check that
                // lower is below upper.
                parameter = new PressureRange(lower, upper);
                return true;
            });

            return OnExecute(ana, 2, lowerCmd, upperCmd);
        }

        /// <summary>
        /// 通过SCPI命令设置参数
        /// </summary>
        /// <param name="p">参数</param>
        /// <param name="cmd">SCPI命令</param>
        /// <returns>返回IResponse类型的结果</returns>
        private iResponse InnerSetParameter(string p, params string[] cmd)
        {
            var ana_check = new AnalyseReturnValueHandler_Check<string>((returnValue, parameter) =>
            {
                // The check is exact, case-sensitive string equality between the first reply field
                // and the value that was set.
                return returnValue[0] == parameter;
            });

            return OnExecute(ana_check, p, cmd);
        }

        /// <summary>
        /// 通过SCPI命令查询开关状态
        /// </summary>
        /// <param name="cmd">SCPI命令</param>
        /// <returns>返回OpenClose类型的量</returns>
        private iResponse<OpenCloseState> InnerGetOpenCloseState(string cmd)
        {
            var ana = Parse<OpenCloseState>((stringBack, ref parameter) =>
            {
                // The reply is 1 (open) or 0 (closed); anything else fails the read.
                string state = stringBack[0].Replace("'", "").Trim();
                parameter = state == "1" ? OpenCloseState.Open : state == "0" ? OpenCloseState.Close : OpenCloseState.Unknow;
                return parameter != OpenCloseState.Unknow;
            });

            return OnExecute(ana, cmd);
        }

        /// <summary>
        /// 通过SCPI命令查询检查点状态
        /// </summary>
        /// <param name="cmd">SCPI命令</param>
        /// <returns>返回CheckStata类型的量</returns>
        private iResponse<CheckStata> InnerGetCheckState(string cmd)
        {
            var ana = Parse<CheckStata>((stringBack, ref parameter) =>
            {
                // Quotes are removed, and only the text before the first comma is passed to
                // TryParsCalibrationCheckState.
                var temp = stringBack[0].Replace("'", "").Split(new char[] { ',' });
                if (!temp[0].TryParsCalibrationCheckState(out parameter)) return false;
                else return true;
            });

            return OnExecute(ana, cmd);
        }

        #region IDInstrumentData

        /// <summary>
        /// Builds a quoted filter with clause codes 0 categories, 1 creation time range, 2 update
        /// time range and 3 latest count. For example, categories with values 1 and 4 plus
        /// LatestCount 5 give "0,1,4;3,5;" in quotes.
        /// </summary>
        private string SolutionInstrumentCondition(DIQueryInstumentConditions conditions)
        {
            string cmd = "\"";

            if (conditions.Category.Count > 0)
            {
                cmd += "0,";
                foreach (var v in conditions.Category)
                {
                    cmd += (ushort)v + ",";
                }
                // Removes the comma that follows the last category before the ';' is closed.
                cmd = cmd.Remove(cmd.Length - 1);
                cmd += ";";
            }

            if (conditions.CreateStartTime.Length > 0 || conditions.CreateEndTime.Length > 0)
            {
                cmd = (cmd + "1," + (conditions.CreateStartTime == null ? string.Empty : conditions.CreateStartTime) +
                       "," + (conditions.CreateEndTime == null ? string.Empty : conditions.CreateEndTime) + ";");
            }

            if (conditions.UpdateStartTime.Length > 0 || conditions.UpdateEndTime.Length > 0)
            {
                cmd = (cmd + "2," + (conditions.UpdateStartTime == null ? string.Empty : conditions.UpdateStartTime) +
                       "," + (conditions.UpdateEndTime == null ? string.Empty : conditions.UpdateEndTime) + ";");
            }

            // A zero or negative LatestCount leaves clause 3 out of the filter.
            if (conditions.LatestCount > 0)
            {
                cmd = (cmd + "3," + conditions.LatestCount.ToString() + ";");
            }

            cmd += "\"";

            return cmd;
        }
        #endregion

        #region IDResultData

        /// <summary>
        /// Builds a quoted filter with codes 0 result type, 1 pass flag, 2 execution date range, 3
        /// operators and 4 latest count. For example, a result type of value 2 with LatestCount 10
        /// gives "0,2;4,10;" in quotes.
        /// </summary>
        private string SolutionResultCondition(DIQueryResultConditions conditions)
        {
            string cmd = "\"";

            // Unkown and Unknown mean that no filter applies, so those clauses are skipped.
            if (conditions.ResultType != TaskResultTypes.Unkown)
            {
                cmd += "0," + (((int)conditions.ResultType).ToString()) + ";";
            }

            if (conditions.IsPassed != IsPassedType.Unknown)
            {
                cmd += "1," + (((int)conditions.IsPassed).ToString()) + ";";
            }

            if (conditions.ExecuteDateStartTime.Length > 0 || conditions.ExecuteDateEndTime.Length > 0)
            {
                cmd += ("2," + (conditions.ExecuteDateStartTime == null ? string.Empty : conditions.ExecuteDateStartTime) + "," +
                       (conditions.ExecuteDateEndTime == null ? string.Empty : conditions.ExecuteDateEndTime) + ";");
            }

            if (conditions.Operators != null)
            {
                cmd += "3,";

                foreach (string op in conditions.Operators)
                    cmd += op + ",";

                // Removes the trailing comma after the last operator. An empty, non-null list
                // therefore yields the clause "3;".
                cmd = cmd.Remove(cmd.Length - 1);

                cmd += ";";
            }

            if (conditions.LatestCount > 0)
            {
                cmd += ("4," + conditions.LatestCount.ToString() + ";");
            }
            cmd += "\"";

            return cmd;
        }
        #endregion

        /// <summary>
        /// 解析注册邮箱
        /// </summary>
        /// <param name="returnValue">返回值</param>
        /// <param name="result">返回的结果</param>
        /// <returns>返回true表示解析成功，否则其他.</returns>
        static bool GetMail(string[] returnValue, out string result)
        {
            string[] mail = returnValue[0].Split(new char[] { ',' });
            // The reply needs at least two comma-separated fields, and only the first is returned,
            // with quotes and surrounding spaces removed. For example, "'x',1" gives x, while a
            // single field fails.
            if (mail.Length > 1)
            {
                result = mail[0].Replace("'", "").Trim();
                return true;
            }
            else
            {
                result = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// 解析系统日期
        /// </summary>
        /// <param name="returnValue">返回值</param>
        /// <param name="result">返回的结果</param>
        /// <returns>返回true表示解析成功，否则其他.</returns>
        static bool GetSystemDate(string[] returnValue, out DateTime result)
        {
            // The commas of "y,m,d" become slashes, and the text is then parsed with the current
            // culture.
            string time = returnValue[0].Replace(",", "/");
            result = DateTime.MinValue;

            return DateTime.TryParse(time, out result);
        }

        /// <summary>
        /// 解析系统时间
        /// </summary>
        /// <param name="returnValue">返回值</param>
        /// <param name="result">返回的结果</param>
        /// <returns>返回true表示解析成功，否则其他.</returns>
        static bool GetSystemTime(string[] returnValue, out DateTime result)
        {
            // The commas of "h,m,s" become colons. A time-only string parses to that time on the
            // current date.
            string time = returnValue[0].Replace(",", ":");
            result = DateTime.MinValue;

            return DateTime.TryParse(time, out result);
        }

        /// <summary>
        /// 解析系统时间。
        /// </summary>
        /// <param name="returnValue">返回值</param>
        /// <param name="result">返回的结果</param>
        /// <returns>返回true表示解析成功，否则其他.</returns>
        static bool GetSystemT(string[] returnValue, out DateTime result)
        {
            // On failure, TryParse sets result to DateTime.MinValue, so the MaxValue assigned here
            // is never returned.
            result = DateTime.MaxValue;

            return DateTime.TryParse(returnValue[0], out result);
        }

        /// <summary>
        /// 解析系统日期和时间
        /// </summary>
        /// <param name="returnValue">返回值</param>
        /// <param name="result">返回的结果</param>
        /// <returns>返回true表示解析成功，否则其他.</returns>
        static bool GetSystemDT(string[] returnValue, out DateTime result)
        {
            // Needs two fields, the date in field 0 and the time in field 1, which are joined with
            // a space after the same comma replacements as above.
            string time = returnValue[0].Replace(",", "/") + " " + returnValue[1].Replace(",", ":");
            result = DateTime.MinValue;

            return DateTime.TryParse(time, out result);
        }

        /// <summary>
        /// 解析压力值
        /// </summary>
        /// <param name="returnValue">返回值</param>
        /// <param name="pressure">返回的压力值</param>
        /// <returns>返回true表示解析成功，否则其他.</returns>
        static bool GetPressure(string[] returnValue, out Pressure pressure)
        {
            // Unlike InnerGetPressure, empty entries are kept, each field is trimmed and the
            // number goes through DataConverter. Fields after the second are ignored.
            var data = returnValue[0].Split(new char[] { ',' });
            if (data.Length > 1)
            {
                double value = double.NaN;
                Unit unit = PressureUnit.unknown;
                if (DataConverter.ICStringToDouble(data[0].Trim(), out value)
                    && PressureUnit.TryParse(data[1].Trim(), out unit))
                {
                    pressure = new Pressure(value, unit);
                    return true;
                }
            }
            // On failure, pressure is default(Pressure) and false is returned.
            pressure = default(Pressure);
            return false;
        }
        #endregion
    }
}

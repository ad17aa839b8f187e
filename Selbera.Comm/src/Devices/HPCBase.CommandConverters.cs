/*
 * Turns the controller's text replies into typed values. Each converter takes the reply as a
 * string array and reads its first element; the pressure range reader also reads the second. It
 * reports success through its bool return and hands the value out through an out parameter. Three
 * patterns recur: fixed tokens mapped to enum members, delimiter-split lists built record by
 * record, and Base64 payloads whose decoded bytes must match a CCITT CRC before protobuf-net
 * deserialises them. Only the Wi-Fi list reader, which replaces the inherited Policy, and the
 * version reader, which asks isHPC, are instance methods; the rest are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Net;
using System.IO;
using System.IO.Ports;
using Selbera.Domain;
using Selbera.Domain.Mechanics;
using Selbera.Comm.Commander;
using Selbera.Comm.Data.Common;
using Selbera.Comm.Data.HPC;
using Selbera.Comm.Devices.Moduel;
using Selbera.Comm.Devices.HPCTask;
using Selbera.Comm.Devices.DataLogger;
using Selbera.Comm.Devices.Interface;

using ProtoBuf;

namespace Selbera.Comm.Devices {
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
        IMeasureValueReadable,
        I24VStateChangable {

        #region Command Converters

        /// <summary>
        /// Only the exact, case-sensitive token TRUE gives true; lowercase true, FALSE and any
        /// other text give false. So the return value always equals result and cannot tell a FALSE
        /// reply from an unreadable one.
        /// </summary>
        private static bool ParseBool(string[] returnValue, out bool result) {
            result = false;
            if (returnValue[0].Length > 0 && returnValue[0] == "TRUE") {
                result = true;
                return true;
            }
            else {
                result = false;
                return false;
            }
        }

        /// <summary>
        /// Returns the first reply element unchanged; an empty element yields string.Empty and
        /// false.
        /// </summary>
        private static bool ParseString(string[] returnValue, out string result) {
            result = string.Empty;
            if (returnValue[0].Length > 0) {
                result = returnValue[0];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Behaves the same as ParseString: a non-empty first element is returned as is, and an
        /// empty one gives string.Empty and false.
        /// </summary>
        private static bool ParseText(string[] returnValue, out string result) {
            result = string.Empty;
            if (returnValue[0].Length > 0) {
                result = returnValue[0];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps 1 to Open and 0 to Close by exact comparison; any other text, including padded
        /// forms such as " 1", gives Unknow and false.
        /// </summary>
        private static bool ParseOpenCloseState(string[] returnValue, out OpenCloseState result) {
            if (returnValue[0].Equals("1")) {
                result = OpenCloseState.Open;
                return true;
            }
            else if (returnValue[0].Equals("0")) {
                result = OpenCloseState.Close;
                return true;
            }
            else {
                result = OpenCloseState.Unknow;
                return false;
            }
        }

        /// <summary>
        /// The reply is one comma-separated list of name:security pairs that may carry quotes. Each
        /// pair is stripped of quotes and split on ':', so "Lab":"WPA2" becomes Lab:WPA2, giving
        /// name Lab and security WPA2.
        /// </summary>
        private bool ParseWifiList(string[] returnValue, out List<WifiNameAndConnector> result) {
            result = new List<WifiNameAndConnector>();
            // An empty first element means no networks and returns false. A non-empty one returns
            // true even if every entry ends up Unknow.
            if (!returnValue[0].Equals("")) {
                string[] wifis = returnValue[0].Split(new char[] { ',' });
                if (wifis.Length > 0) {
                    foreach (string wifi in wifis) {
                        WifiNameAndConnector wnc = new WifiNameAndConnector();
                        string[] details = wifi.Replace("\"", "").Split(new char[] { ':' });
                        wnc.WifiName = details[0];
                        // Open is matched as a substring, so any text containing it counts as
                        // OPEN, while WPA and WPA2 must match exactly; anything else, such as
                        // WPA3, becomes Unknow.
                        if (details[1].Contains("Open"))
                            wnc.WifiConnector = WIFIConnector.OPEN;
                        else if (details[1].Equals("WPA"))
                            wnc.WifiConnector = WIFIConnector.WPA;
                        else if (details[1].Equals("WPA2"))
                            wnc.WifiConnector = WIFIConnector.WPA2;
                        else
                            wnc.WifiConnector = WIFIConnector.Unknow;
                        result.Add(wnc);
                    }
                }
                // The inherited Policy is replaced with the same iPolicy values on both the
                // success path and the empty-reply path, so calling this converter changes Policy
                // whether or not anything is parsed.
                base.Policy = new iPolicy(2000, 50, 1);
                return true;
            }
            else {
                result = new List<WifiNameAndConnector>();
                base.Policy = new iPolicy(2000, 50, 1);
                return false;
            }
        }

        /// <summary>
        /// Any non-empty reply other than the exact word Successfully counts as Off; only null or
        /// empty text gives Unknow and false.
        /// </summary>
        private static bool ParseOnOffLineState(string[] returnValue, out OnOFFLineState result) {
            result = OnOFFLineState.Unknow;
            if (string.IsNullOrEmpty(returnValue[0]))
                return false;
            else {
                if (returnValue[0].Equals("Successfully"))
                    result = OnOFFLineState.On;
                else
                    result = OnOFFLineState.Off;
                return true;
            }
        }

        /// <summary>
        /// IPAddress.TryParse always assigns its out value, so the initial None is overwritten;
        /// after a failed parse result is null, not None.
        /// </summary>
        private static bool ParseIPAddress(string[] returnValue, out IPAddress result) {
            result = IPAddress.None;
            if (IPAddress.TryParse(returnValue[0], out result))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The reply is upper-cased first, so control, Control and CONTROL all match. The device
        /// word TEST maps to LeakageTest.
        /// </summary>
        private static bool ParsePressureControlMode(string[] returnValue, out PressureControlMode result) {
            string retStr = returnValue[0].ToUpper();
            if (retStr.Equals("CONTROL")) {
                result = PressureControlMode.Control;
                return true;
            }
            else if (retStr.Equals("MEASURE")) {
                result = PressureControlMode.Measure;
                return true;
            }
            else if (retStr.Equals("VENT")) {
                result = PressureControlMode.Vent;
                return true;
            }
            else if (retStr.Equals("TEST")) {
                result = PressureControlMode.LeakageTest;
                return true;
            }
            result = PressureControlMode.Unknow;
            return false;
        }

        /// <summary>
        /// Exact 0/1 mapping to Stop/Start; any other text gives Unknown and false.
        /// </summary>
        private static bool ParsePumpState(string[] returnValue, out PumpState result) {
            string retStr = returnValue[0];
            if (retStr.Equals("0")) {
                result = PumpState.Stop;
                return true;
            }
            else if (retStr.Equals("1")) {
                result = PumpState.Start;
                return true;
            }
            result = PumpState.Unknown;
            return false;
        }

        /// <summary>
        /// Expects a comma-separated reply whose second field is Base64 and whose third is the CRC
        /// in decimal; the first field is not read. The task, test-result, logger and float readers
        /// below use this same layout.
        /// </summary>
        private static bool ParseTaskHeaders(string[] returnValue, out List<DITaskHeader> result) {
            string[] strArray = returnValue[0].Split(new char[] { ',' });
            if (strArray.Length > 1) {
                // Convert.FromBase64CharArray throws FormatException on invalid Base64, and
                // Convert.ToInt32 throws on a non-numeric CRC. Neither is caught here, so those
                // exceptions reach the caller instead of becoming a false return.
                byte[] decArray = Convert.FromBase64CharArray(strArray[1].ToCharArray(), 0, strArray[1].ToCharArray().Length);
                // The CRC text is parsed as Int32 and widened to long for the comparison with
                // SumCcitt's result.
                long recCRC = Convert.ToInt32(strArray[2]);
                CRCEntity crcE = new CRCEntity(CRCCoding.jCCITT);
                // The CRC is computed over the decoded bytes, not the Base64 text, so a match
                // shows the binary payload arrived intact before protobuf-net reads it.
                if (crcE.SumCcitt(decArray) == recCRC) {      // 数据接收正确，解码成功
                    Stream memSteam = new MemoryStream(decArray);
                    // protobuf-net reads the stream as List<DITaskHeader>. On a CRC mismatch or a
                    // reply without a comma, the caller gets an empty list rather than null.
                    result = Serializer.Deserialize(typeof(List<DITaskHeader>), memSteam) as List<DITaskHeader>;
                    return true;
                }
                else {
                    result = new List<DITaskHeader>();
                    return false;
                }
            }
            else {
                result = new List<DITaskHeader>();
                return false;
            }
        }

        /// <summary>
        /// Same decoding as ParseTaskHeaders, but shifted one field: Base64 is taken from the third
        /// field and the CRC from the fourth. Failure yields null rather than an empty object.
        /// </summary>
        private static bool ParseInstrument(string[] returnValue, out DIInstrument result) {
            string[] strArray = returnValue[0].Split(new char[] { ',' });
            if (strArray.Length > 1) {
                byte[] decArray = Convert.FromBase64CharArray(strArray[2].ToCharArray(), 0, strArray[2].ToCharArray().Length);
                long recCRC = Convert.ToInt32(strArray[3]);
                CRCEntity crcE = new CRCEntity(CRCCoding.jCCITT);
                if (crcE.SumCcitt(decArray) == recCRC) {      // 数据接收正确，解码成功
                    Stream memSteam = new MemoryStream(decArray);
                    result = Serializer.Deserialize(typeof(DIInstrument), memSteam) as DIInstrument;
                    return true;
                }
                else {
                    result = null;
                    return false;
                }
            }
            else {
                result = null;
                return false;
            }
        }

        /// <summary>
        /// Same layout and decoding as ParseInstrument. The true return sits after the CRC branch,
        /// so it is reached only when the checksum matched.
        /// </summary>
        private static bool ParseInstrumentDetails(string[] returnValue, out DIInstrument result) {
            string[] strArray = returnValue[0].Split(new char[] { ',' });
            if (strArray.Length > 1) {
                byte[] decArray = Convert.FromBase64CharArray(strArray[2].ToCharArray(), 0, strArray[2].ToCharArray().Length);
                long recCRC = Convert.ToInt32(strArray[3]);
                CRCEntity crcE = new CRCEntity(CRCCoding.jCCITT);
                if (crcE.SumCcitt(decArray) == recCRC) {      // 数据接收正确，解码成功
                    Stream memSteam = new MemoryStream(decArray);
                    result = Serializer.Deserialize(typeof(DIInstrument), memSteam) as DIInstrument;
                }
                else {
                    result = null;
                    return false;
                }
                return true;
            }
            else {
                result = null;
                return false;
            }
        }

        /// <summary>
        /// Records are separated by ';' and each holds three comma fields, the third an integer
        /// cast through ushort to InstrumentCategory. Example: "A,B,3;C,D,5;" splits into three
        /// pieces; the empty last piece is skipped and two infos are returned with true.
        /// </summary>
        private static bool ParseInstrumentBriefInfos(string[] returnValue, out List<DIInstrumentBriefInfo> result) {
            string[] strArray = returnValue[0].Split(new char[] { ';' });
            result = new List<DIInstrumentBriefInfo>();
            // A reply without any ';' splits into one piece and is rejected here, so even a single
            // record must end with ';' to be read.
            if (strArray.Length > 1) {
                foreach (string strElement in strArray) {
                    if (strElement.Length > 0) {
                        string[] strArray2 = strElement.Split(new char[] { ',' });
                        // Convert.ToInt32 throws on a non-numeric category, and a record with
                        // fewer than three fields throws IndexOutOfRangeException; neither is
                        // caught.
                        DIInstrumentBriefInfo info = new DIInstrumentBriefInfo(strArray2[0], strArray2[1],
                            (InstrumentCategory)(ushort)Convert.ToInt32(strArray2[2]));
                        result.Add(info);
                    }
                }
                // A reply made only of separators, such as ";;", gets here with nothing added and
                // returns false with an empty list.
                if (result.Count > 0) {
                    return true;
                }
                else
                    return false;
            }
            else {
                result = new List<DIInstrumentBriefInfo>();
                return false;
            }
        }

        /// <summary>
        /// Test result headers use the same Base64 plus CRC plus protobuf layout as
        /// ParseTaskHeaders, deserialised as List&lt;DITestResultInfoHeader&gt;; failure gives an
        /// empty list.
        /// </summary>
        private static bool ParseTestResultHeaders(string[] returnValue, out List<DITestResultInfoHeader> result) {
            string[] strArray = returnValue[0].Split(new char[] { ',' });
            if (strArray.Length > 1) {
                byte[] decArray = Convert.FromBase64CharArray(strArray[1].ToCharArray(), 0, strArray[1].ToCharArray().Length);
                long recCRC = Convert.ToInt32(strArray[2]);
                CRCEntity crcE = new CRCEntity(CRCCoding.jCCITT);
                if (crcE.SumCcitt(decArray) == recCRC) {      // 数据接收正确，解码成功
                    Stream memSteam = new MemoryStream(decArray);
                    result = Serializer.Deserialize(typeof(List<DITestResultInfoHeader>), memSteam) as List<DITestResultInfoHeader>;
                    return true;
                }
                else {
                    result = new List<DITestResultInfoHeader>();
                    return false;
                }
            }
            else {
                result = new List<DITestResultInfoHeader>();
                return false;
            }
        }

        /// <summary>
        /// Same record scheme as ParseInstrumentBriefInfos, with two comma fields per record and no
        /// category. The same rule applies that at least one ';' must be present.
        /// </summary>
        private static bool ParseResultBriefInfos(string[] returnValue, out List<DIResultBriefInfo> result) {
            string[] strArray = returnValue[0].Split(new char[] { ';' });
            result = new List<DIResultBriefInfo>();
            if (strArray.Length > 1) {
                foreach (string strElement in strArray) {
                    if (strElement.Length > 0) {
                        string[] strArray2 = strElement.Split(new char[] { ',' });
                        DIResultBriefInfo info = new DIResultBriefInfo(strArray2[0], strArray2[1]);
                        result.Add(info);
                    }
                }
                if (result.Count > 0) {
                    return true;
                }
                else
                    return false;
            }
            else {
                result = new List<DIResultBriefInfo>();
                return false;
            }
        }

        /// <summary>
        /// Decodes one DITestResultInfo. On failure result is a freshly constructed
        /// DITestResultInfo, not null, so callers must rely on the return value to detect failure.
        /// </summary>
        private static bool ParseTestResultInfo(string[] returnValue, out DITestResultInfo result) {
            string[] strArray = returnValue[0].Split(new char[] { ',' });
            if (strArray.Length > 1) {
                byte[] decArray = Convert.FromBase64CharArray(strArray[1].ToCharArray(), 0, strArray[1].ToCharArray().Length);
                long recCRC = Convert.ToInt32(strArray[2]);
                CRCEntity crcE = new CRCEntity(CRCCoding.jCCITT);
                if (crcE.SumCcitt(decArray) == recCRC) {      // 数据接收正确，解码成功
                    Stream memSteam = new MemoryStream(decArray);
                    result = Serializer.Deserialize(typeof(DITestResultInfo), memSteam) as DITestResultInfo;
                    return true;
                }
                else {
                    result = new DITestResultInfo();
                    return false;
                }
            }
            else {
                result = new DITestResultInfo();
                return false;
            }
        }

        /// <summary>
        /// Decodes exactly as ParseTestResultInfo does, including returning a fresh
        /// DITestResultInfo on failure.
        /// </summary>
        private static bool ParseTestResultDetails(string[] returnValue, out DITestResultInfo result) {
            string[] strArray = returnValue[0].Split(new char[] { ',' });
            if (strArray.Length > 1) {
                byte[] decArray = Convert.FromBase64CharArray(strArray[1].ToCharArray(), 0, strArray[1].ToCharArray().Length);
                long recCRC = Convert.ToInt32(strArray[2]);
                CRCEntity crcE = new CRCEntity(CRCCoding.jCCITT);
                if (crcE.SumCcitt(decArray) == recCRC) {      // 数据接收正确，解码成功
                    Stream memSteam = new MemoryStream(decArray);
                    result = Serializer.Deserialize(typeof(DITestResultInfo), memSteam) as DITestResultInfo;
                    return true;
                }
                else {
                    result = new DITestResultInfo();
                    return false;
                }
            }
            else {
                result = new DITestResultInfo();
                return false;
            }
        }

        /// <summary>
        /// Deserialises the checked payload as List&lt;LoggerSqliteBriefInfo&gt;; a CRC mismatch or
        /// missing fields give an empty list.
        /// </summary>
        private static bool ParseLoggerBriefInfos(string[] returnValue, out List<LoggerSqliteBriefInfo> result) {
            string[] strArray = returnValue[0].Split(new char[] { ',' });
            if (strArray.Length > 1) {
                byte[] decArray = Convert.FromBase64CharArray(strArray[1].ToCharArray(), 0, strArray[1].ToCharArray().Length);
                long recCRC = Convert.ToInt32(strArray[2]);
                CRCEntity crcE = new CRCEntity(CRCCoding.jCCITT);
                if (crcE.SumCcitt(decArray) == recCRC) {      // 数据接收正确，解码成功
                    Stream memSteam = new MemoryStream(decArray);
                    result = Serializer.Deserialize(typeof(List<LoggerSqliteBriefInfo>), memSteam) as List<LoggerSqliteBriefInfo>;
                    return true;
                }
                else {
                    result = new List<LoggerSqliteBriefInfo>();
                    return false;
                }
            }
            else {
                result = new List<LoggerSqliteBriefInfo>();
                return false;
            }
        }

        /// <summary>
        /// Deserialises the checked payload as one LoggerInfo; failure gives null.
        /// </summary>
        private static bool ParseLoggerInfo(string[] returnValue, out LoggerInfo result) {
            string[] strArray = returnValue[0].Split(new char[] { ',' });
            if (strArray.Length > 1) {
                byte[] decArray = Convert.FromBase64CharArray(strArray[1].ToCharArray(), 0, strArray[1].ToCharArray().Length);
                long recCRC = Convert.ToInt32(strArray[2]);
                CRCEntity crcE = new CRCEntity(CRCCoding.jCCITT);
                if (crcE.SumCcitt(decArray) == recCRC) {      // 数据接收正确，解码成功
                    Stream memSteam = new MemoryStream(decArray);
                    result = Serializer.Deserialize(typeof(LoggerInfo), memSteam) as LoggerInfo;
                    return true;
                }
                else {
                    result = null;
                    return false;
                }
            }
            else {
                result = null;
                return false;
            }
        }

        /// <summary>
        /// The checked payload is raw floats packed back to back, not protobuf data.
        /// </summary>
        private static bool ParseFloatArray(string[] returnValue, out float[] result) {
            string[] strArray = returnValue[0].Split(new char[] { ',' });
            if (strArray.Length > 1) {
                byte[] decArray = Convert.FromBase64CharArray(strArray[1].ToCharArray(), 0, strArray[1].ToCharArray().Length);
                long recCRC = Convert.ToInt32(strArray[2]);
                CRCEntity crcE = new CRCEntity(CRCCoding.jCCITT);
                if (crcE.SumCcitt(decArray) == recCRC) {      // 数据接收正确，解码成功
                    // Four bytes make one float, and integer division drops a trailing partial
                    // value: 10 decoded bytes give 2 floats, and the last 2 bytes are ignored.
                    result = new float[decArray.Length / 4];
                    for (int i = 0; i < result.Length; i++)
                        result[i] = BitConverter.ToSingle(decArray, i * 4);
                    return true;
                }
                else {
                    result = null;
                    return false;
                }
            }
            else {
                result = null;
                return false;
            }
        }

        /// <summary>
        /// Decodes exactly as ParseLoggerBriefInfos does, into List&lt;LoggerSqliteBriefInfo&gt;,
        /// with an empty list on failure.
        /// </summary>
        private static bool ParseLoggerFileBriefInfos(string[] returnValue, out List<LoggerSqliteBriefInfo> result) {
            string[] strArray = returnValue[0].Split(new char[] { ',' });
            if (strArray.Length > 1) {
                byte[] decArray = Convert.FromBase64CharArray(strArray[1].ToCharArray(), 0, strArray[1].ToCharArray().Length);
                long recCRC = Convert.ToInt32(strArray[2]);
                CRCEntity crcE = new CRCEntity(CRCCoding.jCCITT);
                if (crcE.SumCcitt(decArray) == recCRC) {      // 数据接收正确，解码成功
                    Stream memSteam = new MemoryStream(decArray);
                    result = Serializer.Deserialize(typeof(List<LoggerSqliteBriefInfo>), memSteam) as List<LoggerSqliteBriefInfo>;
                    return true;
                }
                else {
                    result = new List<LoggerSqliteBriefInfo>();
                    return false;
                }
            }
            else {
                result = new List<LoggerSqliteBriefInfo>();
                return false;
            }
        }

        /// <summary>
        /// Maps digit codes 0 to 5 onto TestState by exact comparison. 1 is Completed and 2 is
        /// InProgress, while 0, 3, 4 and 5 are failure or overproof outcomes. All six return true
        /// because they are recognised codes; any other text gives UnKnown and false.
        /// </summary>
        private static bool ParseTestState(string[] returnValue, out TestState result) {
            string retStr = returnValue[0];
            if (retStr.Equals("5")) {
                result = TestState.NegativePresSensorOverproof;
                return true;
            }
            else if (retStr.Equals("4")) {
                result = TestState.PositivePersSensorOverproof;
                return true;
            }
            else if (retStr.Equals("3")) {
                result = TestState.NegativePresTestFailed;
                return true;
            }
            else if (retStr.Equals("2")) {
                result = TestState.InProgress;
                return true;
            }
            else if (retStr.Equals("1")) {
                result = TestState.Completed;
                return true;
            }
            else if (retStr.Equals("0")) {
                result = TestState.PositivePresTestFailed;
                return true;
            }
            else {
                result = TestState.UnKnown;
                return false;
            }
        }

        /// <summary>
        /// As an out parameter the value must be assigned by ICStringToDouble, so the NaN set here
        /// is always replaced. Success depends only on that call's bool.
        /// </summary>
        private static bool ParseDouble(string[] returnValue, out double result) {
            result = double.NaN;
            if (iAnalyzer.ICStringToDouble(returnValue[0], out result))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The reply must split on ';' into exactly four parts, which are returned in order.
        /// "a;b;c;d" gives four strings, while three or five parts give an empty list and false.
        /// Empty parts, as in "a;;c;d", still count.
        /// </summary>
        private static bool ParseEditionStrings(string[] returnValue, out List<string> result) {
            string[] strArray = returnValue[0].Split(new char[] { ';' });
            if (strArray.Length == 4) {
                List<string> infoStr = new List<string>();
                for (int i = 0; i < strArray.Length; i++) {
                    infoStr.Add(strArray[i]);
                }
                result = infoStr;
                return true;
            }
            else {
                result = new List<string>();
                return false;
            }
        }

        /// <summary>
        /// The reply holds exactly four ';' groups, each of five comma fields: high version, low
        /// version, compile date, compile time and running text. The returned list has one entry
        /// per group, in reply order.
        /// </summary>
        private static bool ParseModuleDetails(string[] returnValue, out List<ModuleDetails> result) {
            string retStr = returnValue[0];
            string[] EIAArray = retStr.Split(new char[] { ';' });
            if (EIAArray.Length == 4) {
                List<ModuleDetails> modDetails = new List<ModuleDetails>();
                for (int i = 0; i < EIAArray.Length; i++) {
                    string[] tmpStr = EIAArray[i].Split(new char[] { ',' });
                    // A group with the wrong field count still adds an invalid ModuleDetails
                    // placeholder, so the list keeps four entries aligned to their positions. For
                    // that reason the method returns true even when every group is invalid.
                    if (tmpStr.Length == 5) {
                        ModuleDetails details;
                        try {
                            double highVersion;
                            // Both version numbers must parse before a valid entry is built; the
                            // doubles are narrowed to float for ModuleDetails.
                            bool hvParseOk = StringToChinaDouble(tmpStr[0], out highVersion);
                            double lowVersion;
                            bool lvParseOk = StringToChinaDouble(tmpStr[1], out lowVersion);
                            string compDate = tmpStr[2];
                            string compTime = tmpStr[3];
                            string running = tmpStr[4];
                            // If either version fails to parse, the date, time and running text of
                            // that group are discarded and an invalid entry is stored.
                            if (hvParseOk && lvParseOk) {
                                details = new ModuleDetails(true, (float)highVersion, (float)lowVersion, compDate, compTime, running);
                            }
                            else {
                                details = new ModuleDetails(false);
                            }
                        }
                        catch {
                            details = new ModuleDetails(false);
                        }
                        modDetails.Add(details);
                    }
                    else {
                        modDetails.Add(new ModuleDetails(false));
                    }
                }
                result = modDetails;
                return true;
            }
            else {
                result = new List<ModuleDetails>();
                return false;
            }
        }

        /// <summary>
        /// Only an empty element returns false. Convert.ToInt32 throws FormatException or
        /// OverflowException on text such as "12a" or a value beyond Int32, rather than returning
        /// false.
        /// </summary>
        private static bool ParseInt(string[] returnValue, out int result) {
            if (returnValue[0].Length > 0) {
                result = Convert.ToInt32(returnValue[0]);
                return true;
            }
            else {
                result = 0;
                return false;
            }
        }

        /// <summary>
        /// result is always set from the reply, even when isHPC rejects its prefix, so on a false
        /// return callers still receive a parsed version.
        /// </summary>
        private bool ParseVersion(string[] returnValue, out iVersion result) {
            result = iAnalyzer.SELVENOVersionToiVersion(returnValue[0]);
            if (isHPC(result.Prefix))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Expects "value,unit". For example, 101.3,kPa gives a Pressure of 101.3 in the parsed
        /// unit when both ICStringToDouble and PressureUnit.TryParse succeed. A missing comma or
        /// either failed parse yields Pressure.Empty and false.
        /// </summary>
        private static bool ParsePressure(string[] returnValue, out Pressure result) {
            string[] strArray = returnValue[0].Split(new char[] { ',' });
            if (strArray.Length > 1) {
                double Value = double.NaN;
                Unit unit = PressureUnit.unknown;
                if (iAnalyzer.ICStringToDouble(strArray[0], out Value) && PressureUnit.TryParse(strArray[1], out unit)) {
                    result = new Pressure(Value, unit);
                    return true;
                }
            }
            result = Pressure.Empty;
            return false;
        }

        /// <summary>
        /// Every field is treated as a number in kPa, and no unit is read from the reply. Fields
        /// that fail to parse are skipped, so "1.0,x,2.5" gives two pressures.
        /// </summary>
        private static bool ParsePressureList(string[] returnValue, out List<Pressure> resultList) {
            resultList = new List<Pressure>();
            string[] strArray = returnValue[0].Split(new char[] { ',' });
            // Split always returns at least one element, so an empty reply produces one empty
            // field that is passed to the parser.
            if (strArray.Length > 0) {
                for (int i = 0; i < strArray.Length; i++) {
                    double Value = double.NaN;
                    Unit unit = PressureUnit.kPa;
                    if (iAnalyzer.ICStringToDouble(strArray[i], out Value)) {
                        Pressure p = new Pressure(Value, unit);
                        resultList.Add(p);
                    }
                }
            }
            // Returns true in every case, including when nothing parsed, so callers must check the
            // list count to spot an unusable reply.
            return true;
        }

        /// <summary>
        /// Verifies a set command: the device's echoed value,unit is parsed the same way as in
        /// ParsePressure and compared with the sent parameter through Pressure's == operator. An
        /// echo that cannot be parsed counts as a mismatch.
        /// </summary>
        private static bool CheckPressureEcho(string[] returnValue, Pressure parameter) {
            string[] strArray = returnValue[0].Split(new char[] { ',' });
            if (strArray.Length > 1) {
                double Value = double.NaN;
                Unit unit = PressureUnit.unknown;
                if (iAnalyzer.ICStringToDouble(strArray[0], out Value) && PressureUnit.TryParse(strArray[1], out unit))
                    return parameter == new Pressure(Value, unit);
            }
            return false;
        }

        /// <summary>
        /// Needs two reply elements: the first holds the low end and the second the high end, each
        /// as value,unit. Units are read separately, so the two ends may carry different units. If
        /// any of the four parses fails, the result is PressureRange.Empty.
        /// </summary>
        private static bool ParsePressureRange(string[] returnValue, out PressureRange result) {
            string[] strArray_1 = returnValue[0].Split(new char[] { ',' });
            // returnValue[1] is read before any length check, so a one-element reply throws
            // IndexOutOfRangeException here.
            string[] strArray_2 = returnValue[1].Split(new char[] { ',' });
            if (strArray_1.Length > 1 && strArray_2.Length > 1) {
                double low = double.NaN;
                Unit unit_l = Unit.unknown;
                double high = double.NaN;
                Unit unit_h = Unit.unknown;
                if (iAnalyzer.ICStringToDouble(strArray_1[0], out low) && PressureUnit.TryParse(strArray_1[1], out unit_l)
                    && iAnalyzer.ICStringToDouble(strArray_2[0], out high) && PressureUnit.TryParse(strArray_2[1], out unit_h)) {
                    result = new PressureRange(new Pressure(low, unit_l), new Pressure(high, unit_h));
                    return true;
                }
            }
            result = PressureRange.Empty;
            return false;
        }

        /// <summary>
        /// Accepts digits and words. Words are compared after upper-casing, so Running, on and
        /// Exited match, but the digits 1 and 0 must be exact.
        /// </summary>
        private static bool ParseRunningState(string[] returnValue, out OpenCloseState state) {
            if (returnValue[0].Equals("1") || returnValue[0].ToUpper().Equals("ON") || returnValue[0].ToUpper().Equals("RUNNING")) {
                state = OpenCloseState.Open;
                return true;
            }
            else if (returnValue[0].Equals("0") || returnValue[0].ToUpper().Equals("OFF") || returnValue[0].ToUpper().Equals("EXITED")) {
                state = OpenCloseState.Close;
                return true;
            }
            else {
                state = OpenCloseState.Unknow;
                return false;
            }
        }

        /// <summary>
        /// Only OK returns true. A recognised 0 sets Fault yet returns false, just like
        /// unrecognised text, so callers that must tell Fault from UnKnown have to read state
        /// rather than the return value.
        /// </summary>
        private static bool ParseCheckState(string[] returnValue, out CheckStata state) {
            if (returnValue[0].Equals("1")) {
                state = CheckStata.OK;
                return true;
            }
            else if (returnValue[0].Equals("0")) {
                state = CheckStata.Fault;
                return false;
            }
            else {
                state = CheckStata.UnKnown;
                return false;
            }
        }
        #endregion
    }
}

// Stand-in for the maker's Selbera.Comm.Devices base library: SCPIBaseDevice sends SCPI
// commands over its link (Selbera.Comm.Core), reads one reply line per query, checks set commands
// with SYSTem:ERRor? and hands the replies to the caller's parser. The module classes
// (ConSTBaseDevice, CDP, ...) address a pressure module through the HPC with a command prefix.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Threading;
using Selbera.Comm.Commander;
using Selbera.Comm.Core;
using Selbera.Comm.Data.Common;
using Selbera.IO.USB;

namespace Selbera.Comm.Devices
{
    public enum DeviceName { HPC, HPCA, CPC110, HPC_Selratix }

    /// <summary>The kind of instrument the replies come from.</summary>
    public static class DeviceData
    {
        public static DeviceName Value = DeviceName.HPC;
    }

    [Serializable]
    public class SCPIBaseDevice
    {
        private readonly object _sync = new object();

        public SCPIBaseDevice(IPAddress ipAddress, int port, bool isConnectionOriented) : this(ipAddress, port) { }

        public SCPIBaseDevice(IPAddress ipAddress, int port)
            : this(new CommSettings { Address = ipAddress, Port = port }) { }

        public SCPIBaseDevice(string serialPortName, int baudrate, int databits, StopBits stopBits, Parity parity)
            : this(new CommSettings { PortName = serialPortName, BaudRate = baudrate, DataBits = databits, StopBits = stopBits, Parity = parity }) { }

        public SCPIBaseDevice(string serialPortName, DefaultDeviceCommSettings settings)
            : this(new CommSettings { PortName = serialPortName })
        {
            SetDefaultDeviceCommSettings(settings);
        }

        public SCPIBaseDevice(ushort vid, ushort pid, string location)
            : this(new CommSettings { PortName = USBDevice.GetPortName(vid, pid, location) }) { }

        public SCPIBaseDevice(CommSettings settings) : this(new CommClient(settings)) { }

        public SCPIBaseDevice(ICommClient commInstance)
        {
            CommInstance = commInstance;
            Policy = new iPolicy(2000, 100, 1);
            CmdPostfixs = new[] { '\n' };
        }

        public ICommClient CommInstance { get; private set; }
        public string Name { get; set; }
        public string SN { get; set; }
        public object Tag { get; set; }
        public iPolicy Policy { get; set; }
        public char[] CmdPostfixs { get; set; }
        public int RetryCount { get; set; }
        public int RetryTimeSpan { get; set; }

        /// <summary>Serial settings used when the link is a serial port.</summary>
        public void SetDefaultDeviceCommSettings(DefaultDeviceCommSettings settings)
        {
            CommInstance.Settings.BaudRate = settings.BaudRate;
            CommInstance.Settings.DataBits = settings.DataBits;
            CommInstance.Settings.StopBits = settings.StopBits;
            CommInstance.Settings.Parity = settings.Parity;
        }

        public bool Open() { return CommInstance.Settings.PortName != null || CommInstance.Settings.Address != null ? CommInstance.Open() : false; }
        public void Close() { CommInstance.Close(); }

        public virtual bool IsExist() { return Open(); }
        public virtual string GetName() { return Name; }
        public virtual string GetSN() { return SN; }

        #region Exchanges
        protected iResult Execute(string cmd) { return Execute(Policy, cmd); }

        protected iResult Execute(iSCPICommand cmd) { return Execute(Policy, cmd.GetCmdString().TrimEnd(CmdPostfixs)); }

        /// <summary>Sends the command and reads one reply line, trying up to RetryCount more times.</summary>
        protected iResult Execute(iPolicy policy, string cmd)
        {
            iResult result = null;
            for (int i = 0; i <= RetryCount; i++)
            {
                if (i > 0) Thread.Sleep(RetryTimeSpan);
                result = Exchange(policy, cmd, true);
                if (result.ErrorCode == iErrorCode.None) break;
            }
            return result;
        }

        /// <summary>Sends a command that has no reply.</summary>
        protected iResult ExetuteNonQuery(string cmd) { return Exchange(Policy, cmd, false); }

        private iResult Exchange(iPolicy policy, string cmd, bool query)
        {
            lock (_sync)
            {
                if (!CommInstance.IsOpen && !Open()) return new iResult(cmd, null, iErrorCode.Fault2001);
                try
                {
                    CommInstance.Discard();
                    CommInstance.Write(cmd + new string(CmdPostfixs));
                    if (!query) return new iResult(cmd, string.Empty, iErrorCode.None);
                    string reply = CommInstance.ReadTo(policy.EndFlag, policy.Timeout);
                    return reply == null ? new iResult(cmd, null, iErrorCode.Fault2001)
                                         : new iResult(cmd, reply.Trim('\r', '\0'), iErrorCode.None);
                }
                catch (Exception)
                {
                    CommInstance.Close();
                    return new iResult(cmd, null, iErrorCode.Fault2001);
                }
            }
        }

        /// <summary>Gives the reply text of a good exchange.</summary>
        protected bool AnalyseResult(out string strResult, out iErrorCode err, iResult result)
        {
            strResult = result.Response;
            err = result.ErrorCode;
            return err == iErrorCode.None;
        }

        private List<iResult> Query(iPolicy policy, string[] cmds)
        {
            List<iResult> results = new List<iResult>();
            foreach (string cmd in cmds)
            {
                iResult r = Execute(policy, cmd);
                results.Add(r);
                if (r.ErrorCode != iErrorCode.None) break;
            }
            return results;
        }
        #endregion

        #region OnExecute
        /// <summary>Queries and returns the reply text.</summary>
        protected iResponse<string> OnExecute(params string[] cmds)
        {
            return OnExecute<string>(r => r.Response, cmds);
        }

        protected iResponse<T> OnExecute<T>(AnalyseReturnValueHandler<T> handler, params string[] cmds)
        {
            return OnExecute(handler, Policy, cmds);
        }

        protected iResponse<T> OnExecute<T>(AnalyseReturnValueHandler<T> handler, int count, params string[] cmds)
        {
            return OnExecute(handler, Policy, cmds.Take(count).ToArray());
        }

        protected iResponse<T> OnExecute<T>(AnalyseReturnValueHandler<T> handler, iPolicy policy, params string[] cmds)
        {
            List<iResult> results = Query(policy, cmds);
            iResponse<T> failed = Failed<T>(results, cmds.Length);
            if (failed != null) return failed;
            try
            {
                return new iResponse<T>(results, handler(new iResult(results)));
            }
            catch (Exception)
            {
                return new iResponse<T>(results, iErrorCode.Fault3001);
            }
        }

        /// <summary>Queries and parses with a handler that also sees the first request and reply; null means unreadable.</summary>
        protected iResponse<T> OnExecute<T>(Func<iResponse<T>, string, string, object> handler, params string[] cmds)
        {
            List<iResult> results = Query(Policy, cmds);
            iResponse<T> failed = Failed<T>(results, cmds.Length);
            if (failed != null) return failed;
            object value;
            try
            {
                value = handler(new iResponse<T>(results, default(T)), results[0].Request, results[0].Response);
            }
            catch (Exception)
            {
                value = null;
            }
            return value is T ? new iResponse<T>(results, (T)value) : new iResponse<T>(results, iErrorCode.Fault3001);
        }

        protected iResponse<T> OnExecute<T>(Func<iResponse<T>, string, string, object> handler, int count, params string[] cmds)
        {
            return OnExecute(handler, cmds.Take(count).ToArray());
        }

        /// <summary>Queries and checks the replies against the written value.</summary>
        protected iResponse OnExecute<T>(AnalyseReturnValueHandler_Check<T> check, T parameter, params string[] cmds)
        {
            List<iResult> results = Query(Policy, cmds);
            if (results.Count < cmds.Length || results.Any(r => r.ErrorCode != iErrorCode.None))
                return new iResponse(results, iErrorCode.Fault2001);
            bool ok;
            try { ok = check(results.Select(r => r.Response).ToArray(), parameter); }
            catch (Exception) { ok = false; }
            return new iResponse(results, ok ? iErrorCode.None : iErrorCode.Fault3003);
        }

        protected iResponse OnExecuteCheckError(params string[] cmds) { return OnExecuteCheckError(Policy, cmds); }

        /// <summary>Sends set commands, then asks SYSTem:ERRor?; a code other than 0 fails the call.</summary>
        protected iResponse OnExecuteCheckError(iPolicy policy, params string[] cmds)
        {
            List<iResult> results = new List<iResult>();
            foreach (string cmd in cmds)
            {
                iResult sent = ExetuteNonQuery(cmd);
                results.Add(sent);
                if (sent.ErrorCode != iErrorCode.None) return new iResponse(results);
            }
            iResult error = Execute(policy, "SYSTem:ERRor?");
            results.Add(error);
            if (error.ErrorCode != iErrorCode.None) return new iResponse(results);
            return new iResponse(results, error.ReturnValue[0].Trim() == "0" ? iErrorCode.None : iErrorCode.Fault3003);
        }

        private static iResponse<T> Failed<T>(List<iResult> results, int expected)
        {
            iResult bad = results.FirstOrDefault(r => r.ErrorCode != iErrorCode.None);
            if (bad != null) return new iResponse<T>(results, bad.ErrorCode);
            return results.Count < expected ? new iResponse<T>(results, iErrorCode.Fault2001) : null;
        }
        #endregion
    }

    /// <summary>A pressure module reached through the HPC: its commands are the Prefix, the module address and the command.</summary>
    [Serializable]
    public class ConSTBaseDevice : SCPIBaseDevice
    {
        public ConSTBaseDevice(ICommClient commInstance) : base(commInstance) { }

        public string Prefix { get; set; }
        public int Address { get; set; }

        public override string GetSN()
        {
            iResponse<string> response = OnExecute(Prefix + Address + ",\"DIAGnostic:IDN?\"");
            if (response.IsCorrect) SN = response.Result;
            return response.IsCorrect ? response.Result : string.Empty;
        }
    }

    [Serializable]
    public class CDP : ConSTBaseDevice { public CDP(ICommClient commInstance) : base(commInstance) { } }

    [Serializable]
    public class CDPV03 : ConSTBaseDevice { public CDPV03(ICommClient commInstance) : base(commInstance) { } }

    [Serializable]
    public class CDPV07 : ConSTBaseDevice { public CDPV07(ICommClient commInstance) : base(commInstance) { } }

    [Serializable]
    public class DPS100 : ConSTBaseDevice { public DPS100(ICommClient commInstance) : base(commInstance) { } }
}

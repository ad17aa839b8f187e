// Stand-in for the maker's Selbera.Comm.Commander library: the result of one command exchange
// (iResult), the response of a device call (iResponse), the error codes, the timing policy and
// the delegate that turns the replies of a call into a value.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selbera.Comm.Commander
{
    /// <summary>None: no fault. 0000 general failure, 2001 no reply, 2003 reply of the wrong form,
    /// 3001 reply that does not parse, 3003 device reports an error or a check fails, 4000 bad argument.</summary>
    public enum iErrorCode { None, Fault0000, Fault2001, Fault2003, Fault3001, Fault3003, Fault4000 }

    /// <summary>Reply timeout (ms), wait between reads (ms), times a command is sent, reply terminator.</summary>
    [Serializable]
    public class iPolicy
    {
        public iPolicy(int timeout, int interval, int times) : this(timeout, interval, times, "\n") { }

        public iPolicy(int timeout, int interval, int times, string endFlag)
        {
            Timeout = timeout;
            Interval = interval;
            Times = times;
            EndFlag = endFlag;
        }

        public int Timeout { get; private set; }
        public int Interval { get; private set; }
        public int Times { get; private set; }
        public string EndFlag { get; private set; }
    }

    /// <summary>One command sent and its reply. For a call of several commands the handler gets a
    /// result whose Results are the single exchanges and whose DataResults are their replies.</summary>
    [Serializable]
    public class iResult
    {
        public iResult() : this(string.Empty, string.Empty, iErrorCode.Fault2001) { }

        public iResult(string request, string response, iErrorCode errorCode)
        {
            Request = request;
            Response = response ?? string.Empty;
            ErrorCode = errorCode;
            Results = new List<iResult> { this };
        }

        public iResult(List<iResult> results)
        {
            Results = results;
            Request = string.Join(";", results.Select(r => r.Request).ToArray());
            Response = string.Join(";", results.Select(r => r.Response).ToArray());
            iResult bad = results.FirstOrDefault(r => r.ErrorCode != iErrorCode.None);
            ErrorCode = bad == null ? iErrorCode.None : bad.ErrorCode;
        }

        public string Request { get; private set; }
        public string Response { get; private set; }
        public iErrorCode ErrorCode { get; set; }
        public List<iResult> Results { get; private set; }

        /// <summary>The reply of each command.</summary>
        public List<string> DataResults { get { return Results.Select(r => r.Response).ToList(); } }

        /// <summary>The reply split at commas.</summary>
        public List<string> ReturnValue { get { return Response.Split(',').ToList(); } }

        public string GetResultString() { return Response; }
    }

    [Serializable]
    public class iResponse
    {
        public iResponse(List<iResult> content) : this(content, iErrorCode.None) { }

        public iResponse(List<iResult> content, iErrorCode errorCode)
        {
            Content = content ?? new List<iResult>();
            iResult bad = Content.FirstOrDefault(r => r.ErrorCode != iErrorCode.None);
            ErrorCode = errorCode != iErrorCode.None || bad == null ? errorCode : bad.ErrorCode;
        }

        public List<iResult> Content { get; private set; }
        public iErrorCode ErrorCode { get; private set; }
        public bool IsCorrect { get { return ErrorCode == iErrorCode.None; } }
    }

    [Serializable]
    public class iResponse<T> : iResponse
    {
        public iResponse(List<iResult> content, T result) : base(content) { Result = result; }
        public iResponse(List<iResult> content, iErrorCode errorCode) : base(content, errorCode) { }
        public iResponse(List<iResult> content, iErrorCode errorCode, T result) : base(content, errorCode) { Result = result; }

        public T Result { get; set; }
    }

    /// <summary>Turns the replies of a call into its value; a handler that throws marks the reply unreadable.</summary>
    public delegate T AnalyseReturnValueHandler<T>(iResult result);

    /// <summary>Checks the replies of a call against the value that was written.</summary>
    public delegate bool AnalyseReturnValueHandler_Check<T>(string[] returnValue, T parameter);
}

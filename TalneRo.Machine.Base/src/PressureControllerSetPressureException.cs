/*
 * Raised when setting a pressure on the pressure controller fails. ExceptionType records which
 * step failed, such as setting the negative-pressure zero, reading the set-point range, going
 * beyond that range or a communication error. The message is optional.
 */
using System;

namespace TalneRo.Machine.Base
{
    /// <summary>
    /// 压力控制器设置压力异常
    /// </summary>
    [Serializable]
    public class PressureControllerSetPressureException : ApplicationException
    {
        #region

        public enum ControlExceptionType
        {
            /// <summary>
            /// 设置负压零点异常
            /// </summary>
            SetDeadZeroPressure,
            /// <summary>
            /// 无法读取当前设定值
            /// </summary>
            ReadSetPointRange,
            /// <summary>
            /// 超出设定值范围
            /// </summary>
            BeyondSetPointRange,
            /// <summary>
            /// 通讯错误
            /// </summary>
            Communication,
        }

        private ControlExceptionType _exceptionType;

        public ControlExceptionType ExceptionType
        {
            get { return this._exceptionType; }
            set { this._exceptionType = value; }
        }

        #endregion

        /// <summary>
        /// Leaves ExceptionType at the enum's first member, SetDeadZeroPressure, because that
        /// member has the value zero.
        /// </summary>
        public PressureControllerSetPressureException() { }

        /// <summary>
        /// The base exception keeps its default message here; use the two-argument constructor to
        /// supply one.
        /// </summary>
        public PressureControllerSetPressureException(ControlExceptionType type)
        {
            this.ExceptionType = type;
        }

        public PressureControllerSetPressureException(ControlExceptionType type, string msg)
            : base(msg)
        {
            this.ExceptionType = type;
        }
    }
}

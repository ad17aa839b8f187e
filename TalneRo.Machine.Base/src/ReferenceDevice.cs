using System;
using TalneRo.BizModel;

namespace TalneRo.Machine.Base
{
    /// <summary>
    /// Contract for a pressure reference instrument used in calibration. Callers should call Close
    /// when finished so the device connection is released.
    /// </summary>
    public interface IReference
    {
        /// <summary>
        /// 读取设备类型  
        /// </summary>
        /// <returns>设备类型</returns>
        string ReadDeviceType();

        /// <summary>
        /// 读取设备制造编号
        /// </summary>
        /// <returns>设备制造编号</returns>
        string ReadDeviceID();

        /// <summary>
        /// 读取设备制造日期
        /// </summary>
        /// <returns>设备制造日期</returns>
        DateTime ReadProductionDate();

        /// <summary>
        /// 读取固件版本信息
        /// </summary>
        /// <returns>固件版本信息</returns>
        string ReadVersion();

        /// <summary>
        /// 读取压力值
        /// </summary>
        /// <returns>
        ///   压力值
        ///   包含压力值与对应的单位
        /// </returns>
        Pressure ReadPressValue();

        /// <summary>
        /// 读取设备量程
        /// </summary>
        /// <returns>设备量程</returns>
        PressureRange ReadRange();

        /// <summary>
        /// 设置压力测量单位
        /// </summary>
        /// <param name="unit">压力测量单位</param>
        /// <returns>是否设置成功</returns>
        bool SetPressureUnit(string unit);

        /// <summary>
        /// 关闭连接
        /// </summary>
        void Close();
    }


    /// <summary>
    /// A transmitter reference also reads measurements. SetMeasureType selects the measurement type
    /// and its unit, and it returns false when the device refuses them.
    /// </summary>
    public interface ITransmitterReference:IReference
    {
        bool SetMeasureType(MeasureType measureType, MeasureTypeUnit unit);

        /// <summary>
        /// The result follows the measurement type set most recently through SetMeasureType.
        /// </summary>
        MeasureData GetMeasureData();
    }
}

using TalneRo.BizModel;

namespace TalneRo.Machine.Base
{
    /// <summary>
    /// 压力控制器
    /// </summary>
    public interface IPressureController : ITransmitterReference, IReference
    {

        /// <summary>
        /// 获取额定量程
        /// </summary>
        PressureRange[] RatedRanges { get; }
        /// <summary>
        /// 当前模块设定点量程
        /// </summary>
        PressureRange SetPointRange { get; }

        /// <summary>
        /// 无效量程
        /// </summary>        
        PressureRange[] InvalidRange { get; }
        /// <summary>
        /// 是否是控制模式
        /// </summary>
        bool IsControlMode();
        /// <summary>
        /// 设置测量模式
        /// </summary>
        bool SetMeasureMode();
        /// <summary>
        /// 设置控制模式
        /// </summary>
        bool SetControlMode();
        /// <summary>
        /// 开始泄压
        /// </summary>
        bool Vent();
        /// <summary>
        /// 清空输出压力
        /// </summary>
        bool Zero();
        /// <summary>
        /// 设置目标压力
        /// </summary>
        bool SetTargetPressure(Pressure pressure);

        /// <summary>
        /// 设置压力控制器单位
        /// </summary>
        bool SetPressureControllerUnit(string unit);

        /// <summary>
        /// 设置Slewrate
        /// </summary>
        bool SetSlewrate(SlewRateMode mode);
        
        /// <summary>
        /// 获取Slewrate值
        /// </summary>
        PressureRange GetSlewrateRange();
  
        /// <summary>
        /// 设置压力计压力方式表压\绝压
        /// </summary>
        bool SetPressureType(PressureSensorType type);

        /// <summary>
        /// 返回当前的压力设定点
        /// </summary>
        Pressure GetTargetPressure();

        /// <summary>
        /// 获取压力值、上升率、压力单位、平台状态
        /// </summary>
        PressureControllerMeasureValue GetPressureControllerLiveData();
        /// <summary>
        /// 获取压力计压力方式
        /// </summary>
        PressureSensorType GetPressureType();
        /// <summary>
        /// 获取压力控制器的单位
        /// </summary>
        string GetPressureControllerUnit();

        /// <summary>
        /// 设备初始化
        /// </summary>
        bool InitializeDevice(DeviceInitializationArgument argument);
    }

}

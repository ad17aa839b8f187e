using System;
using System.ComponentModel;

namespace TalneRo.BizModel
{
    /// <summary>
    /// 资产类型:用于区分压力计、变送器、开关类资产
    /// </summary>
    public enum AssetType
    {
        /// <summary>
        /// 压力计
        /// </summary>
        [Description("AssetType_PressureGauge")]
        Gauge = 10,

        /// <summary>
        /// 压力变送器
        /// </summary>
        [Description("AssetType_Transmitter")]
        Transmitter = 20,

        /// <summary>
        /// 压力开关
        /// </summary>
        [Description("AssetType_PressureSwitch")]
        Switch = 30,
    }

    /// <summary>
    /// 证书状态
    /// </summary>
    public enum CertStatus
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("CertStatus_None")]
        None = 0,

        /// <summary>
        /// 在用
        /// </summary>
        [Description("CertStatus_InService")]
        InService = 1,

        /// <summary>
        /// 不在用
        /// </summary>
        [Description("CertStatus_OutOfService")]
        OutOfService = 2,
    }

    /// <summary>
    /// 校准结果
    /// </summary>
    public enum CalibrationTaskStatus
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("CalibrationTaskStatus_None")]
        None = 0,

        /// <summary>
        /// 不通过
        /// </summary>
        [Description("CalibrationTaskStatus_NoPassed")]
        NoPassed = 1,

        /// <summary>
        /// 通过
        /// </summary>
        [Description("CalibrationTaskStatus_Passed")]
        Passed = 2,

        /// <summary>
        /// 跳过
        /// </summary>
        [Description("CalibrationTaskStatus_Skipped")]
        Skipped = 3,
    }

    /// <summary>
    /// 开关状态
    /// </summary>
    public enum PressureSwitchStatus
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("SwitchStatus_None")]
        None = 0,

        /// <summary>
        /// 断开
        /// </summary>
        [Description("SwitchStatus_Open")]
        Open = 1,

        /// <summary>
        /// 关闭
        /// </summary>
        [Description("SwitchStatus_Closed")]
        Closed = 2,
    }

    /// <summary>
    /// 压力传感器类型: 用于区分表压型压力传感器、绝压型压力传感器
    /// </summary>
    public enum PressureSensorType
    {
        /// <summary>
        /// None has no Description, unlike most enums here, so code that reads Description to build
        /// display text gets nothing for it.
        /// </summary>
        None = 0,
        G = 1,  //   表压型压力传感器
        A = 2,  //   绝压型压力传感器 ，包括了真空型传感器
    }


    /// <summary>
    /// 传递函数: 用于区分线性、平方根。
    /// </summary>
    public enum TransferFunction
    {
        /// <summary>
        /// Description values are resource keys rather than display text; renaming one breaks its
        /// lookup, so keep each key in step with the resource that supplies the shown string.
        /// </summary>
        [Description("TransferFunction_Linear")]
        Linear = 0,
        [Description("TransferFunction_Square")]
        Square = 1,
    }

    /// <summary>
    /// 校准间隔类型
    /// </summary>
    public enum CalibrationIntervalType
    {
        /// <summary>
        /// The numbers are explicit and start at zero, so Days is the default for an unset field;
        /// keep them fixed if they are stored, because reordering would change saved intervals.
        /// </summary>
        [Description("CalibrationIntervalType_Days")]
        Days = 0,
        [Description("CalibrationIntervalType_Weeks")]
        Weeks = 1,
        [Description("CalibrationIntervalType_Months")]
        Months = 2,
        [Description("CalibrationIntervalType_Years")]
        Years = 3,
    }

    /// <summary>
    /// 设置点类型
    /// </summary>
    public enum SwitchPointType
    {
        /// <summary>
        /// There is no zero member, so a default-initialized field holds 0, which matches neither
        /// High nor Low.
        /// </summary>
        [Description("SwitchPointType_High")]
        High = 1,
        [Description("SwitchPointType_Low")]
        Low = 2,

    }

    /// <summary>
    /// Unlike PressureSwitchStatus, zero here means detect both transitions rather than none, so a
    /// default value asks for both.
    /// </summary>
    public enum PressureSwitchDetectingStatus
    {
        /// <summary>
        /// Members share names with PressureSwitchStatus but are a separate type; a value cast
        /// between the two keeps its number, not its meaning, for zero.
        /// </summary>
        OpenAndClosed=0,
        Open=1,
        Closed=2,
    }


    /// <summary>
    /// 精度表示类型
    /// </summary>
    public enum AccuracyType
    {
        /// <summary>
        /// 满量程百分比
        /// </summary>
        [Description("AccuracyType_FullSpanPercent")]
        FullSpanPercent = 0,
        /// <summary>
        /// 精度等级
        /// </summary>
        [Description("AccuracyType_Grade")]
        Grade = 1,
        /// <summary>
        /// 自定义表示
        /// </summary>
        [Description("AccuracyType_Custom")]
        Custom = 2,
    }

    /// <summary>
    /// ASME精度等级
    /// </summary>
    public enum AccuracyGradeASME
    {
        /// <summary>
        /// 4A:0.1%
        /// </summary>
        [Description("AccuracyType_Grade_4A-0.1% of span")]
        A4 = 10,
        /// <summary>
        /// 3A:0.25%
        /// </summary>
        [Description("AccuracyType_Grade_3A-0.25% of span")]
        A3 = 20,
        /// <summary>
        /// 2A:0.5%
        /// </summary>
        [Description("AccuracyType_Grade_2A-0.5% of span")]
        A2 = 30,
               /// <summary>
        /// 1A:1%
        /// </summary>
        [Description("AccuracyType_Grade_1A-1% of span")]
        A1 = 40,
        /// <summary>
        /// A级:±(2/1/2)%
        /// </summary>
        [Description("AccuracyType_Grade_A-2/1/2% of span")]
        A = 50,
        /// <summary>
        /// B级:±(3/2/3)%
        /// </summary>
        [Description("AccuracyType_Grade_B-3/2/3% of span")]
        B = 60,
        /// <summary>
        /// C级:±(4/3/4)%
        /// </summary>
        [Description("AccuracyType_Grade_C-4/3/4% of span")]
        C = 70,
        /// <summary>
        /// D级:±5%
        /// </summary>
        [Description("AccuracyType_Grade_D-5% of span")]
        D = 80,
    }

    /// <summary>
    /// 资产状态
    /// </summary>
    public enum AssetStatus
    {
        /// <summary>
        /// 备件
        /// </summary>
        [Description("AssetStatus_Spare")]
        Spare = 10,
        /// <summary>
        /// 在用
        /// </summary>
        [Description("AssetStatus_InService")]
        InService = 20,
        /// <summary>
        /// 密封
        /// </summary>
        [Description("AssetStatus_Sealed")]
        Sealed = 30,
        /// <summary>
        /// 禁用
        /// </summary>
        [Description("AssetStatus_Forbidden")]
        Forbidden = 40,
        /// <summary>
        /// 报废
        /// </summary>
        [Description("AssetStatus_Scrapped")]
        Scrapped = 50,
    };

    /// <summary>
    /// 资产搜索模式
    /// </summary>
    public enum AssetSearchMode
    {
        /// <summary>
        /// 按制造商
        /// </summary>
        [Description("AssetSearchMode_Manufacturer")]
        ByManufacturer = 10,
        /// <summary>
        /// 按客户
        /// </summary>
        [Description("AssetSearchMode_Customer")]
        ByCustomer = 20,
        /// <summary>
        /// 按位置
        /// </summary>
        [Description("AssetSearchMode_Location")]
        ByLocation = 30,
        /// <summary>
        /// 按资产状态
        /// </summary>
        [Description("AssetSearchMode_AssetStatus")]
        AssetStatus = 40,
        /// <summary>
        /// 自定义
        /// </summary>
        [Description("AssetSearchMode_Custom")]
        Custom = 50,
    }

    /// <summary>
    /// 测量量纲
    /// </summary>
    public enum MeasureTypeUnit
    {
        /// <summary>
        /// Zero is reserved for no unit, so an unset field reads as None rather than a real unit.
        /// </summary>
        None = 0,
        /// <summary>
        /// 安培
        /// </summary>
        A = 1,
        /// <summary>
        /// 毫安
        /// </summary>
        mA = 2,
        /// <summary>
        /// 伏特
        /// </summary>
        V = 3,
        /// <summary>
        /// 毫伏
        /// </summary>
        mV = 4,
    };

    /// <summary>
    /// 测量类型，用于压力源控制仪表
    /// </summary>
    public enum MeasureType
    {
        /// <summary>
        /// I, V, S and T are short codes; the summary text on each member is the only meaning shown
        /// for them.
        /// </summary>
        None = 0,
        /// <summary>
        /// 4-20mA
        /// </summary>
        I = 1,
        /// <summary>
        /// 0-10V/100mV
        /// </summary>
        V = 2,
        /// <summary>
        /// FS
        /// </summary>
        S = 3,
        /// <summary>
        /// Temperature
        /// </summary>
        T =4,
    }

    /// <summary>
    /// 压力模块的工作状态
    /// </summary>
    [Serializable]
    public enum PressureControlMode
    {
        /// <summary>
        /// Minus one sits outside the device modes so an unread or unparsed state is told apart
        /// from Standby_Measure, which is zero.
        /// </summary>
        UnKnown = -1,
        /// <summary>
        /// 上电待机
        /// </summary>
        Standby_Measure = 0,

        /// <summary>
        /// 听过程压力源控制
        /// </summary>
        Control = 1,

        /// <summary>
        /// 泄压
        /// </summary>
        Vent = 2,

        /// <summary>
        /// 去皮
        /// </summary>
        Zero = 3
    }

    /// <summary>
    /// High is zero, so an unset rate mode is the fastest one; Middle and Low are fractions of the
    /// maximum change per second, one tenth and one hundredth.
    /// </summary>
    public enum SlewRateMode
    {
        /// <summary>
        /// 与手操器协商一致。
        /// </summary>
        High = 0,

        /// <summary>
        /// 最大变化量的1/10/second。
        /// </summary>
        Middle = 1,

        /// <summary>
        /// 最大变化量的1/100/second。
        /// </summary>
        Low = 2,
    }

    /// <summary>
    /// The values step by ten, as in AssetType and AssetStatus, leaving room between stages; there
    /// is no zero member, so a default value matches neither stage.
    /// </summary>
    public enum SubTaskType
    {
        /// <summary>
        /// 校前
        /// </summary>
        AsFound = 10,

        /// <summary>
        /// 校后
        /// </summary>
        AsLeft = 20,
    }

    /// <summary>
    /// 校准执行状态 (T_CalibrationTask AsFoundStatus/AsLeftStatus)
    /// </summary>
    public enum TaskExecStatus
    {
        NotExec = 0,
        Failed = 1,
        Passed = 2,
    }
}

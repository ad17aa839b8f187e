using System;
using System.Collections.Generic;
using TalneRo.BizModel;

namespace TalneRo.Machine.Base
{
    /// <summary>
    /// 多通道部分方法
    /// 解决思路：不要在接口中定义参数，防止参数较多时输入错位
    /// 可在方法中声明参数类，将该方法中参数赋值给参数类中属性
    /// </summary>
    public interface IMultiChannels
    {
        /// <summary>
        /// 获取压力前端模块读数
        /// </summary>
        Pressure ReadOutsideModulePressureValue();

        /// <summary>
        /// 设置压力前端模块压力值单位
        /// </summary>
        bool SetOutsideModulePressureUnit(string unit);

        /// <summary>
        /// 获取所有通道的类型
        /// </summary>
        List<ModuleType> GetAllModuleOnline();
       

        /// <summary>
        /// 扫描ModuleType类型实体
        /// </summary>
        List<String> GetOutsideSeletedTypeModuleOnlineInfo(ModuleType type);

    }
}

namespace TalneRo.BizModel
{
    /// <summary>
    /// 窗体类型
    /// </summary>
    public enum ModuleType
    {
        /// <summary>
        /// 内部窗体
        /// </summary>
        Inner = 0,
        /// <summary>
        /// 模块A窗体
        /// </summary>
        ModuleA = 1,
        /// <summary>
        /// 模块B窗体
        /// </summary>
        ModuleB = 2,
        /// <summary>
        /// 提供外部应用程序提供的窗体
        /// </summary>
        Outside = 3
    }
}

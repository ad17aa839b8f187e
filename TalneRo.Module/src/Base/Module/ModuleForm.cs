namespace TalneRo.Base.Module
{
    /// <summary>
    /// 模块窗体基类: the MDI module forms that MainForm opens; (Tag as ModuleInfo).Argument carries
    /// what the module was opened with.
    /// </summary>
    public class ModuleForm : FormBase
    {
    }
}

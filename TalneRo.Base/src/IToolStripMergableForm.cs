using System.Windows.Forms;

namespace TalneRo.Base
{
    /// <summary>
    /// 主窗体和子窗体合并操作<br />
    /// 子窗体需要响应主窗体工具栏消息
    /// </summary>
    public interface IToolStripMergableForm
    {

        /// <summary>
        /// 返回当前菜单项
        /// </summary>
        ToolStrip MergedToolStrip { get; }
        /// <summary>
        /// 按钮的单击事件
        /// </summary>
        /// <param name="sender">ToolStrip对象</param>
        /// <param name="e">ToolStripItem 提供用于 System.Windows.Forms.ToolStrip.ItemClicked 事件的数据
        /// 【说明】<br />
        /// Item.Tag取MenuItemType对象--请参照系统窗体中的处理</param>
        void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e);
    }

}

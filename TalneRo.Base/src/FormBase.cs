/*
 * Base window for the application's forms. The constructor runs the designer setup, which fixes
 * the size, the margin, an Arial 10.5 pt font and a background colour equal to
 * GlobalParam.ItemBackColor2, and then sets the same font again. Dispose releases the designer's
 * components container before the base Form cleanup.
 */
using TalneRo.Culture;
using System.Windows.Forms;

namespace TalneRo.Base
{
    /// <summary>
    /// 基类窗口
    /// </summary>
    public class FormBase : Form
    {
        public FormBase()
        {
            InitializeComponent();
            this.Font = new System.Drawing.Font("Arial", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this.ClientSize = new System.Drawing.Size(379, 349);
            this.Font = new System.Drawing.Font("Arial", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormBase";
            this.Text = "FormBase";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}

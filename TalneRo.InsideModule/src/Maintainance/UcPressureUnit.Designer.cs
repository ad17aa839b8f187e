namespace TalneRo.InsideModule.Maintainance
{
    partial class UcPressureUnit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.exButton1 = new TalneRo.ExPanel.Base.ExButton();
            this.SuspendLayout();
            // 
            // exButton1
            // 
            this.exButton1.AdjustImageLocation = new System.Drawing.Point(0, 20);
            this.exButton1.BackColor = System.Drawing.Color.Transparent;
            this.exButton1.CloseIcon = TalneRo.InsideModule.Properties.Resources.del48;
            this.exButton1.CloseIconSize = 32;
            this.exButton1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exButton1.Image = TalneRo.InsideModule.Properties.Resources.add1;
            this.exButton1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.exButton1.Location = new System.Drawing.Point(10, 10);
            this.exButton1.Name = "exButton1";
            this.exButton1.ShowCloseIcon = true;
            this.exButton1.Size = new System.Drawing.Size(110, 110);
            this.exButton1.TabIndex = 0;
            this.exButton1.Text = "New Unit...";
            this.exButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UcPressureUnit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.exButton1);
            this.DoubleBuffered = true;
            this.Name = "UcPressureUnit";
            this.Size = new System.Drawing.Size(120, 120);
            this.ResumeLayout(false);
        }

        private TalneRo.ExPanel.Base.ExButton exButton1;
    }
}

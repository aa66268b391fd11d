/*
 * Supplies the Windows Forms task pane that AddinModule's pane item creates by class name. Its
 * whole client area is an ElementHost, docked to fill the pane, that hosts the WPF control WPFImg,
 * where all the picture tools live.
 */
using AddinExpress.XL;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using System.Windows.Forms;

namespace ExcelUtil
{
    public class IMGPane : AddinExpress.XL.ADXExcelTaskPane
    {
        #region Native AddinExpress designer code, do not change it
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private ExcelUtil.WPFImg wPFImg1;

        public IMGPane()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.wPFImg1 = new ExcelUtil.WPFImg();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(300, 300);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.wPFImg1;
            // 
            // IMGPane
            // 
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.elementHost1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "IMGPane";
            this.Text = "A Task Pane";
            this.ResumeLayout(false);

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}

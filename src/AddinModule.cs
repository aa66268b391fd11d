/*
 * Builds an Add-in Express COM add-in for Excel that registers and unregisters itself through the
 * COM register hooks. Its designer setup creates a task-pane manager with one pane item, shown on
 * the right of the Excel window, whose pane class is given by name as ExcelUtil.IMGPane. The
 * static CurrentInstance and the ExcelApp property let other code reach the running module and its
 * host as an Excel application, which is how WPFImg gets Excel.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using AddinExpress.XL;
using AddinExpress.MSO;
using System.Windows.Forms;

namespace ExcelUtil
{
    [System.Runtime.InteropServices.ProgId("ExcelUtil.AddinModule")]
    [System.Runtime.InteropServices.Guid("0EEA52E0-C0FC-4F7A-B2AC-CA77D04680D9")]
    public class AddinModule : ADXAddinModule
    {
        public AddinModule()
        {
            // Runs before InitializeComponent so that Windows Forms controls created afterwards
            // draw with visual styles.
            Application.EnableVisualStyles();
            InitializeComponent();
        }

        public override System.ComponentModel.IContainer GetContainer()
        {
            // Creates the container lazily so a caller never gets null, even before
            // InitializeComponent has run.
            if (components == null)
                components = new System.ComponentModel.Container();
            return components;
        }

        [System.Runtime.InteropServices.ComRegisterFunction()]
        public static void AddinRegister(Type t)
        {
            ADXAddinModule.ADXRegister(t);
        }

        [System.Runtime.InteropServices.ComUnregisterFunction()]
        public static void AddinUnregister(Type t)
        {
            ADXAddinModule.ADXUnregister(t);
        }

        public override void UninstallControls() { base.UninstallControls(); }

        #region Native AddinExpress designer code, do not change it, if you can
        private ADXExcelTaskPanesManager excelTaskPanesManager;
        private ADXExcelTaskPanesCollectionItem excelTaskPaneCollectionItem1;
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.excelTaskPanesManager = new ADXExcelTaskPanesManager(this.components);
            this.excelTaskPaneCollectionItem1 = new AddinExpress.XL.ADXExcelTaskPanesCollectionItem(this.components);
            this.excelTaskPanesManager.Items.Add(this.excelTaskPaneCollectionItem1);
            this.excelTaskPanesManager.SetOwner(this);
            this.excelTaskPaneCollectionItem1.AlwaysShowHeader = true;
            this.excelTaskPaneCollectionItem1.Position = ADXExcelTaskPanePosition.Right;
            this.excelTaskPaneCollectionItem1.TaskPaneClassName = "ExcelUtil.IMGPane";
            this.excelTaskPaneCollectionItem1.UseOfficeThemeForBackground = true;
            this.AddinName = "\u56FE\u7247\u63D2\u5165\u52A9\u624B";
            this.SupportedApps = ADXOfficeHostApp.ohaExcel;
        }
        #endregion

        // Helpers
        public static AddinModule CurrentInstance
        {
            // Yields null when the current module is not an AddinModule.
            get { return ADXAddinModule.CurrentInstance as AddinModule; }
        }
        // return Excel 
        public Excel._Application ExcelApp
        {
            get { return this.HostApplication as Excel._Application; }
        }
    }
}

// Stand-in for Add-in Express (AddinExpress.MSO and AddinExpress.XL), the framework that loads an
// add-in module into Office. Only the members that src/ calls; Office itself is not rebuilt, so no
// host connects here and no task pane is shown.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace AddinExpress.MSO
{
    public enum ADXOfficeHostApp
    {
        ohaExcel
    }

    public class ADXAddinModule : Component
    {
        // Where Excel looks for the COM add-ins of the current user.
        private const string ExcelAddinsKey = @"Software\Microsoft\Office\Excel\Addins\";

        public ADXAddinModule()
        {
            // The host creates one module per add-in; the newest is the one it loaded.
            CurrentInstance = this;
        }

        public static ADXAddinModule CurrentInstance { get; private set; }

        // Set by the host when it connects; null while no Office application has connected.
        public object HostApplication { get; set; }

        public string AddinName { get; set; }

        public ADXOfficeHostApp SupportedApps { get; set; }

        public virtual IContainer GetContainer()
        {
            // The base module holds no components of its own.
            return null;
        }

        public virtual void UninstallControls()
        {
            // No command bar controls are installed where no host connects.
        }

        public static void ADXRegister(Type t)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ExcelAddinsKey + ProgId(t)))
            {
                // 3: load at start-up, and the add-in is loaded.
                key.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
            }
        }

        public static void ADXUnregister(Type t)
        {
            Registry.CurrentUser.DeleteSubKeyTree(ExcelAddinsKey + ProgId(t), false);
        }

        private static string ProgId(Type t)
        {
            return ((ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute))).Value;
        }
    }
}

namespace AddinExpress.XL
{
    using AddinExpress.MSO;

    public enum ADXExcelTaskPanePosition
    {
        Right
    }

    // The form that a task pane class derives from; the manager creates it by its class name.
    public class ADXExcelTaskPane : System.Windows.Forms.Form
    {
    }

    public class ADXExcelTaskPanesManager : Component
    {
        private ADXAddinModule owner;

        public ADXExcelTaskPanesManager(IContainer container)
        {
            container.Add(this);
            Items = new List<ADXExcelTaskPanesCollectionItem>();
        }

        public List<ADXExcelTaskPanesCollectionItem> Items { get; private set; }

        public void SetOwner(ADXAddinModule owner)
        {
            this.owner = owner;
        }
    }

    public class ADXExcelTaskPanesCollectionItem : Component
    {
        public ADXExcelTaskPanesCollectionItem(IContainer container)
        {
            container.Add(this);
        }

        public bool AlwaysShowHeader { get; set; }

        public ADXExcelTaskPanePosition Position { get; set; }

        public string TaskPaneClassName { get; set; }

        public bool UseOfficeThemeForBackground { get; set; }
    }
}

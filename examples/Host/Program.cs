using System;
using AddinExpress.XL;

namespace ExcelUtil.Host
{
    /// <summary>
    /// Does Excel's part: registers the add-in, loads its module and lists the task panes it asks
    /// for; with /u it unregisters the add-in. The panes are not created: they host WPF.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "/u")
            {
                AddinModule.AddinUnregister(typeof(AddinModule));
                Console.WriteLine("Unregistered " + typeof(AddinModule).FullName);
                return;
            }
            AddinModule.AddinRegister(typeof(AddinModule));
            AddinModule module = new AddinModule();
            Console.WriteLine(module.AddinName);
            Console.WriteLine(module.SupportedApps);
            foreach (object component in module.GetContainer().Components)
            {
                ADXExcelTaskPanesCollectionItem item = component as ADXExcelTaskPanesCollectionItem;
                if (item != null)
                    Console.WriteLine(item.TaskPaneClassName + " " + item.Position);
            }
        }
    }
}

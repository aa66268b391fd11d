/*
 * Checks that registering writes Excel's add-in key for the current user and unregistering deletes
 * it, and that a new module becomes current and asks for one right-side pane whose class exists.
 */
using System;
using System.Linq;
using AddinExpress.XL;
using Microsoft.Win32;
using Xunit;

namespace ExcelUtil.Tests
{
    public class AddinModuleTests
    {
        [Fact]
        public void RegisterAddsExcelAddinKeyAndUnregisterRemovesIt()
        {
            const string key = @"Software\Microsoft\Office\Excel\Addins\ExcelUtil.AddinModule";
            AddinModule.AddinRegister(typeof(AddinModule));
            using (RegistryKey added = Registry.CurrentUser.OpenSubKey(key))
            {
                // GetValue returns a DWORD as a boxed int, so it equals the int 3.
                Assert.Equal(3, added.GetValue("LoadBehavior"));
            }
            AddinModule.AddinUnregister(typeof(AddinModule));
            Assert.Null(Registry.CurrentUser.OpenSubKey(key));
        }

        [Fact]
        public void LoadedModuleIsCurrentAndAsksForItsPaneOnTheRight()
        {
            AddinModule module = new AddinModule();
            Assert.Same(module, AddinModule.CurrentInstance);
            ADXExcelTaskPanesCollectionItem item =
                module.GetContainer().Components.OfType<ADXExcelTaskPanesCollectionItem>().Single();
            // Assembly.GetType returns null for a name it cannot find, so TaskPaneClassName must
            // be namespace-qualified and name a type in the module's own assembly.
            Type pane = typeof(AddinModule).Assembly.GetType(item.TaskPaneClassName);
            Assert.True(pane.IsSubclassOf(typeof(ADXExcelTaskPane)));
            Assert.Equal(ADXExcelTaskPanePosition.Right, item.Position);
        }
    }
}

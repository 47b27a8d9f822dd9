using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using JalleZa.Revit.CLT.Core;

namespace JalleZa.Revit.CLT.Commands.AddModifyElements
{
    /// <summary>
    /// The Frame menu's sub-menu for adding and modifying additional members (CLT).
    /// </summary>
    public class AddModifyElementsVM : FramingSubMenuVM<AddModifyElementsVM>
    {
        public AddModifyElementsVM(FramingSettingsPathsInjector framingSettingsPathsInjector) : base(framingSettingsPathsInjector, "AddModifyElements")
        {
        }

        protected override IEnumerable<(string Key, string Group, Action<UIApplication> Action)> Entries() => AddModifyEntries();
    }
}

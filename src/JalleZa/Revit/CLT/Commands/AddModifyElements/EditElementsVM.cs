using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using JalleZa.Revit.CLT.Core;

namespace JalleZa.Revit.CLT.Commands.AddModifyElements
{
    /// <summary>
    /// The Frame menu's sub-menu for moving, deleting and restoring members (CLT).
    /// </summary>
    public class EditElementsVM : FramingSubMenuVM<EditElementsVM>
    {
        public EditElementsVM(FramingSettingsPathsInjector framingSettingsPathsInjector) : base(framingSettingsPathsInjector, "EditElements")
        {
        }

        protected override IEnumerable<(string Key, string Group, Action<UIApplication> Action)> Entries() => EditEntries();
    }
}

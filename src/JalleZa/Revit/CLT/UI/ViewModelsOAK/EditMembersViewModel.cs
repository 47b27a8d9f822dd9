using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using JalleZa.Revit.CLT.Commands.AddModifyElements;
using JalleZa.Revit.CLT.Core;

namespace JalleZa.Revit.CLT.UI.ViewModelsOAK
{
    /// <summary>
    /// The Frame menu's sub-menu for moving, deleting and restoring members (OAK).
    /// </summary>
    public class EditMembersViewModel : FramingSubMenuVM<EditMembersViewModel>
    {
        public EditMembersViewModel(FramingSettingsPathsInjector framingSettingsPathsInjector) : base(framingSettingsPathsInjector, "EditMembers")
        {
        }

        protected override IEnumerable<(string Key, string Group, Action<UIApplication> Action)> Entries() => EditEntries();
    }
}

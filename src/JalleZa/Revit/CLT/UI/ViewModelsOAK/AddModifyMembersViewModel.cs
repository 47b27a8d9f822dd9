/*
 * Defines the OAK Frame sub-menu for adding and modifying members, titled by key
 * "AddModifyMembers" and listing the shared add/modify entries.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using JalleZa.Revit.CLT.Commands.AddModifyElements;
using JalleZa.Revit.CLT.Core;

namespace JalleZa.Revit.CLT.UI.ViewModelsOAK
{
    /// <summary>
    /// The Frame menu's sub-menu for adding and modifying additional members (OAK).
    /// </summary>
    public class AddModifyMembersViewModel : FramingSubMenuVM<AddModifyMembersViewModel>
    {
        /// <summary>
        /// Because it is its own closed type, its open flag is separate from the one in the CLT
        /// AddModifyElementsVM.
        /// </summary>
        public AddModifyMembersViewModel(FramingSettingsPathsInjector framingSettingsPathsInjector) : base(framingSettingsPathsInjector, "AddModifyMembers")
        {
        }

        protected override IEnumerable<(string Key, string Group, Action<UIApplication> Action)> Entries() => AddModifyEntries();
    }
}

/*
 * Builds the floating Frame sub-menus from lists of (translation key, group, handler) entries.
 * SubMenuVM turns a subclass's Entries into TaskActions and keeps an open flag per closed generic
 * type. FramingSubMenuVM adds the settings-path injector and two shared lists, add/modify and
 * move/delete/restore. Handlers either pass the wall settings-path setter to a command, or run one
 * command per host kind through a FramingToolCommandExecutor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.CLT.BL;
using JalleZa.Revit.CLT.Core;
using JalleZa.Revit.FramingDimensioning.Plugin.Providers;
using JalleZa.Revit.WallPlus.Commands.AddAdditional;
using JalleZa.Revit.WallPlus.Commands.Studs;
using JalleZa.Wpf.Controls.CustomControls.ToolTips;

namespace JalleZa.Revit.CLT.Commands.AddModifyElements
{
    /// <summary>
    /// A sub-menu that a CLT menu opens: its title and its entries, translated. Disposed is kept per
    /// sub-menu class, so that each is open once at a time.
    /// </summary>
    public abstract class SubMenuVM<T> : IMovableMenuViewMainVM, IDisposable where T : SubMenuVM<T>
    {
        /// <summary>
        /// The field is static in a generic class, so each closed type T has its own flag. It
        /// starts true, so a menu never opened reads as closed.
        /// </summary>
        private static bool _disposed = true;

        protected SubMenuVM(string titleKey)
        {
            Title = Localization.GetString(titleKey);
            // Marks this sub-menu type as open until Dispose. All instances of the same T share
            // this flag.
            _disposed = false;
        }

        public static bool Disposed => _disposed;

        public string Title { get; set; }

        /// <summary>
        /// The result is rebuilt on each call. The key gives the label and the tooltip title, and
        /// key + "Tooltip" gives the tooltip text. Every entry gets an empty icon path and size
        /// "16".
        /// </summary>
        public IEnumerable<TaskAction> CreateTaskActions()
            => Entries().Select(e => new TaskAction(e.Action, Localization.GetString(e.Key), e.Group,
                new CustomTooltip(Localization.GetString(e.Key), Localization.GetString(e.Key + "Tooltip")), "", "16"));

        public void Dispose() => _disposed = true;

        /// <summary>
        /// Subclass iterators are lazy, so no handler is built until CreateTaskActions is
        /// enumerated.
        /// </summary>
        protected abstract IEnumerable<(string Key, string Group, Action<UIApplication> Action)> Entries();
    }

    /// <summary>
    /// A sub-menu of the Frame menu: adding and modifying members, or editing them.
    /// </summary>
    public abstract class FramingSubMenuVM<T> : SubMenuVM<T> where T : FramingSubMenuVM<T>
    {
        protected FramingSubMenuVM(FramingSettingsPathsInjector injector, string titleKey) : base(titleKey)
        {
            Injector = injector;
        }

        protected FramingSettingsPathsInjector Injector { get; }

        /// <summary>Moves the selected members by the wall settings' offset.</summary>
        public void cMoveStuds(UIApplication uiApp) => WallPlus.Commands.Studs.cMoveStuds.Start(uiApp, Injector.SetWallToolSettingsPath, false);

        /// <summary>Puts the selected moved members back.</summary>
        public void cRestoreMovedStuds(UIApplication uiApp) => WallPlus.Commands.Studs.cRestoreMovedStuds.Start(uiApp, Injector.SetWallToolSettingsPath, false);

        protected IEnumerable<(string Key, string Group, Action<UIApplication> Action)> AddModifyEntries()
        {
            // The setter is passed as a delegate and is not called here, so each command sets the
            // wall settings path itself when it starts.
            Action wall = Injector.SetWallToolSettingsPath;
            yield return ("AddAdditionalPost", "0", uiApp => cAddVerAditionalElement.Start(uiApp, wall, false));
            yield return ("AddAdditionalBeam", "0", uiApp => cAddAditionalElement.Start(uiApp, wall, false));
            yield return ("AddTopCornerBraces", "0", uiApp => cAutoAddFrameSupport.Execute(uiApp, wall, false));
            yield return ("AddBracesToAdjacentFrame", "0", uiApp => cAddFrameSupport.Execute(uiApp, wall, false));
            yield return ("AddCopiedMemeber", "0", uiApp => cAddCopiedElementToFrame.Start(uiApp, wall, false));
            yield return ("CutMembersWithSolid", "1", uiApp => cCutBeams.Start(uiApp, wall, false));
            yield return ("cFrameByLines", "1", uiApp => cFrameByLines.Start(uiApp, wall, false));
            yield return ("ModifyAdditionalMember", "2", uiApp => cModifyBraceOrAdditionalMember.Execute(uiApp, wall));
        }

        protected IEnumerable<(string Key, string Group, Action<UIApplication> Action)> EditEntries()
        {
            // These method groups bind to this class's methods of the same names, which hide the
            // command classes. That is why the method bodies reach the classes through full
            // namespaces.
            yield return ("MovePost", "0", cMoveStuds);
            yield return ("RestoreMovedPosts", "0", cRestoreMovedStuds);
            // Deleting passes one command for all three host kinds, while restoring passes a
            // separate command per kind.
            yield return ("DeleteSelected", "1", uiApp => OnEachHostKind(uiApp, cDeleteElements.Start, cDeleteElements.Start, cDeleteElements.Start));
            yield return ("RestoreDeletedMembers", "1", uiApp => OnEachHostKind(uiApp, cRestoreDeletedElements.Start,
                RoofPlus.Commands.Studs.cRestoreDeletedElements.Start, FloorPlus.Commands.Studs.cRestoreDeletedElements.Start));
        }

        private void OnEachHostKind(UIApplication uiApp, HostCmd wall, HostCmd roof, HostCmd floor)
        {
            // The wall and frame elements are gathered first, and each call that follows is
            // limited to its category ids.
            FramingToolCommandExecutor executor = new FramingToolCommandExecutor(uiApp, uiApp.ActiveUIDocument, Injector);
            executor.SetWallAndFramesElements();
            executor.CallHostsAndFramesCommand(wall, new[] { (long)BuiltInCategory.OST_Walls });
            executor.CallHostsAndFramesCommand(roof, new[] { (long)BuiltInCategory.OST_Roofs });
            // Ceilings are sent to the floor command together with floors.
            executor.CallHostsAndFramesCommand(floor, new[] { (long)BuiltInCategory.OST_Floors, (long)BuiltInCategory.OST_Ceilings });
        }
    }
}

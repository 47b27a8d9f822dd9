using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.CLT.Core;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses;
using JalleZa.Revit.FramingExtensions4D.Classes.Selection;
using JalleZa.Utilities.Extensions;

namespace JalleZa.Revit.CLT.BL
{
    /// <summary>A framing tool's host command: it calls the settings-path setter first, then works
    /// on the current selection.</summary>
    public delegate Result HostCmd(UIApplication uiApp, Action setSettingsPath, bool silent);

    /// <summary>
    /// Runs the wall, roof and floor tools' commands on the selected hosts: each command gets the
    /// hosts of its categories as the selection and the settings-path setter of its host kind; the
    /// user's selection is given back afterwards.
    /// </summary>
    public class FramingToolCommandExecutor
    {
        private readonly UIApplication _uiApp;
        private readonly UIDocument _uiDocument;
        private readonly FramingSettingsPathsInjector _injector;
        private List<WallAndFrames> _selected = new List<WallAndFrames>();

        public FramingToolCommandExecutor(UIApplication uiApp, UIDocument uiDocument, FramingSettingsPathsInjector injector)
        {
            _uiApp = uiApp;
            _uiDocument = uiDocument;
            _injector = injector;
        }

        /// <summary>Reads the selected hosts; a selected frame member stands for its host.</summary>
        public void SetSelectedHosts() => Read(false);

        /// <summary>Reads the selected hosts with their selected frame members.</summary>
        public void SetWallAndFramesElements() => Read(true);

        public void CallHostsCommand(HostCmd cmd, IEnumerable<long> categoryIds) => Call(cmd, categoryIds);

        public void CallHostsAndFramesCommand(HostCmd cmd, IEnumerable<long> categoryIds) => Call(cmd, categoryIds);

        private void Read(bool withFrames)
        {
            _selected = WallStudSelectionManager.GetWallsAndFrames(_uiDocument);
            if (!withFrames)
            {
                _selected.ForEach(w => w.Frames.Clear());
            }

            if (_selected.Count == 0)
            {
                TaskDialog.Show("Frame", "Select walls, floors, ceilings or roofs, or their frame members.");
            }
        }

        private void Call(HostCmd cmd, IEnumerable<long> categoryIds)
        {
            List<WallAndFrames> hosts = _selected.Where(w => categoryIds.Contains(w.FrameHost.DirectFrameHost.Category.Id.IntOrLong())).ToList();
            if (hosts.Count == 0)
            {
                return;
            }

            ICollection<ElementId> selection = _uiDocument.Selection.GetElementIds();
            _uiDocument.Selection.SetElementIds(hosts.SelectMany(w => w.Frames.Select(f => f.Id).Prepend(w.FrameHost.DirectFrameHost.Id)).ToList());
            long category = categoryIds.First();
            Action setter = category == (long)BuiltInCategory.OST_Walls ? _injector.SetWallToolSettingsPath
                : category == (long)BuiltInCategory.OST_Roofs ? _injector.SetRoofToolSettingsPath
                : _injector.SetFloorToolSettingsPath;
            cmd(_uiApp, setter, false);
            _uiDocument.Selection.SetElementIds(selection);
        }
    }
}

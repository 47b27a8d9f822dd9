// Plain stand-in for the suite's RoofPlus tool: the WallPlus commands' work (Framing.cs) on the
// selected roofs, with the RoofPlus settings.
using Autodesk.Revit.UI;
using JalleZa.Revit.Tools.Common;
using static JalleZa.Revit.WallPlus.Framing;

namespace JalleZa.Revit.RoofPlus.Commands
{
    public class cFrameWallEnds { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => FrameLayer(uiApp, setSettingsPath, silent, ToolSettings.Roof, Frame); }

    public class cAddSecondaryFrame { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => FrameLayer(uiApp, setSettingsPath, silent, ToolSettings.Roof, Secondary); }

    public class cFrameNailerLayers { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => FrameLayer(uiApp, setSettingsPath, silent, ToolSettings.Roof, Nailer); }

    public class cFrameSidingLayers { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => FrameLayer(uiApp, setSettingsPath, silent, ToolSettings.Roof, Finish); }

    public class cUpdateFrame { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => Update(uiApp, setSettingsPath, silent, ToolSettings.Roof); }

    public class cChangeToDefaultWallFraming { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => Update(uiApp, setSettingsPath, silent, ToolSettings.Roof, true); }

    public class cSplitParts { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => SplitParts(uiApp, setSettingsPath, silent, ToolSettings.Roof); }

    public class cUpdatePartsParameters { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => UpdatePartParameters(uiApp, setSettingsPath, silent, ToolSettings.Roof); }

    /// <summary>Splits the selected roofs into panels (parts of the roof) of the settings' panel width.</summary>
    public class cSplitRoofToPanels { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => OnHosts(uiApp, setSettingsPath, silent, ToolSettings.Roof, (doc, s, roof) => Split(doc, roof, s.RoofPanelWidth)); }
}

namespace JalleZa.Revit.RoofPlus.Commands.Sheathing
{
    public class cModifyPartSplit { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => SplitParts(uiApp, setSettingsPath, silent, ToolSettings.Roof); }
}

namespace JalleZa.Revit.RoofPlus.Commands.Studs
{
    public class cRestoreDeletedElements { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => RestoreDeleted(uiApp, setSettingsPath, silent, ToolSettings.Roof); }
}

// Plain stand-in for the suite's FloorPlus tool: the WallPlus commands' work (Framing.cs) on the
// selected floors and ceilings, with the FloorPlus settings.
using Autodesk.Revit.UI;
using JalleZa.Revit.Tools.Common;
using static JalleZa.Revit.WallPlus.Framing;

namespace JalleZa.Revit.FloorPlus.Commands
{
    public class cFrameWallEnds { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => FrameLayer(uiApp, setSettingsPath, silent, ToolSettings.Floor, Frame); }

    public class cAddSecondaryFrame { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => FrameLayer(uiApp, setSettingsPath, silent, ToolSettings.Floor, Secondary); }

    public class cFrameNailerLayers { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => FrameLayer(uiApp, setSettingsPath, silent, ToolSettings.Floor, Nailer); }

    public class cFrameSidingLayers { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => FrameLayer(uiApp, setSettingsPath, silent, ToolSettings.Floor, Finish); }

    public class cUpdateFrame { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => Update(uiApp, setSettingsPath, silent, ToolSettings.Floor); }

    public class cChangeToDefaultWallFraming { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => Update(uiApp, setSettingsPath, silent, ToolSettings.Floor, true); }

    public class cSplitParts { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => SplitParts(uiApp, setSettingsPath, silent, ToolSettings.Floor); }

    public class cUpdatePartsParameters { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => UpdatePartParameters(uiApp, setSettingsPath, silent, ToolSettings.Floor); }
}

namespace JalleZa.Revit.FloorPlus.Commands.Sheathing
{
    public class cModifyPartSplit { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => SplitParts(uiApp, setSettingsPath, silent, ToolSettings.Floor); }
}

namespace JalleZa.Revit.FloorPlus.Commands.Studs
{
    public class cRestoreDeletedElements { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => RestoreDeleted(uiApp, setSettingsPath, silent, ToolSettings.Floor); }
}

/*
 * Mirrors the point end faces tab for side faces, forwarding the same weak add and remove
 * callbacks and guards to the base class and giving its own tag and image.
 */
using System.Runtime.InteropServices;
using JalleZa.CommonControls.UI.TreeConfiguration.Classes;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;
using JalleZa.Wpf.Extensions.EventsHandlers.WeakAction;

namespace JalleZa.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;

public class PointSideFacesTab : MouseMoveChangeImageTabBase
{
    /// <summary>
    /// Same GDI handle-freeing import as the end faces tab.
    /// </summary>
    [DllImport("gdi32.dll")]
    public static extern bool DeleteObject(nint hObject);

    public PointSideFacesTab(
        WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, 
        WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
        WeakFunc<bool> canAddTab, 
        WeakFunc<bool> canRemoveTab) : 
        base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
    {
        TAG = "PointSideFacesTab";
        // The base name differs only in "Side", so it resolves to this tab's own localized image.
        TabInnerImage =
            "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" +
            LocalizedFileNameProvider.GetLocalizedFileName("PointSideFacesTree_Tab1_2D_X.png");
    }
}

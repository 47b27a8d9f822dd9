/*
 * Defines a tab that hands its add and remove actions and their guards unchanged to the base tab
 * class, then sets only its tag and the pack URI of its embedded image for point end faces.
 */
using System.Runtime.InteropServices;
using JalleZa.CommonControls.UI.TreeConfiguration.Classes;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;
using JalleZa.Wpf.Extensions.EventsHandlers.WeakAction;

namespace JalleZa.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;

public class PointEndFacesTab : MouseMoveChangeImageTabBase
{
    /// <summary>
    /// Binds the GDI DeleteObject function, which frees a GDI object handle and returns false on
    /// failure.
    /// </summary>
    [DllImport("gdi32.dll")]
    public static extern bool DeleteObject(nint hObject);

    public PointEndFacesTab(
        WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, 
        WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
        WeakFunc<bool> canAddTab, 
        WeakFunc<bool> canRemoveTab) : 
        base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
    {
        TAG = "PointEndFacesTab";
        // The file name goes through GetLocalizedFileName before being appended to the assembly's
        // resource folder path.
        TabInnerImage =
            "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" +
            LocalizedFileNameProvider.GetLocalizedFileName("PointEndFacesTree_Tab1_2D_X.png");
    }
}

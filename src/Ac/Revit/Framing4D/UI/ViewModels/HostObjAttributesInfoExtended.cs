using System.Windows.Media.Imaging;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using JalleZa.Revit.FramingExtensions4D.FrameHost.HostObjAttributes;
using System.Drawing;
using System.Windows.Interop;
using System.Windows;
using System.Runtime.InteropServices;

namespace Ac.Revit.Framing4D.UI.ViewModels;

/// <summary>
/// Представляет расширенную модель для хранения данных типа
/// Фрейминга и Строительного элемента, к которому фрейминг привязан
/// </summary>
public class HostObjAttributesInfoExtended : HostObjAttributesInfoBase
{
    public HostObjAttributesInfoExtended()
    {
    }

    [XmlIgnore] public HostObjAttributes FrameHostType { get; set; }

    [XmlIgnore] public BitmapSource PreviewImage { get; set; }

    [XmlIgnore]
    public Visibility IsCurtainWallSettingsVisible
    {
        get
        {
            // Curtain-wall options apply only to wall types of the curtain kind; floors and other
            // walls hide them.
            if (FrameHostType is WallType { Kind: WallKind.Curtain })
                return Visibility.Visible;
            return Visibility.Collapsed;
        }
    }

    public bool CurtainWallCenterlineIsInCoreLayer { get; set; }

    /// <summary>
    /// The curtain-wall flag is persisted. The host type and the preview are runtime-only.
    /// </summary>
    public HostObjAttributesInfoExtended(HostObjAttributes frameHostType, bool curtainWallCenterlineIsInCoreLayer)
        : base(frameHostType)
    {
        CurtainWallCenterlineIsInCoreLayer = curtainWallCenterlineIsInCoreLayer;
        FrameHostType = frameHostType;

        // Asks Revit for a 256 by 256 preview, which is then scaled to a 32 by 32 icon. If Revit
        // returns no bitmap, PreviewImage stays null. The bitmap and its GDI handle are released
        // once the icon is made.
        using var bitmap = frameHostType.GetPreviewImage(new System.Drawing.Size(256, 256));
        if (bitmap != null)
        {
            var hBitmap = bitmap.GetHbitmap();
            try
            {
                PreviewImage = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty,
                    BitmapSizeOptions.FromWidthAndHeight(32, 32));
            }
            finally
            {
                DeleteObject(hBitmap);
            }
        }
    }

    [DllImport("gdi32.dll")]
    private static extern bool DeleteObject(IntPtr hObject);
}

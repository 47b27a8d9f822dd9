/*
 * Extends the framing configuration record with a wall thickness passed in from the API. The
 * thickness is not written to XML.
 */
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using Ac.Revit.Framing4D.UI.ViewModels;

namespace Ac.Revit.Framing4D.UI.ViewModels;

public class FrameConfigurationBaseSmartWalls : FrameConfigurationBase
{
    public FrameConfigurationBaseSmartWalls()
    {
    }


    public FrameConfigurationBaseSmartWalls(string name, string guid, Config.ConfigurationType configurationType, int structuralMaterialType, double thicknessApi) : base(name, guid, configurationType, structuralMaterialType, null)
    {
        ThicknessApi = thicknessApi;
    }
        
    /// <summary>
    /// -1 marks a thickness that was never set, which is what any deserialized instance holds.
    /// </summary>
    [XmlIgnore] public double ThicknessApi = -1;
}

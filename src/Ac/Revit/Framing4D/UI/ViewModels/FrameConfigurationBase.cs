/*
 * Holds a named framing configuration record: its name, optional display label, identifier string,
 * configuration type and structural material. A static factory builds a placeholder entry that
 * stands for no configuration. DisplayName is skipped by XmlSerializer and falls back to Name, so
 * only the stored values round-trip through XML.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB.Structure;
using JalleZa.Revit.FramingExtensions4D.Annotations;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.ViewModels.EnumVm;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;
using Autodesk.Revit.DB;
using System;
using System.Windows;
using System.Xml.Serialization;
using JalleZa.Revit.FramingExtensions4D.FrameHost.HostObjAttributes;
using System.Windows.Interop;
namespace Ac.Revit.Framing4D.UI.ViewModels;

public class FrameConfigurationBase
{
    
    private string _name;
    private string _displayName;
    private string _guid;

    private Config.ConfigurationType _ct;
    public Config.ConfigurationType Ct
    {
        get => _ct;
        set => _ct = value;
    }
    
    public string Name
    {
        get => _name;
        set => _name = value;
    }
    [XmlIgnore] public string DisplayName
    {
        get
        {
            // Null, empty and whitespace-only labels all fall back to Name, so a display name of "
            // " shows Name instead.
            if (string.IsNullOrWhiteSpace(_displayName))
                return Name;
            
            return _displayName;
        }
        set => _displayName = value;
    }
    
    public string Guid
    {
        get => _guid;
        set => _guid = value;
    }

   
    /// <summary>
    /// Parameterless constructor used for XML deserialization; StrMaterialType keeps its Wood
    /// default.
    /// </summary>
    public FrameConfigurationBase()
    { 
    }
    public FrameConfigurationBase(string name,string guid, Config.ConfigurationType configurationType, int structuralMaterialType,  string displayName=null)
    {
        _name = name;
        _guid = guid;
        Ct = configurationType;
        try
        {
            // An integer cast to an enum keeps any value, even one that matches no named
            // StructuralMaterialType member.
            this.StrMaterialType = (StructuralMaterialType)structuralMaterialType;
        }
        catch (Exception)
        {
        }
        _displayName = displayName;
    }


    public static FrameConfigurationBase GetNone()
    {

        // The placeholder has "-1" as its Guid, Undefined as its material and the NONE description
        // as its name, so it can be matched against GetNoneString.
        return new FrameConfigurationBase(GetNoneString(), "-1", Config.ConfigurationType.NONE, Convert.ToInt32(StructuralMaterialType.Undefined),  null);
       
    }

    public static string GetNoneString()
    {
        return EnumHellper.GetDescription(Config.ConfigurationType.NONE);
    }
    /// <summary>
    /// The field initializer runs before any constructor body, so Wood survives only when no
    /// material is passed in.
    /// </summary>
    public StructuralMaterialType StrMaterialType = StructuralMaterialType.Wood;
}   

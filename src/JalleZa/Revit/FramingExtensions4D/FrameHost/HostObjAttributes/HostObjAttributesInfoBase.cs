using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;

namespace JalleZa.Revit.FramingExtensions4D.FrameHost.HostObjAttributes
{
    /// <summary>
    /// A host type (wall, floor or roof type) as a framing assignment saves it.
    /// </summary>
    public class HostObjAttributesInfoBase : CommonTypeInfoBase
    {
        public HostObjAttributesInfoBase()
        {
        }

        public HostObjAttributesInfoBase(Autodesk.Revit.DB.HostObjAttributes hostType)
        {
            TypeName = hostType.Name;
            TypeUID = hostType.UniqueId;
        }
    }
}

// Temporary, until issue C lands: the namespaces that C fills and that 002 and 003 import.
namespace JalleZa.Revit.FramingDimensioning.Plugin.Starts { }
namespace JalleZa.Revit.SmartTags { }
namespace JalleZa.Licensing { }

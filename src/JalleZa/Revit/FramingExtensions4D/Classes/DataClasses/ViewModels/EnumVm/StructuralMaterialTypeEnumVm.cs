namespace JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.ViewModels.EnumVm
{
    /// <summary>
    /// A structural material offered in a selection list.
    /// </summary>
    public class StructuralMaterialTypeEnumVm
    {
    }
}

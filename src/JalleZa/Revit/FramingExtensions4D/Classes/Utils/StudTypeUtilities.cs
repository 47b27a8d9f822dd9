using Autodesk.Revit.DB.Structure;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;

namespace JalleZa.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Captions of stud types.
    /// </summary>
    public static class StudTypeUtilities
    {
        /// <summary>
        /// The translated name of the stud type ("enumStudType&lt;type&gt;"); a steel member takes
        /// the steel name ("...Steel") where the table has one. The name is the same for every
        /// configuration type and tab.
        /// </summary>
        public static string GetEnumName(StudType studType, Config.ConfigurationType configurationType, StructuralMaterialType materialType, string tabTag)
        {
            string name = FramingLocalizationUtils.GetString("enumStudType" + studType, studType.ToString());
            return materialType == StructuralMaterialType.Steel
                ? FramingLocalizationUtils.GetString("enumStudType" + studType + "Steel", name)
                : name;
        }
    }
}

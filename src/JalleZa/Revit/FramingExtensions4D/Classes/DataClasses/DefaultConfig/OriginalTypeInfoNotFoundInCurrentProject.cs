/*
 * Copies a framing type's name, family name, UID, width and depth from a CommonTypeInfoBase, a
 * SerializedType or plain values, so the record can later be matched against either kind of type
 * info by identity alone.
 */
namespace JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig {
    public class OriginalTypeInfoNotFoundInCurrentProject {
        public string TypeName { get; set; }
        /// <summary>
        /// Get-only, so the family name can be set only by the constructors, while the other
        /// properties stay writable afterwards.
        /// </summary>
        public string TypeFamilyName { get; }
        public string TypeUID { get; set; }
        public double Width { get; set; }
        public double Depth { get; set; }

        public OriginalTypeInfoNotFoundInCurrentProject(CommonTypeInfoBase commonTypeInfo) {
            TypeName = commonTypeInfo.TypeName;
            TypeFamilyName = commonTypeInfo.TypeFamilyName;
            TypeUID = commonTypeInfo.TypeUID;
            Width = commonTypeInfo.Width;
            Depth = commonTypeInfo.Depth;
        }
        public OriginalTypeInfoNotFoundInCurrentProject(OpeningModel.Configurations.LayeredTypes.SerializedType commonTypeInfo) {
            TypeName = commonTypeInfo.TypeName;
            TypeFamilyName = commonTypeInfo.TypeFamilyName;
            TypeUID = commonTypeInfo.TypeUID;
            Width = commonTypeInfo.Width;
            Depth = commonTypeInfo.Depth;
        }
        /// <summary>
        /// Family name comes before type name here, unlike the property order, so callers must pass
        /// them in this order.
        /// </summary>
        public OriginalTypeInfoNotFoundInCurrentProject(string typeFamilyName, string typeName, string typeUid,
            double width, double depth) {
            TypeFamilyName = typeFamilyName;
            TypeName = typeName;
            TypeUID = typeUid;
            Width = width;
            Depth = depth;
        }

        /// <summary>
        /// Width and Depth are ignored, so equal names and UID match even when sizes differ; a null
        /// argument gives false, and string comparison is case-sensitive.
        /// </summary>
        public bool IsEqaulTo(CommonTypeInfoBase commonTypeInfo) {
            return commonTypeInfo != null &&
                   commonTypeInfo.TypeName == TypeName &&
                   commonTypeInfo.TypeFamilyName == TypeFamilyName &&
                   commonTypeInfo.TypeUID == TypeUID;
        }
        /// <summary>
        /// Same three-field match for a serialized type.
        /// </summary>
        public bool IsEqaulTo(OpeningModel.Configurations.LayeredTypes.SerializedType commonTypeInfo) {
            return commonTypeInfo is not null &&
                   commonTypeInfo.TypeName == TypeName &&
                   commonTypeInfo.TypeFamilyName == TypeFamilyName &&
                   commonTypeInfo.TypeUID == TypeUID;
        }
    }
}

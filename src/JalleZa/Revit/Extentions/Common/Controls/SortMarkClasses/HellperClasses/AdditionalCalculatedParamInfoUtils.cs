/*
 * Builds ParamInfo entries for two special list choices and a calculated sort mark number, each
 * tagged with one of the fixed GUID strings below, and provides extension checks that recognize
 * those entries by uid. Captions are fetched through TranslationUtilities by key.
 */
using JalleZa.BimCore.Enums;
using JalleZa.BimCore.Models.Parameters;
using JalleZa.Revit.Extentions.Utilities;
using Autodesk.Revit.DB;

namespace JalleZa.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses
{
    /// <summary>
    /// Additional calculated parameter info utilities
    /// </summary>
    public static class AdditionalCalculatedParamInfoUtils
    {
        /// <summary>
        /// Each string serves both as the Uid of a constructed entry and as the value its matching
        /// Is check compares against.
        /// </summary>
        public static string ByConfigParamGuid = "6D0E0173-3C21-4896-B996-9FB0F8EF743B";
        public static string CreateSharedParamGuid = "9F2B2CB6-2F4E-4915-B0DB-F47B31083911";
        public static string CalculatedSortMarkParamGuid = "954C61B0-1066-4FE2-89EE-4832D32C8857";

        /// <summary>
        /// Construct by configuration param info
        /// </summary>
        public static ParamInfo ConstructByConfigurationParamInfo()
        {
            return new ParamInfo(ByConfigParamGuid, TranslationUtilities.GetText("globalCaptionParameterByConfiguration", "<Select Predefined Configuration with Parameter>"));
        }

        public static ParamInfo ConstructCreateSharedParamParamInfo()
        {
            return new ParamInfo(CreateSharedParamGuid, TranslationUtilities.GetText("globalCaptionCreateNewSharedParameterItem", "<Create New Shared Parameter>"));
        }

        public static ParamInfo ConstructSortMarkNumberParameterData()
        {
            // Unlike the two choice entries, this one also carries a source, a storage type and a
            // read-only flag.
            return new ParamInfo()
            {
                Uid = CalculatedSortMarkParamGuid,
                Name = TranslationUtilities.GetText("globalCaptionSortMarkNumber", "Sort Mark Number"),
                Source = ParameterSource.ExtensionParameter,
                ParamStorageType = StorageType.Integer,
                IsReadOnly = true,
            };
        }

        /// <summary>
        /// String equality here is ordinal and case-sensitive, so a lowercase or brace-wrapped
        /// GUID, or null, returns false.
        /// </summary>
        public static bool IsByConfigParam(this string uid) => uid == ByConfigParamGuid;
        public static bool IsCreateSharedParamGuid(this string uid) => uid == CreateSharedParamGuid;
        public static bool IsCalculatedSortMarkParamGuid(this string uid) => uid == CalculatedSortMarkParamGuid;
    }
}

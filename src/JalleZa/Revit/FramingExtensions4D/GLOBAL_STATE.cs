using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;
using JalleZa.Utilities.AppDomainUtils;

namespace JalleZa.Revit.FramingExtensions4D
{
    /// <summary>
    /// Process-wide state of the framing tools: the kind of host the running tool works on, and the
    /// tool edition (the sub-product in the AppDomain data).
    /// </summary>
    public static class GLOBAL_STATE
    {
        public static FrameHostType FRAME_HOST_TYPE { get; set; } = FrameHostType.Hosting;

        /// <summary>
        /// The translated host kind: "Wall", "Floor", "Roof" (the ...Frame values too), "Hosting" or
        /// "Trusses".
        /// </summary>
        public static string GetFrameHostString()
        {
            string host = FRAME_HOST_TYPE.ToString().Replace("Frame", "");
            return FramingLocalizationUtils.GetString("globalCaption" + host, host);
        }

        public static bool IsRoof() => FRAME_HOST_TYPE == FrameHostType.Roof || FRAME_HOST_TYPE == FrameHostType.RoofFrame;

        /// <summary>
        /// The steel framing edition (sub-product "STEEL").
        /// </summary>
        public static bool IsSteelTool() => ConfigAppDomain.GetValue("ApplicationData_SubProductG26", "") == "STEEL";

        /// <summary>
        /// The concrete edition (sub-product "CONCRETE").
        /// </summary>
        public static bool IsConcreteTool() => ConfigAppDomain.GetValue("ApplicationData_SubProductG26", "") == "CONCRETE";
    }
}

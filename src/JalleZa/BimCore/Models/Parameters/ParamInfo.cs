using Autodesk.Revit.DB;
using JalleZa.BimCore.Enums;

namespace JalleZa.BimCore.Models.Parameters
{
    /// <summary>
    /// A parameter that a tool can read or write: its id, its caption and how it is stored.
    /// </summary>
    public class ParamInfo
    {
        public ParamInfo()
        {
        }

        public ParamInfo(string uid, string name)
        {
            Uid = uid;
            Name = name;
        }

        public string Uid { get; set; }

        public string Name { get; set; }

        public ParameterSource Source { get; set; }

        public StorageType ParamStorageType { get; set; }

        public bool IsReadOnly { get; set; }
    }
}

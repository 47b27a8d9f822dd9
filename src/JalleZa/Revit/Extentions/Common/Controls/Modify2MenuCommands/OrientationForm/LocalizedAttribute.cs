using System;

namespace JalleZa.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm
{
    /// <summary>
    /// Gives an enum value its caption: a translation key and the label used where the key has no
    /// translation. Nothing here reads the captions back.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class LocalizedAttribute : Attribute
    {
        public LocalizedAttribute(string mlCode, string defaultLabel)
        {
        }
    }
}

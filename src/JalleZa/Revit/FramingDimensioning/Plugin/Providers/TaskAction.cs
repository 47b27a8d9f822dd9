using System;
using Autodesk.Revit.UI;
using JalleZa.Wpf.Controls.CustomControls.ToolTips;

namespace JalleZa.Revit.FramingDimensioning.Plugin.Providers
{
    /// <summary>
    /// One entry of a movable menu: the handler it runs, its label, its group, its tooltip and its
    /// icon (a pack URI and the icon size, "16" or "32").
    /// </summary>
    public class TaskAction
    {
        public TaskAction(Action<UIApplication> action, string label, string group, CustomTooltip tooltip, string iconPath, string iconSize)
        {
            Action = action;
            Label = label;
            Group = group;
            Tooltip = tooltip;
            IconPath = iconPath;
            IconSize = iconSize;
        }

        public Action<UIApplication> Action { get; }

        public string Label { get; }

        public string Group { get; }

        public CustomTooltip Tooltip { get; }

        public string IconPath { get; }

        public string IconSize { get; }
    }
}

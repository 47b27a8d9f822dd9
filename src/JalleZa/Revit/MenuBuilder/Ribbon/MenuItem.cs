using System;
using System.Collections.Generic;

namespace JalleZa.Revit.MenuBuilder.Ribbon
{
    /// <summary>What a ribbon item is.</summary>
    public enum MenuItemKind
    {
        Button,
        Pulldown,
        Stack,
        Separator,
    }

    /// <summary>
    /// An item of a ribbon panel: a button that runs a command, a pulldown of buttons, a stack of two
    /// or three items, or a separator. Its key names its caption, its tooltip (key + "Tooltip") and
    /// its image.
    /// </summary>
    public class MenuItem
    {
        public MenuItem(MenuItemKind kind, string key, Type command, params MenuItem[] items)
        {
            Kind = kind;
            Key = key;
            Command = command;
            Items = items;
        }

        public MenuItemKind Kind { get; }

        public string Key { get; }

        /// <summary>The IExternalCommand class of a button.</summary>
        public Type Command { get; }

        /// <summary>The items of a pulldown or a stack.</summary>
        public IList<MenuItem> Items { get; }
    }
}

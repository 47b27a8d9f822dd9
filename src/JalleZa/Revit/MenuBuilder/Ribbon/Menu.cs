/*
 * Makes the item descriptions for a ribbon panel; nothing reaches the ribbon until they are added
 * to a MenuBuilder and its BuildMenu runs.
 */
using System;

namespace JalleZa.Revit.MenuBuilder.Ribbon
{
    /// <summary>
    /// Makes the items of a menu builder's panel.
    /// </summary>
    public class Menu
    {
        public Menu(MenuBuilder menuBuilder)
        {
        }

        public MenuItem CreateButton(string key, Type command) => new MenuItem(MenuItemKind.Button, key, command);

        public MenuItem CreatePulldown(string key, params MenuItem[] buttons) => new MenuItem(MenuItemKind.Pulldown, key, null, buttons);

        /// <summary>
        /// A stack needs two or three items, since BuildMenu stacks either two or exactly three.
        /// </summary>
        public MenuItem CreateStack(params MenuItem[] items) => new MenuItem(MenuItemKind.Stack, null, null, items);

        public MenuItem CreateSeparator() => new MenuItem(MenuItemKind.Separator, null, null);
    }
}

// Plain stand-in for the host's ribbon API (Autodesk Revit): an add-in's start-up creates tabs,
// panels and buttons, and the stand-in records them so that the host can print them. Separators
// are kept in a panel's items (the stand-in's own RibbonSeparator), so the printed ribbon shows
// the groups. Button images are not part of the stand-in.
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.UI
{
    public partial class UIControlledApplication
    {
        private readonly Dictionary<string, List<RibbonPanel>> _tabs = new Dictionary<string, List<RibbonPanel>>();

        /// <summary>The host makes one for each add-in it starts.</summary>
        public UIControlledApplication(UIApplication application) { }

        public ControlledApplication ControlledApplication { get; } = new ControlledApplication();

        /// <summary>The tabs in the order they were created.</summary>
        public IEnumerable<string> TabNames => _tabs.Keys;

        public void CreateRibbonTab(string tabName)
        {
            if (_tabs.ContainsKey(tabName))
            {
                throw new Exceptions.ArgumentException("Tab " + tabName + " already exists.");
            }

            _tabs[tabName] = new List<RibbonPanel>();
        }

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (!_tabs.TryGetValue(tabName, out List<RibbonPanel> panels))
            {
                throw new Exceptions.ArgumentException("Tab " + tabName + " does not exist.");
            }

            // There is no check for a panel name already used on the tab. Revit throws
            // ArgumentException in that case, while this stub adds a second panel with the same
            // name.
            RibbonPanel panel = new RibbonPanel(panelName);
            panels.Add(panel);
            return panel;
        }

        public List<RibbonPanel> GetRibbonPanels(string tabName) => _tabs.TryGetValue(tabName, out List<RibbonPanel> panels) ? panels.ToList() : new List<RibbonPanel>();
    }

    public partial class RibbonPanel
    {
        private readonly List<RibbonItem> _items = new List<RibbonItem>();

        internal RibbonPanel(string name) { Name = name; }

        public string Name { get; }

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            RibbonItem item = itemData.CreateItem();
            _items.Add(item);
            return item;
        }

        public void AddSeparator() => _items.Add(new RibbonSeparator());

        public IList<RibbonItem> AddStackedItems(RibbonItemData item1, RibbonItemData item2) => AddStacked(item1, item2);

        public IList<RibbonItem> AddStackedItems(RibbonItemData item1, RibbonItemData item2, RibbonItemData item3) => AddStacked(item1, item2, item3);

        public IList<RibbonItem> GetItems() => _items.ToList();

        private IList<RibbonItem> AddStacked(params RibbonItemData[] data)
        {
            List<RibbonItem> items = data.Select(d => d.CreateItem()).ToList();
            items.ForEach(i => i.IsStacked = true);
            _items.AddRange(items);
            return items;
        }
    }

    public enum ContextualHelpType
    {
        Url = 2,
    }

    public partial class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath) { }
    }

    public abstract partial class RibbonItemData
    {
        protected RibbonItemData(string name) { Name = name; }

        public string Name { get; }

        public string Text { get; set; }

        public string ToolTip { get; set; }

        /// <summary>
        /// This stub drops the help. In Revit the help is attached to the item and shown when the
        /// user presses F1 over it.
        /// </summary>
        public void SetContextualHelp(ContextualHelp contextualHelp) { }

        internal abstract RibbonItem CreateItem();

        protected T Fill<T>(T item) where T : RibbonItem
        {
            item.ItemText = Text ?? Name;
            item.ToolTip = ToolTip;
            return item;
        }
    }

    public abstract partial class ButtonData : RibbonItemData
    {
        protected ButtonData(string name, string text) : base(name) { Text = text; }
    }

    public partial class PushButtonData : ButtonData
    {
        /// <summary>
        /// This stub ignores the assembly name. Revit uses it as the path of the assembly that
        /// holds the command class.
        /// </summary>
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text) { ClassName = className; }

        public string ClassName { get; set; }

        internal override RibbonItem CreateItem() => Fill(new PushButton { ClassName = ClassName });
    }

    public partial class PulldownButtonData : ButtonData
    {
        public PulldownButtonData(string name, string text) : base(name, text) { }

        internal override RibbonItem CreateItem() => Fill(new PulldownButton());
    }

    public abstract partial class RibbonItem
    {
        public string ItemText { get; set; }

        public string ToolTip { get; set; }

        /// <summary>True for an item of a stack of two or three.</summary>
        public bool IsStacked { get; internal set; }
    }

    /// <summary>The stand-in's record of a separator between a panel's items.</summary>
    public partial class RibbonSeparator : RibbonItem
    {
    }

    public partial class PushButton : RibbonItem
    {
        public string ClassName { get; internal set; }
    }

    public partial class PulldownButton : RibbonItem
    {
        private readonly List<PushButton> _items = new List<PushButton>();

        public PushButton AddPushButton(PushButtonData buttonData)
        {
            PushButton button = (PushButton)buttonData.CreateItem();
            _items.Add(button);
            return button;
        }

        public IList<PushButton> GetItems() => _items.ToList();
    }
}

namespace Autodesk.Revit.Exceptions
{
    public partial class ArgumentException : ApplicationException
    {
        public ArgumentException(string message) : base(message) { }
    }
}

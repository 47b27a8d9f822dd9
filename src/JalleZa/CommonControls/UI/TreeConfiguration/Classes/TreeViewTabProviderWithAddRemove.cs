/*
 * Gives a configuration tab two button commands and an illustration property for the view to bind
 * to. The constructor builds one TabCommand per button, and each holds this tab, its weak action
 * and its optional "can" function. A click hands the tab itself to the action, so one handler can
 * serve many tabs.
 */
using System;
using System.Windows.Input;
using JalleZa.Wpf.Extensions.EventsHandlers.WeakAction;

namespace JalleZa.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// A tab with an illustration and add and remove buttons. The buttons' commands call the given
    /// actions with this tab; without an action, or when its "can" function says no, the button is
    /// disabled.
    /// </summary>
    public class TreeViewTabProviderWithAddRemove : TreeViewTabProviderBase
    {
        private string _tabInnerImage;

        /// <summary>
        /// Without actions both commands still exist, so bindings find them, but CanExecute gives
        /// false.
        /// </summary>
        public TreeViewTabProviderWithAddRemove()
            : this(null, null, null, null)
        {
        }

        public TreeViewTabProviderWithAddRemove(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction)
            : this(addTabAction, removeTabAction, null, null)
        {
        }

        public TreeViewTabProviderWithAddRemove(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
            WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab)
        {
            AddTabCommand = new TabCommand(this, addTabAction, canAddTab);
            RemoveTabCommand = new TabCommand(this, removeTabAction, canRemoveTab);
        }

        public string TabInnerImage
        {
            get => _tabInnerImage;
            // Setting the same path again raises no PropertyChanged.
            set => SetProperty(ref _tabInnerImage, value);
        }

        public bool TabOutterImageVisible { get; set; }

        public ICommand AddTabCommand { get; }

        public ICommand RemoveTabCommand { get; }

        private sealed class TabCommand : ICommand
        {
            private readonly TreeViewTabProviderWithAddRemove _tab;
            private readonly WeakAction<TreeViewTabProviderWithAddRemove> _action;
            private readonly WeakFunc<bool> _canExecute;

            public TabCommand(TreeViewTabProviderWithAddRemove tab, WeakAction<TreeViewTabProviderWithAddRemove> action, WeakFunc<bool> canExecute)
            {
                _tab = tab;
                _action = action;
                _canExecute = canExecute;
            }

            /// <summary>
            /// Handlers are dropped and never called, so a changed "can" answer does not reach a
            /// bound button through this event.
            /// </summary>
            public event EventHandler CanExecuteChanged
            {
                add { }
                remove { }
            }

            /// <summary>
            /// With an action and no "can" function this gives true; with no action it gives false
            /// whatever the function says.
            /// </summary>
            public bool CanExecute(object parameter) => _action != null && (_canExecute == null || _canExecute.Execute());

            /// <summary>
            /// The command parameter is ignored; the action gets the owning tab.
            /// </summary>
            public void Execute(object parameter) => _action?.Execute(_tab);
        }
    }
}

/*
 * Represents one node of a bindable menu tree: a top-level or grouping node built from a name, or
 * an item built from a MenuItemInfo that carries a command. CanExecuteCommand holds the enabled
 * state, updated whenever an item's command raises CanExecuteChanged and on demand by
 * RefreshIsEnabled, which recurses through the children of grouping nodes. Every public
 * constructor chains to the private one, so ChildrenMenuItems starts as an empty collection.
 */
using Prism.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Pegasus.Client.Modules.ApplicationDashboard.Menu
{
    public class MenuItemViewModel : BindableBase
    {
        private bool _canExecuteCommand = false;

        private MenuItemViewModel()
        {
            ChildrenMenuItems = new ObservableCollection<MenuItemViewModel>();
        }

        public MenuItemViewModel(string menuItemCollectionName):this()
        {
            DisplayName = menuItemCollectionName;
            Visible = true; //toplevel always visible.
        }

        public MenuItemViewModel(MenuItemInfo info) : this()
        {
            DisplayName = info.DisplayName;
            DisplayNameFunc = info.DisplayNameFunc;
            Command = info.Command;
            CommandParam = info.CommandParameter;
            Order = info.Order;
            Visible = true; //is it child or subchild always visible.

            if (Command != null)
            {
                // SetProperty raises PropertyChanged only when the queried value differs from the
                // stored one.
                Command.CanExecuteChanged += (a, b) => { CanExecuteCommand = Command.CanExecute(CommandParam); };
            }
        }

        /// <summary>
        /// Calls to refresh the IsEnabled value
        /// </summary>
        public void RefreshIsEnabled()
        {
            if (Command != null)
            {
                CanExecuteCommand = Command.CanExecute(CommandParam);
            }
            else if (ChildrenMenuItems?.Count > 0)
            {
                // A grouping node with children is enabled whatever its children report; a node
                // with neither command nor children keeps its current value, false unless set.
                CanExecuteCommand = true;
                foreach(var menuItem in ChildrenMenuItems)
                {
                    menuItem.RefreshIsEnabled();
                }                
            }
        }

        private string DisplayName { get; }
        private Func<string> DisplayNameFunc { get; }

        public string Label => DisplayNameFunc != null ? DisplayNameFunc() : DisplayName;
        public bool CanExecuteCommand
        {
            get => _canExecuteCommand;
            set => SetProperty(ref _canExecuteCommand, value);
        }
        public ObservableCollection<MenuItemViewModel> ChildrenMenuItems { get; set; }
        public ICommand Command { get; private set; }
        public object CommandParam { get; private set; }
        public bool Visible { get; }

        /// <summary>
        /// Only the MenuItemInfo constructor subscribes to CanExecuteChanged, so call
        /// RefreshIsEnabled after this to bring CanExecuteCommand up to date.
        /// </summary>
        public void RegisterCommand(ICommand command, object commandParameter = null)
        {
            Command = command;
            CommandParam = commandParameter;
        }

        public int Order { get; }
    }
}

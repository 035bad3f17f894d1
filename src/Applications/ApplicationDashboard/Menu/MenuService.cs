using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Pegasus.Client.Modules.ApplicationDashboard.Menu
{
    public enum MainMenuEnum
    {
        File = 0,
        Navigate = 1,
        Configuration = 2,
        Help = 3
    }

    /// <summary>The main menu: MainMenuEnum's items at the top, each registered item under its ParentPath.</summary>
    public class MenuService : IMenuService
    {
        /// <summary>
        /// Holds only items registered with a shortcut other than Key.None, kept in registration
        /// order.
        /// </summary>
        private readonly List<MenuItemInfo> _ctrlShortCuts = new List<MenuItemInfo>();

        /// <summary>
        /// Starts with one empty group per MainMenuEnum name, in declaration order. A ParentPath
        /// first segment must match one of these names exactly to land under it.
        /// </summary>
        public ObservableCollection<MenuItemViewModel> MenuItems { get; } = new ObservableCollection<MenuItemViewModel>(
            Enum.GetNames(typeof(MainMenuEnum)).Select(name => new MenuItemViewModel(name)));

        /// <summary>Puts the item under the one that ParentPath names ("Top/Sub"), creating a missing level, placed by Order.</summary>
        public void RegisterMenuItem(MenuItemInfo menuItemInfo)
        {
            // Splits on '/' without trimming, so "File/" yields an empty last segment, which
            // becomes a group labelled "". ParentPath must not be null.
            var path = menuItemInfo.ParentPath.Split('/');
            // A first segment that matches no group adds a new top-level group after the existing
            // ones.
            var topLevelItem = FindOrAdd(MenuItems, path[0]);
            var parent = path.Skip(1).Aggregate(topLevelItem, (item, label) => FindOrAdd(item.ChildrenMenuItems, label));
            // Counts the leading children with Order <= the new Order and stops at the first
            // larger one. For example, orders 0,2,5 with a new 2 give index 2, so equal orders
            // keep registration order. Groups added by FindOrAdd have Order 0 and are appended at
            // the end.
            var index = parent.ChildrenMenuItems.TakeWhile(item => item.Order <= menuItemInfo.Order).Count();
            parent.ChildrenMenuItems.Insert(index, new MenuItemViewModel(menuItemInfo));
            // Refreshes the whole branch from its top, so the new leaf picks up its command's
            // current CanExecute.
            topLevelItem.RefreshIsEnabled();
            if (menuItemInfo.AppShortCut != Key.None)
                _ctrlShortCuts.Add(menuItemInfo);
        }

        /// <summary>Runs the command of the item whose Ctrl shortcut is that key; false when there is none to run.</summary>
        public bool RunCtrlShortCut(Key key)
        {
            // The first registered item with that key wins; later items with the same key are
            // never reached.
            var info = _ctrlShortCuts.Find(shortCut => shortCut.AppShortCut == key);
            // Every item registered with a shortcut must carry a non-null Command.
            if (info == null || !info.Command.CanExecute(info.CommandParameter))
                return false;
            info.Command.Execute(info.CommandParameter);
            return true;
        }

        private static MenuItemViewModel FindOrAdd(ObservableCollection<MenuItemViewModel> items, string label)
        {
            // Compares against the current Label, and the first match wins.
            var item = items.FirstOrDefault(i => i.Label == label);
            if (item == null)
                items.Add(item = new MenuItemViewModel(label));
            return item;
        }
    }
}

/*
 * Tests MenuService: its four top-level menus, placement of registered items under their
 * slash-separated parent path sorted by Order, enabling a menu once it holds an item, following a
 * command's CanExecuteChanged, and running an item's command with its parameter through a Ctrl
 * shortcut.
 */
using System.Linq;
using System.Windows.Input;
using Pegasus.Client.Modules.ApplicationDashboard.Menu;
using Prism.Commands;
using Xunit;

namespace Pegasus.Client.Tests
{
    public class MenuServiceTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test starts from the four empty top-level
        /// menus.
        /// </summary>
        private readonly MenuService _menu = new MenuService();

        [Fact]
        public void ItemsLandUnderTheirParentPathInOrderAndEnableTheirMenu()
        {
            Assert.Equal(new[] { "File", "Navigate", "Configuration", "Help" }, _menu.MenuItems.Select(item => item.Label));
            var file = _menu.MenuItems[0];
            // A menu with no items reports that it cannot execute.
            Assert.False(file.CanExecuteCommand);

            var command = new DelegateCommand(() => { });
            // Registered in reverse Order: the intermediate Export menu is created once, and its
            // items end up sorted by Order, not by registration.
            _menu.RegisterMenuItem(new MenuItemInfo("File/Export", "Second", command) { Order = 2 });
            _menu.RegisterMenuItem(new MenuItemInfo("File/Export", "First", command) { Order = 1 });

            var export = Assert.Single(file.ChildrenMenuItems);
            Assert.Equal("Export", export.Label);
            Assert.Equal(new[] { "First", "Second" }, export.ChildrenMenuItems.Select(item => item.Label));
            Assert.True(file.CanExecuteCommand && export.CanExecuteCommand && export.ChildrenMenuItems[1].CanExecuteCommand);
        }

        [Fact]
        public void ItemFollowsItsCommandWhenCanExecuteChanges()
        {
            var canExecute = true;
            var command = new DelegateCommand(() => { }, () => canExecute);
            _menu.RegisterMenuItem(new MenuItemInfo("Help", "Manual", command));
            // Index 3 is the Help menu; its first child is the item just registered.
            var item = _menu.MenuItems[3].ChildrenMenuItems[0];
            Assert.True(item.CanExecuteCommand);

            canExecute = false;
            command.RaiseCanExecuteChanged();
            Assert.False(item.CanExecuteCommand);
        }

        [Fact]
        public void CtrlShortCutRunsItsItemsCommandWithItsParameter()
        {
            string opened = null;
            _menu.RegisterMenuItem(new MenuItemInfo("Navigate", "Dashboard", new DelegateCommand<string>(view => opened = view), "DashboardView")
                .AddCtrlShortCut(Key.D));
            // An unbound key returns false and runs nothing; D runs the command with the item's
            // parameter.
            Assert.False(_menu.RunCtrlShortCut(Key.E));
            Assert.True(_menu.RunCtrlShortCut(Key.D));
            Assert.Equal("DashboardView", opened);
        }
    }
}

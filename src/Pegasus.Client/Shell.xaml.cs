/*
 * Main window: binds the menu service and routes Ctrl shortcuts to it.
 */
using System.Windows.Input;
using Pegasus.Client.Modules.ApplicationDashboard.Menu;

namespace Pegasus.Client
{
    public partial class Shell
    {
        public Shell(MenuService menuService)
        {
            InitializeComponent();
            DataContext = menuService;
            // Only Ctrl held alone counts, with no Shift or Alt; keys that match no shortcut pass
            // on.
            PreviewKeyDown += (sender, e) => e.Handled = Keyboard.Modifiers == ModifierKeys.Control && menuService.RunCtrlShortCut(e.Key);
        }
    }
}

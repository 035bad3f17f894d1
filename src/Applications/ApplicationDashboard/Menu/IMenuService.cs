/*
 * Lets code add an entry to the application menu by description.
 */
namespace Pegasus.Client.Modules.ApplicationDashboard.Menu
{
    public interface IMenuService
    {
        void RegisterMenuItem(MenuItemInfo menuItemInfo);
    }
}

/*
 * Starts the client. It reads app settings into GlobalSettings, registers services, clients, the
 * notification dialog and the menu service in a container, and lets the dashboard module register
 * its types. It then adds a Ctrl+D menu entry back to the dashboard, shows the shell, starts the
 * measure engine client and initializes the dashboard module. One EventAggregator instance is
 * shared by every client, so their answers reach subscribers that resolve it.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Pegasus.Client.Core.CommonUI.Dialogs;
using Pegasus.Client.Core.Infrastructure;
using Pegasus.Client.Core.Infrastructure.Services;
using Pegasus.Client.Core.Messaging;
using Pegasus.Client.Modules.ApplicationDashboard;
using Pegasus.Client.Modules.ApplicationDashboard.Menu;
using Pegasus.Client.Stubs;
using Prism.Commands;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using Prism.Services.Dialogs;

namespace Pegasus.Client
{
    public partial class App
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            var settings = ConfigurationManager.AppSettings;
            // These are set first: DashboardName reads Theme, and SecurityService holds the rights
            // from the UserRights setting.
            GlobalSettings.Theme = settings["Theme"];
            GlobalSettings.SecurityService = new SecurityService(settings["UserRights"]);

            var container = new ContainerExtension();
            var eventAggregator = new EventAggregator();
            container.RegisterInstance<IEventAggregator>(eventAggregator);
            container.RegisterSingleton<IRegionManager, RegionManager>();
            container.RegisterSingleton<IDialogService, DialogService>();
            container.RegisterSingleton<IDispatcherService, DispatcherService>();
            container.RegisterInstance<IDataEngineClient>(new DataEngineClient(eventAggregator,
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, settings["SystemSettingsFile"])));
            container.RegisterInstance<IInstrumentConfigClient>(new InstrumentConfigClient(eventAggregator, settings["InstrumentSerialNumber"]));
            container.RegisterDialog<NotificationDialog, NotificationDialogViewModel>();
            var menuService = new MenuService();
            container.RegisterInstance<IMenuService>(menuService);

            var dashboardModule = new DashboardModule();
            dashboardModule.RegisterTypes(container);
            // The way back to the dashboard from an application: Navigate/Dashboard, Ctrl+D.
            var regionManager = container.Resolve<IRegionManager>();
            // The lambda reads DashboardName on each run, so a Dark theme navigates to
            // DashboardView and any other theme to PegasusDashboardView.
            menuService.RegisterMenuItem(new MenuItemInfo(nameof(MainMenuEnum.Navigate), "Dashboard", new DelegateCommand(
                () => regionManager.RequestNavigate(RegionNames.ContentRegion, GlobalSettings.DashboardName))).AddCtrlShortCut(Key.D));
            // The shell gets the same menu service instance once the Dashboard item is already in
            // it; MainWindow is also the owner AboutViewModel gives its window.
            MainWindow = new Shell(menuService);
            MainWindow.Show();
            new MeasureEngineClient(eventAggregator).Start();
            dashboardModule.OnInitialized(container);
        }
    }
}

/*
 * Backs the dashboard screen: it exposes commands that navigate the main content region to named
 * views, shows an instrument health icon, and tells the rest of the application when the dashboard
 * becomes active or inactive. On construction it subscribes to health-state and system-setting
 * events, asks the data engine for system settings, and then blocks for up to three seconds until
 * the setting reply arrives, so GlobalSettings.AutoExportFolder is normally set before
 * construction finishes. The health icon is computed once from ConnectionState.Current and then
 * updated whenever a health-state event is published. Diagnostics and settings commands are
 * enabled only when the security service grants the matching right.
 */
using System;
using System.Threading;
using Pegasus.Client.Core.CommonUI.About;
using Pegasus.Client.Modules.AppBase;
using Pegasus.Client.Modules.Diagnostics;
using Pegasus.Client.Modules.Help;
using Pegasus.Client.Modules.Settings;
using Pegasus.Client.Modules.TroubleShoot;
using Pegasus.Client.Modules.UvVis;
using Pegasus.Client.Core.Infrastructure;
using Pegasus.Client.Core.Infrastructure.Events;
using Pegasus.Client.Core.Infrastructure.Services;
using Pegasus.Client.Core.Messaging;
using Pegasus.Client.Core.Resources;
using Pegasus.Client.Modules.CustomMethod;
using Pegasus.Client.Modules.HistoricalData;
using Pegasus.Client.Modules.NucleicAcid;
using Pegasus.Common.Contracts.BaseDefinitions;
using Pegasus.Common.Contracts.DataEngine;
using Pegasus.Common.Contracts.MeasureEngine;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using Pegasus.Client.Modules.ChemometricMethod;

namespace Pegasus.Client.Modules.ApplicationDashboard
{
    public class PegasusDashboardViewModel : BindableBase, INavigationAware
    {
        #region field members

        /// <summary>
        /// Null until UpdateSystemStateIcon first runs; the property getter maps null or empty to
        /// the disconnected icon.
        /// </summary>
        private string _instrumentStatusImageSource;
        private readonly string _instrumentConnectedIcon;
        private readonly string _instrumentDisconnectedIcon;
        /// <summary>
        /// Key searched for in the returned system settings to find the auto-export folder path;
        /// the match is an exact, case-sensitive string comparison.
        /// </summary>
        private readonly string AutoExportFolderPathTag = "AutoExportFolderPath";
        protected readonly IDialogService DialogService;
        private readonly IDispatcherService _dispatcherService;
        protected readonly IRegionManager RegionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IInstrumentConfigClient _instrumentConfigClient;
        private IDataEngineClient _dataEngineClient;
        /// <summary>
        /// Starts unsignalled; HandleSystemSettingQueryReturnEvent signals it after a successful
        /// settings reply, which releases the constructor's wait.
        /// </summary>
        private readonly ManualResetEvent manualResetEvent = new ManualResetEvent(false);

        #endregion

        #region Public Properties

        public string InstrumentStatusImageSource
        {
            // Example: before any state update the backing field is null, so a bound image shows
            // the disconnected icon rather than nothing.
            get { return String.IsNullOrEmpty(_instrumentStatusImageSource) ? _instrumentDisconnectedIcon : _instrumentStatusImageSource; }
            set { SetProperty(ref _instrumentStatusImageSource, value); }
        }

        public DelegateCommand UvVisClickCommand { get; }
        public DelegateCommand ChemometricClickCommand { get; }
        public DelegateCommand CustomMethodClickCommand { get; }
        public DelegateCommand ShowHistoryCommand { get; }
        public DelegateCommand PerformanceCommand { get; }
        public DelegateCommand IntensityCommand { get; }
        public DelegateCommand PedestalImageCommand { get; }
        public DelegateCommand SettingsCommand { get; }
        public DelegateCommand HelpCommand { get; }
        public DelegateCommand TroubleShootCommand { get; }

        /// <summary>
        /// Read on every access, so a change of user rights takes effect the next time a command's
        /// CanExecute is queried.
        /// </summary>
        public bool AllowDiagnostics { get { return GlobalSettings.SecurityService.IsAccessAllowed("PerformDiagnostics"); } }
        public bool AllowSettings { get { return GlobalSettings.SecurityService.IsAccessAllowed("EditSettings"); } }

        #endregion

        #region .ctor
        public PegasusDashboardViewModel(IRegionManager regionManager, IEventAggregator eventAggregator,
                                         IDialogService dialogService,
                                         IDispatcherService dispatcherService,
                                         IInstrumentConfigClient instrumentConfigClient,
                                         IDataEngineClient dataEngineClient)
        {
            _instrumentConnectedIcon = ApplicationResources.GetImageUriByKey("ConnectedSource");
            _instrumentDisconnectedIcon = ApplicationResources.GetImageUriByKey("DisconnectedSource");

            this.RegionManager = regionManager;
            this.DialogService = dialogService;
            this._dispatcherService = dispatcherService;
            this._eventAggregator = eventAggregator;
            this._instrumentConfigClient = instrumentConfigClient;
            this._dataEngineClient = dataEngineClient;
            manualResetEvent.Reset();
            // Instrument State Subscription
            _eventAggregator.GetEvent<PubSubEvent<ISystemHealthyStateChanged>>().Subscribe(OnHandleSystemStateUpdated);
            // The reply subscription is made before QuerySettingData sends the request, so a reply
            // published at once is not missed.
            _eventAggregator.GetEvent<PubSubEvent<ISystemSettingQueryReturnEvent>>().Subscribe(HandleSystemSettingQueryReturnEvent);
            QuerySettingData();

            UvVisClickCommand = new DelegateCommand(ShowUvVisView);
            ChemometricClickCommand = new DelegateCommand(ShowChemometricView);
            CustomMethodClickCommand = new DelegateCommand(ShowCustomMethodView);
            ShowHistoryCommand = new DelegateCommand(ShowExperimentList);

            // The three diagnostics commands share one access check; with the PerformDiagnostics
            // right denied, all of them are disabled.
            PerformanceCommand = new DelegateCommand(ShowPerformanceView, () => AllowDiagnostics);
            IntensityCommand = new DelegateCommand(ShowIntensityView, () => AllowDiagnostics);
            PedestalImageCommand = new DelegateCommand(ShowPedestalImageView, () => AllowDiagnostics);
            SettingsCommand = new DelegateCommand(ShowSettingsView, () => AllowSettings);
            HelpCommand = new DelegateCommand(ShowHelpView);
            TroubleShootCommand = new DelegateCommand(ShowTroubleShootView);
            OpenAboutCommand = new DelegateCommand(OpenAbout);

            // Sets the icon from the current connection snapshot so it is correct before the first
            // health event arrives.
            UpdateSystemStateIcon(ConnectionState.Current);
            ErrorManager.LoadErrorMapping();
            // Blocks the constructing thread for at most 3000 ms; if the query fails or no reply
            // comes, the wait times out, construction continues and AutoExportFolder keeps
            // whatever value it had.
            manualResetEvent.WaitOne(3000);
        }  // Prism: RegionManager are resolved using dependency injection.

        #endregion

        private void QuerySettingData()
        {
            _dataEngineClient.QuerySystemSetting();
        }

        private void HandleSystemSettingQueryReturnEvent(ISystemSettingQueryReturnEvent queryEvent)
        {
            // A failed reply leaves AutoExportFolder unchanged and does not signal, so the
            // constructor then waits the full three seconds.
            if (queryEvent.IsSucceeded)
            {
                // Find returns the first setting whose key is AutoExportFolderPath, or null when
                // no setting has that key, in which case the user's Personal (Documents) folder is
                // used.
                SystemSettingData systemSettingData = queryEvent.SettingDataList.Find(
                    x => x.Key.Equals(AutoExportFolderPathTag));
                if (systemSettingData != null)
                    GlobalSettings.AutoExportFolder = systemSettingData.Value;
                else
                    GlobalSettings.AutoExportFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                // Signalled only on success and after AutoExportFolder is assigned, so a released
                // constructor sees the new value.
                manualResetEvent.Set();
            }
        }

        private void UpdateSystemStateIcon(ConnectionState currentState)
        {
            // Healthy requires all three checks; for example, a connected instrument with a
            // disconnected measure server still shows the disconnected icon.
            var isHealthy = currentState.IsInstrumentConnected &&
                currentState.IsMeasureServerConnected && TroubleShootHelper.AllServicesStatusIsHealthy();

            InstrumentStatusImageSource = isHealthy ? _instrumentConnectedIcon : _instrumentDisconnectedIcon;
        }

        private void OnHandleSystemStateUpdated(ISystemHealthyStateChanged stateChanged)
        {
            // The event's own health flag is combined with the service check, so an event
            // reporting healthy still yields the disconnected icon while any service is unhealthy.
            var isHealthy = stateChanged.IsHealthy && TroubleShootHelper.AllServicesStatusIsHealthy();
            InstrumentStatusImageSource = isHealthy ? _instrumentConnectedIcon : _instrumentDisconnectedIcon;
        }

        #region Dashboard Click events.

        private void ShowPerformanceView()
        {
            // The literal view name must match the name the view is registered under in
            // DashboardModule; the callback does nothing with the navigation result.
            RegionManager.RequestNavigate(RegionNames.ContentRegion, "PerformanceVerificationHome", result =>
            {
            });
        }

        private void ShowIntensityView()
        {
            RegionManager.RequestNavigate(RegionNames.ContentRegion, "IntensityCheckView", result =>
            {
            });
        }

        private void ShowPedestalImageView()
        {
            RegionManager.RequestNavigate(RegionNames.ContentRegion, "PedestalImageCheckView", result =>
            {
            });
        }

        private void ShowSettingsView()
        {
            RegionManager.RequestNavigate(RegionNames.ContentRegion, "SettingsHome", result =>
            {
            });
        }

        private void ShowHelpView()
        {
            RegionManager.RequestNavigate(RegionNames.ContentRegion, "HelpHome", result =>
            {
            });
        }

        private void ShowTroubleShootView()
        {
            RegionManager.RequestNavigate(RegionNames.ContentRegion, "TroubleShootHome", result =>
            {
            });
        }

        private void ShowExperimentList()
        {
            RegionManager.RequestNavigate(RegionNames.ContentRegion, "ExperimentListView", result =>
            {
            });
        }

        #endregion

        #region Measure Click events.

        private void ShowUvVisView()
        {
            RegionManager.RequestNavigate(RegionNames.ContentRegion, "UvVisMeasureView", nr =>
            {
            });
        }

        private void ShowChemometricView()
        {
            // Chemometric and custom methods open on their setup views rather than their run
            // views.
            RegionManager.RequestNavigate(RegionNames.ContentRegion, "ChemometricSetupView", nr =>
            {
            });
        }

        private void ShowCustomMethodView()
        {
            RegionManager.RequestNavigate(RegionNames.ContentRegion, "CustomSetup", nr =>
            {
            });
        }

        #endregion

        #region Navigation Events

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Announces that the dashboard is now the active application view; OnNavigatedFrom
            // publishes Transient when another view replaces it.
            _eventAggregator.GetEvent<ApplicationChangeEvent>().Publish(ApplicationViewName.Dashboard);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse an existing instance of this view model when the
            // region navigates back to the dashboard, so the constructor's query and wait are not
            // repeated for that instance.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _eventAggregator.GetEvent<ApplicationChangeEvent>().Publish(ApplicationViewName.Transient);
        }

        #endregion

        public DelegateCommand OpenAboutCommand { get; }

        private void OpenAbout()
        {
            // A new AboutViewModel is built on each click, and executing its ViewAboutCommand is
            // what opens the about view.
            var aboutViewModel = new AboutViewModel(_eventAggregator, _instrumentConfigClient, RegionManager);
            aboutViewModel.ViewAboutCommand.Execute();
        }
    }
}

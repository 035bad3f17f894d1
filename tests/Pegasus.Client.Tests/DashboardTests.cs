using System;
using System.Collections.Generic;
using System.IO;
using Pegasus.Client.Core.Infrastructure;
using Pegasus.Client.Core.Infrastructure.Events;
using Pegasus.Client.Core.Infrastructure.Services;
using Pegasus.Client.Core.Messaging;
using Pegasus.Client.Core.Resources;
using Pegasus.Client.Modules.ApplicationDashboard;
using Pegasus.Client.Modules.TroubleShoot;
using Pegasus.Client.Stubs;
using Pegasus.Common.Contracts.MeasureEngine;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using Xunit;

namespace Pegasus.Client.Tests
{
    // The real event aggregator and stand-ins; a recording region manager, as the real one shows WPF views.
    public class DashboardTests : IRegionManager
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so every test gets its own
        /// aggregator and navigation record; only static state carries over.
        /// </summary>
        private readonly EventAggregator _events = new EventAggregator();
        private readonly List<string> _navigations = new List<string>();
        /// <summary>
        /// The two values InstrumentStatusImageSource can take, compared as plain strings.
        /// </summary>
        private static readonly string Connected = ApplicationResources.GetImageUriByKey("ConnectedSource");
        private static readonly string Disconnected = ApplicationResources.GetImageUriByKey("DisconnectedSource");

        void IRegionManager.RequestNavigate(string regionName, string source, Action<NavigationResult> callback, NavigationParameters parameters)
        {
            _navigations.Add(regionName + "/" + source);
        }

        private PegasusDashboardViewModel CreateDashboard(string settingsFile = "absent.txt")
        {
            return new PegasusDashboardViewModel(this, _events, null, new DispatcherService(),
                new InstrumentConfigClient(_events, "SN-1"), new DataEngineClient(_events, settingsFile));
        }

        [Fact]
        public void EachCommandOpensItsViewInTheContentRegion()
        {
            // Both rights are granted so the diagnostics and settings commands can execute too;
            // the expected views follow the command order one for one, each prefixed with the
            // content region name.
            GlobalSettings.SecurityService = new SecurityService("PerformDiagnostics,EditSettings");
            var d = CreateDashboard();
            foreach (var command in new[] { d.UvVisClickCommand, d.ChemometricClickCommand, d.CustomMethodClickCommand, d.ShowHistoryCommand,
                d.PerformanceCommand, d.IntensityCommand, d.PedestalImageCommand, d.SettingsCommand, d.HelpCommand, d.TroubleShootCommand })
            {
                Assert.True(command.CanExecute());
                command.Execute();
            }
            Assert.Equal(Array.ConvertAll(new[] { "UvVisMeasureView", "ChemometricSetupView", "CustomSetup", "ExperimentListView",
                "PerformanceVerificationHome", "IntensityCheckView", "PedestalImageCheckView", "SettingsHome", "HelpHome", "TroubleShootHome" },
                view => "ContentRegion/" + view), _navigations);
        }

        [Fact]
        public void DiagnosticsNeedPerformDiagnosticsAndSettingsNeedEditSettings()
        {
            // The dashboard is built before the rights change, yet its results follow each new
            // SecurityService, so the commands consult GlobalSettings.SecurityService each time
            // CanExecute runs.
            var d = CreateDashboard();
            GlobalSettings.SecurityService = new SecurityService("EditSettings");
            Assert.False(d.PerformanceCommand.CanExecute() || d.IntensityCommand.CanExecute() || d.PedestalImageCommand.CanExecute());
            Assert.True(d.SettingsCommand.CanExecute());

            GlobalSettings.SecurityService = new SecurityService("PerformDiagnostics");
            Assert.True(d.PerformanceCommand.CanExecute() && d.IntensityCommand.CanExecute() && d.PedestalImageCommand.CanExecute());
            Assert.False(d.SettingsCommand.CanExecute());
        }

        [Fact]
        public void AutoExportFolderIsTheStoredSettingElseMyDocuments()
        {
            var settingsFile = Path.GetTempFileName();
            File.WriteAllText(settingsFile, "Language=en\nAutoExportFolderPath = /data/exports\n");
            // Reset first, so a folder left by an earlier test cannot make the assertion pass.
            GlobalSettings.AutoExportFolder = null;
            CreateDashboard(settingsFile);
            Assert.Equal("/data/exports", GlobalSettings.AutoExportFolder);

            File.Delete(settingsFile);
            GlobalSettings.AutoExportFolder = null;
            CreateDashboard(settingsFile);
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), GlobalSettings.AutoExportFolder);
        }

        [Fact]
        public void StatusIsConnectedOnlyWhenInstrumentMeasureServerAndServicesAreHealthy()
        {
            // Instrument connected but measure server not: a new dashboard shows Disconnected, so
            // both connections are required.
            ConnectionState.Current.IsInstrumentConnected = true;
            ConnectionState.Current.IsMeasureServerConnected = false;
            var d = CreateDashboard();
            Assert.Equal(Disconnected, d.InstrumentStatusImageSource);

            // Start sets both connections, reports the measure engine healthy and publishes a
            // healthy state; the existing dashboard switches, and a fresh one reads Connected at
            // construction.
            new MeasureEngineClient(_events).Start();
            Assert.Equal(Connected, d.InstrumentStatusImageSource);
            Assert.Equal(Connected, CreateDashboard().InstrumentStatusImageSource);

            var health = _events.GetEvent<PubSubEvent<ISystemHealthyStateChanged>>();
            health.Publish(new SystemHealthyStateChanged { IsHealthy = false });
            Assert.Equal(Disconnected, d.InstrumentStatusImageSource);

            // A healthy event is not enough while any service reports unhealthy: the status also
            // needs TroubleShootHelper's verdict.
            TroubleShootHelper.ReportServiceStatus("MeasureEngine", false);
            health.Publish(new SystemHealthyStateChanged { IsHealthy = true });
            Assert.Equal(Disconnected, d.InstrumentStatusImageSource);

            // Reporting healthy again and republishing turns the status back to Connected, and
            // leaves the shared service status healthy.
            TroubleShootHelper.ReportServiceStatus("MeasureEngine", true);
            health.Publish(new SystemHealthyStateChanged { IsHealthy = true });
            Assert.Equal(Connected, d.InstrumentStatusImageSource);
        }

        [Fact]
        public void ArrivingPublishesDashboardAndLeavingTransient()
        {
            var d = CreateDashboard();
            var published = new List<ApplicationViewName>();
            _events.GetEvent<ApplicationChangeEvent>().Subscribe(published.Add);
            // NavigationContext(null) gives empty parameters; arriving publishes Dashboard and
            // leaving publishes Transient, in that order.
            d.OnNavigatedTo(new NavigationContext(null));
            d.OnNavigatedFrom(new NavigationContext(null));
            Assert.Equal(new List<ApplicationViewName> { ApplicationViewName.Dashboard, ApplicationViewName.Transient }, published);
        }

        [Fact]
        public void ModuleOpensTheDashboardOfTheTheme()
        {
            // The region manager is registered before OnInitialized, because the container builds
            // its provider at the first Resolve and a later registration would not reach it.
            var container = new ContainerExtension();
            container.RegisterInstance<IRegionManager>(this);
            // DashboardName maps "Dark" to DashboardView and any other theme to
            // PegasusDashboardView, which the two recorded navigations confirm.
            GlobalSettings.Theme = "Dark";
            new DashboardModule().OnInitialized(container);
            GlobalSettings.Theme = "Light";
            new DashboardModule().OnInitialized(container);
            Assert.Equal(new[] { "ContentRegion/DashboardView", "ContentRegion/PegasusDashboardView" }, _navigations);
        }
    }
}

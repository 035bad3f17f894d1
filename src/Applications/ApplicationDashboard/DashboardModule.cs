/*
 * Registers the application's navigable views with the Prism container and, once the module is
 * initialized, navigates the main content region to the dashboard. Prism calls RegisterTypes
 * before OnInitialized, so every view named here is already known when the first navigation runs.
 * The dashboard view and view model pair is chosen from GlobalSettings.Theme, while every other
 * view is registered the same way whatever the theme.
 */
using Pegasus.Client.Core.Infrastructure;
using Pegasus.Client.Core.Messaging;
using Pegasus.Client.Modules.ApplicationDashboard.Orion;
using Pegasus.Client.Modules.CustomMethod;
using Pegasus.Client.Modules.Diagnostics;
using Pegasus.Client.Modules.HistoricalData;
using Pegasus.Client.Modules.Kinetics;
using Pegasus.Client.Modules.NucleicAcid;
using Pegasus.Client.Modules.Protein;
using Pegasus.Client.Modules.Settings;
using Pegasus.Client.Modules.TroubleShoot;
using Pegasus.Client.Modules.UvVis;
using Pegasus.Client.Modules.Help;

using Pegasus.Client.Modules.ChemometricMethod;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;

namespace Pegasus.Client.Modules.ApplicationDashboard
{
    /// <summary>
    /// Prism module whose registrations make views reachable by name through RequestNavigate; a
    /// view left out of RegisterTypes cannot be navigated to.
    /// </summary>
    public class DashboardModule : IModule
    {
        /// <summary>
        /// This method is called when system is completely initialized, you can do implementation requiring other module resolving
        /// </summary>
        /// <param name="containerProvider">The container provider</param>
        public void OnInitialized(IContainerProvider containerProvider)
        {   // Get the RegionManager
            // OnInitialized runs after every module's RegisterTypes, so the region manager and the
            // registered views can be resolved at this point.
            var regionManager = containerProvider.Resolve<IRegionManager>();

                 // Navigation succeeds only if GlobalSettings.DashboardName matches the name under
                 // which one of the two dashboard views is registered below; RegisterForNavigation
                 // without an explicit name uses the view's type name, such as
                 // PegasusDashboardView.
                 regionManager.RequestNavigate(RegionNames.ContentRegion, GlobalSettings.DashboardName);            //Dashboard navigation on shown after system initialization
        }

        /// <summary>
        /// Registers the views of the module for navigation
        /// </summary>
        /// <param name="containerRegistry">The container registry</param>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // The comparison is an exact, case-sensitive string match: only "Dark" selects
            // DashboardView, and any other value, including "dark", null or empty, falls through
            // to PegasusDashboardView.
            if (GlobalSettings.Theme == "Dark")
            {
                containerRegistry.RegisterForNavigation<DashboardView, DashboardViewModel>();
            }
            else
            {
                containerRegistry.RegisterForNavigation<PegasusDashboardView, PegasusDashboardViewModel>();
            }

            /* Register all views here!
             * All new views need to be registered and all respective events need to be wired via "regionManager.RequestNavigate(RegionNames.ContentRegion, <viewName>)"
             * string constant for viewname to be put in RegionNames */
            containerRegistry.RegisterForNavigation<CustomSetup, CustomSetupViewModel>();
            // The type names, such as CustomSetup, become the navigation keys that the dashboard
            // passes to RequestNavigate, so renaming a view class changes the string callers must
            // use.
            containerRegistry.RegisterForNavigation<CustomRunView, CustomRunViewModel>();

            // Chemometrics
            containerRegistry.RegisterForNavigation<ChemometricSetupView, ChemometricSetupViewModel>();
            // Both chemometric views are registered, but the dashboard's chemometric command
            // navigates only to ChemometricSetupView.
            containerRegistry.RegisterForNavigation<ChemometricRunView, ChemometricRunViewModel>();
            // UvVis
            containerRegistry.RegisterForNavigation<UvVisMeasureView, UvVisMeasureViewModel>();

            // Settings, diagnostics, help and troubleshooting screens; PegasusDashboardViewModel
            // opens several of these by literal type name, so they must stay registered under
            // these names.
            containerRegistry.RegisterForNavigation<SettingsHome, SettingsHomeViewModel>();
            containerRegistry.RegisterForNavigation<PerformanceVerificationHome, PerformanceVerificationHomeViewModel>();
            containerRegistry.RegisterForNavigation<PerformanceVerificationRunView, PerformanceVerificationRunViewModel>();
            containerRegistry.RegisterForNavigation<IntensityCheckView, IntensityCheckViewModel>();
            containerRegistry.RegisterForNavigation<PedestalImageCheckView, PedestalImageCheckViewModel>();
            containerRegistry.RegisterForNavigation<HelpHome, HelpHomeViewModel>();
            containerRegistry.RegisterForNavigation<TroubleShootHome, TroubleShootViewModel>();
            // Nucleic Acid.
            containerRegistry.RegisterForNavigation<NucleicAcidMeasureView, NucleicAcidMeasureViewModel>();
            // Proteins
            containerRegistry.RegisterForNavigation<ProteinA280MeasureView, ProteinA280MeasureViewModel>();
            containerRegistry.RegisterForNavigation<ProteinA280SetupView, ProteinA280SetupViewModel>();
            containerRegistry.RegisterForNavigation<ProteinA205MeasureView, ProteinA205MeasureViewModel>();
            containerRegistry.RegisterForNavigation<ProteinA205SetupView, ProteinA205SetupViewModel>();
            containerRegistry.RegisterForNavigation<ProteinsAndLabelsMeasureView, ProteinsAndLabelsMeasureViewModel>();
            containerRegistry.RegisterForNavigation<ProteinsAndLabelsSetupView, ProteinsAndLabelsSetupViewModel>();
            containerRegistry.RegisterForNavigation<ColorimetricsMeasureView, ColorimetricsMeasureViewModel>();
            containerRegistry.RegisterForNavigation<ColorimetricsSetupView, ColorimetricsSetupViewModel>();
            containerRegistry.RegisterForNavigation<ColorimetricsLoadView, ColorimetricsLoadViewModel>();
            containerRegistry.RegisterForNavigation<ColorimetricsCompleteStandardsView, ColorimetricsCompleteStandardsViewModel>();
            
            containerRegistry.RegisterForNavigation<OligoDnaCalculatorView, OligoDnaCalculatorViewModel>();
            containerRegistry.RegisterForNavigation<OligoRnaCalculatorView, OligoRnaCalculatorViewModel>();
            containerRegistry.RegisterForNavigation<MicroArrayMeasureView, MicroArrayMeasureViewModel>();
            containerRegistry.RegisterForNavigation<MicroArraySetupView, MicroArraySetupViewModel>();
            containerRegistry.RegisterForNavigation<NucleicAcidAcclaroContaminantAnalysisView, NucleicAcidAcclaroContaminantAnalysisViewModel>();
            containerRegistry.RegisterForNavigation<ProteinAcclaroContaminantAnalysisView, ProteinAcclaroContaminantAnalysisViewModel>();

            //Kinetics
            containerRegistry.RegisterForNavigation<KineticsSetupView, KineticsSetupViewModel>();
            containerRegistry.RegisterForNavigation<KineticsRunView, KineticsRunViewModel>();

            // ExperimentListView is the target of the dashboard's history command and is
            // registered apart from the measurement groups above.
            containerRegistry.RegisterForNavigation<ExperimentListView, ExperimentListViewModel>();

        }
    }
}

// The views of the other applications, whose screens are not part of this repository: placeholders that show their names.
using Pegasus.Client.Modules.AppBase;

namespace Pegasus.Client.Modules.CustomMethod
{
    /// <summary>
    /// Custom method screens: setup and run. Each view here derives from PlaceholderView and adds
    /// no members, so everything it shows comes from that base class.
    /// </summary>
    public class CustomSetup : PlaceholderView { }
    /// <summary>
    /// Each view model here is an empty class with no properties or commands, so nothing in a view
    /// can bind to it.
    /// </summary>
    public class CustomSetupViewModel { }
    public class CustomRunView : PlaceholderView { }
    public class CustomRunViewModel { }
}

namespace Pegasus.Client.Modules.ChemometricMethod
{
    /// <summary>
    /// Chemometric method screens, setup and run, built as empty placeholders like those above.
    /// </summary>
    public class ChemometricSetupView : PlaceholderView { }
    public class ChemometricSetupViewModel { }
    public class ChemometricRunView : PlaceholderView { }
    public class ChemometricRunViewModel { }
}

namespace Pegasus.Client.Modules.UvVis
{
    /// <summary>
    /// A single UV-Vis measure screen with its view model.
    /// </summary>
    public class UvVisMeasureView : PlaceholderView { }
    public class UvVisMeasureViewModel { }
}

namespace Pegasus.Client.Modules.Settings
{
    /// <summary>
    /// The settings home screen.
    /// </summary>
    public class SettingsHome : PlaceholderView { }
    public class SettingsHomeViewModel { }
}

namespace Pegasus.Client.Modules.Diagnostics
{
    /// <summary>
    /// Diagnostics screens: the performance verification home and run views, and two check views,
    /// each paired with an empty view model.
    /// </summary>
    public class PerformanceVerificationHome : PlaceholderView { }
    public class PerformanceVerificationHomeViewModel { }
    public class PerformanceVerificationRunView : PlaceholderView { }
    public class PerformanceVerificationRunViewModel { }
    public class IntensityCheckView : PlaceholderView { }
    public class IntensityCheckViewModel { }
    public class PedestalImageCheckView : PlaceholderView { }
    public class PedestalImageCheckViewModel { }
}

namespace Pegasus.Client.Modules.Help
{
    /// <summary>
    /// The help home screen.
    /// </summary>
    public class HelpHome : PlaceholderView { }
    public class HelpHomeViewModel { }
}

namespace Pegasus.Client.Modules.NucleicAcid
{
    /// <summary>
    /// Nucleic acid screens: measure, the two oligo calculators, microarray measure and setup, and
    /// contaminant analysis.
    /// </summary>
    public class NucleicAcidMeasureView : PlaceholderView { }
    public class NucleicAcidMeasureViewModel { }
    public class OligoDnaCalculatorView : PlaceholderView { }
    public class OligoDnaCalculatorViewModel { }
    public class OligoRnaCalculatorView : PlaceholderView { }
    public class OligoRnaCalculatorViewModel { }
    public class MicroArrayMeasureView : PlaceholderView { }
    public class MicroArrayMeasureViewModel { }
    public class MicroArraySetupView : PlaceholderView { }
    public class MicroArraySetupViewModel { }
    public class NucleicAcidAcclaroContaminantAnalysisView : PlaceholderView { }
    public class NucleicAcidAcclaroContaminantAnalysisViewModel { }
}

namespace Pegasus.Client.Modules.Protein
{
    /// <summary>
    /// Protein screens: A280, A205 and proteins-and-labels, each as a measure and setup pair, then
    /// four colorimetric views and contaminant analysis.
    /// </summary>
    public class ProteinA280MeasureView : PlaceholderView { }
    public class ProteinA280MeasureViewModel { }
    public class ProteinA280SetupView : PlaceholderView { }
    public class ProteinA280SetupViewModel { }
    public class ProteinA205MeasureView : PlaceholderView { }
    public class ProteinA205MeasureViewModel { }
    public class ProteinA205SetupView : PlaceholderView { }
    public class ProteinA205SetupViewModel { }
    public class ProteinsAndLabelsMeasureView : PlaceholderView { }
    public class ProteinsAndLabelsMeasureViewModel { }
    public class ProteinsAndLabelsSetupView : PlaceholderView { }
    public class ProteinsAndLabelsSetupViewModel { }
    public class ColorimetricsMeasureView : PlaceholderView { }
    public class ColorimetricsMeasureViewModel { }
    public class ColorimetricsSetupView : PlaceholderView { }
    public class ColorimetricsSetupViewModel { }
    public class ColorimetricsLoadView : PlaceholderView { }
    public class ColorimetricsLoadViewModel { }
    public class ColorimetricsCompleteStandardsView : PlaceholderView { }
    public class ColorimetricsCompleteStandardsViewModel { }
    public class ProteinAcclaroContaminantAnalysisView : PlaceholderView { }
    public class ProteinAcclaroContaminantAnalysisViewModel { }
}

namespace Pegasus.Client.Modules.Kinetics
{
    /// <summary>
    /// Kinetics screens, setup and run.
    /// </summary>
    public class KineticsSetupView : PlaceholderView { }
    public class KineticsSetupViewModel { }
    public class KineticsRunView : PlaceholderView { }
    public class KineticsRunViewModel { }
}

namespace Pegasus.Client.Modules.HistoricalData
{
    /// <summary>
    /// The experiment list screen of historical data.
    /// </summary>
    public class ExperimentListView : PlaceholderView { }
    public class ExperimentListViewModel { }
}

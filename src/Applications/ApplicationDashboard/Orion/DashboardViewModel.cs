/*
 * Builds the dashboard's catalogue of measurement applications, grouped under categories with
 * localized names and icons taken from application resources, and exposes a command that opens the
 * chosen one. The command receives a sub-application's type name; NavigateToApp maps it to a view
 * name and asks the region manager to navigate the content region there, passing the type name
 * along as a parameter. Names with no mapped view produce a coming-soon notification instead of
 * navigation. The catalogue is built once in the constructor, so every icon resource must already
 * be loadable when the view model is created.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using Prism.Services.Dialogs;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Pegasus.Client.Core.CommonUI.Dialogs;
using Pegasus.Client.Core.Infrastructure;
using Pegasus.Client.Core.Infrastructure.Services;
using Pegasus.Client.Core.Messaging;
using Pegasus.Client.Core.ViewObjects;
using Pegasus.Client.Modules.AppBase;
using Pegasus.Client.Modules.CustomMethod;
using Pegasus.Client.Modules.Kinetics;
using Pegasus.Client.Modules.NucleicAcid;
using Pegasus.Client.Modules.Protein;
using Pegasus.Client.Modules.UvVis;
using System.Windows;
using System.Windows.Media.Imaging;
using Pegasus.Client.Core.Resources.Localization;

namespace Pegasus.Client.Modules.ApplicationDashboard.Orion
{
    /// <summary>
    /// Navigation and dialogs go through the RegionManager and DialogService members of
    /// PegasusDashboardViewModel, which receives the services this constructor is given.
    /// </summary>
    public class DashboardViewModel : PegasusDashboardViewModel
    {
        private ObservableCollection<ApplicationObject> _applications;

        /// <summary>
        /// The setter goes through SetProperty so bindings see a replaced collection; within this
        /// class it is assigned once, in the constructor.
        /// </summary>
        public ObservableCollection<ApplicationObject> Applications
        {
            get { return _applications; }
            set { SetProperty(ref _applications, value); }
        }

        /// <summary>
        /// Takes a sub-application's TypeName; it is created without a can-execute predicate, so
        /// the command itself never reports disabled, whatever an entry's IsEnabled says.
        /// </summary>
        public DelegateCommand<string> NavigateToAppCommand { get; }

        /// <summary>
        /// The services are only forwarded to the base class; nothing here keeps its own reference
        /// to them.
        /// </summary>
        public DashboardViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IDialogService dialogService,
                                IDispatcherService dispatcherService,
                                IInstrumentConfigClient instrumentConfigClient,
                                IDataEngineClient dataEngineClient)
            : base(regionManager, eventAggregator, dialogService, dispatcherService, instrumentConfigClient, dataEngineClient)
        {

            NavigateToAppCommand = new DelegateCommand<string>(NavigateToApp);

            // Each SubApplicationObject's TypeName is the key NavigateToApp switches on; an entry
            // whose TypeName is missing or has no case there leads to the coming-soon
            // notification.
            Applications = new ObservableCollection<ApplicationObject>
            {
                new ApplicationObject()
                {
                    // Every nucleic acid type except Microarray opens NucleicAcidMeasureView, the
                    // entries differing only in the ApplicationTypeName passed with the
                    // navigation; Microarray opens MicroArrayMeasureView.
                    Name = Strings.AppNucleicAcid,
                    SubApplications = new List<SubApplicationObject>
                    {
                        new SubApplicationObject()
                        {
                            // These entries set no IsEnabled and keep whatever
                            // SubApplicationObject defaults to; GetImageSource runs for each
                            // entry, so a bad resource key here throws while the view model is
                            // being constructed.
                            Name = Strings.AppdsDNA,
                            AppIcon = GetImageSource("NucleicdsDNAImageSource"),
                            Description = "",
                            TypeName = "dsDNA"
                        },
                        new SubApplicationObject()
                        {
                            Name = Strings.AppssDNA,
                            AppIcon = GetImageSource("NucleicssDNAImageSource"),
                            Description = "",
                            TypeName = "ssDNA"
                        },
                        new SubApplicationObject()
                        {
                            Name = Strings.AppRNA,
                            AppIcon = GetImageSource("NucleicRNAImageSource"),
                            Description = "",
                            TypeName = "RNA"
                        },
                        new SubApplicationObject()
                        {
                            Name = Strings.AppMicroArray,
                            AppIcon = GetImageSource("NucleicMicroarrayImageSource"),
                            Description = "",
                            TypeName = "Microarray"
                        },
                        new SubApplicationObject()
                        {
                            Name = Strings.AppCustomDNA,
                            AppIcon = GetImageSource("NucleicCustomFactorImageSource"),
                            Description = "",
                            TypeName = "CustomNucleic"
                        },
                        new SubApplicationObject()
                        {
                            Name = Strings.AppOligoDNA,
                            AppIcon = GetImageSource("NucleicOligoDNAImageSource"),
                            Description = "",
                            TypeName = "oDNA"
                        },
                        new SubApplicationObject()
                        {
                            Name = Strings.AppOligoRNA,
                            AppIcon = GetImageSource("NucleicOligoRNAImageSource"),
                            Description = "",
                            TypeName = "oRNA"
                        }
                    }
                },
                new ApplicationObject()
                {
                    Name = Strings.AppProteins,
                    SubApplications = new List<SubApplicationObject>
                    {
                        new SubApplicationObject()
                        {
                            // A280, labels and A205 each have their own view and BCA opens
                            // ColorimetricsMeasureView. The entry with TypeName "Empty" is a
                            // blank, disabled placeholder using a fresh BitmapImage rather than a
                            // resource. The Bradford, Lowry and Pierce 660 entries set no
                            // TypeName, so selecting one passes null, which the switch sends to
                            // its default branch and the coming-soon notification.
                            Name = Strings.AppProteinA280,
                            AppIcon = GetImageSource("ProteinA280ImageSource"),
                            Description = "",
                            IsEnabled = true,
                            TypeName = "Abs"
                        },
                        new SubApplicationObject()
                        {
                            Name = Strings.AppProteinsLabels,
                            AppIcon = GetImageSource("ProteinsLabelsImageSource"),
                            Description = "",
                            IsEnabled = true,
                            TypeName = "Bsa"
                        },
                        new SubApplicationObject()
                        {
                            Name = Strings.AppProteinA205,
                            AppIcon = GetImageSource("ProteinA205ImageSource"),
                            Description = "",
                            IsEnabled = true,
                            TypeName = "ProteinA205MethodScopes"
                        },
                        new SubApplicationObject()
                        {
                            Name = "",
                            AppIcon = new BitmapImage(),
                            Description = "",
                            IsEnabled = false,
                            TypeName = "Empty"
                        },
                        new SubApplicationObject()
                        {
                            Name = Strings.AppProteinBCA,
                            AppIcon = GetImageSource("ProteinBCAImageSource"),
                            Description = "",
                            IsEnabled = true,
                            TypeName = "ProteinBCA"
                        },
                        new SubApplicationObject()
                        {
                            Name = Strings.AppProteinBradford,
                            AppIcon = GetImageSource("ProteinBradfordImageSource"),
                            Description = "",
                            IsEnabled = false
                        },
                        new SubApplicationObject()
                        {
                            Name = Strings.AppProteinLowry,
                            AppIcon = GetImageSource("ProteinLowryImageSource"),
                            Description = "",
                            IsEnabled = false
                        },
                        new SubApplicationObject()
                        {
                            Name = Strings.AppProteinPierce660,
                            AppIcon = GetImageSource("ProteinPierce660ImageSource"),
                            Description = "",
                            IsEnabled = false
                        },
                    }
                },
                new ApplicationObject()
                {
                    Name = Strings.AppCellCulture,
                    SubApplications = new List<SubApplicationObject>
                    {
                        new SubApplicationObject()
                        {
                            // The single cell culture entry has no TypeName and is disabled, so it
                            // would only reach the coming-soon notification.
                            Name = Strings.AppCellCulture,
                            AppIcon = GetImageSource("customOd600ImageSource"),
                            Description = "",
                            IsEnabled = false
                        }
                    }
                },
                new ApplicationObject()
                {
                    Name = Strings.AppCustom,
                    SubApplications = new List<SubApplicationObject>
                    {
                        new SubApplicationObject()
                        {
                            // Customs opens CustomSetup and UVVis opens UvVisMeasureView; neither
                            // sets IsEnabled.
                            Name = Strings.AppCustomMethods,
                            AppIcon = GetImageSource("CustomIconImageSource"),
                            Description = "",
                            TypeName = "Customs"
                        },
                        new SubApplicationObject()
                        {
                            Name = Strings.AppUVVis,
                            AppIcon = GetImageSource("UVVisIconImageSource"),
                            Description = "",
                            TypeName = "UVVis"
                        }
                    }
                },
                new ApplicationObject()
                {
                    Name = Strings.AppCustomKinetics,
                    SubApplications = new List<SubApplicationObject>
                    {
                        new SubApplicationObject()
                        {
                            // Kinetics has a TypeName but no case in NavigateToApp, so it also
                            // ends at the coming-soon notification; it is marked disabled.
                            Name = Strings.AppCustomKinetics,
                            AppIcon = GetImageSource("CustomKineticsImageSource"),
                            Description = "",
                            IsEnabled = false,
                            TypeName = "Kinetics"
                        }
                    }
                }
            };
        }

        /// <summary>
        /// FindResource searches the application's resources and throws when the key is not found,
        /// and the cast throws if the resource is not a BitmapImage, so every key used in the
        /// catalogue must name a BitmapImage resource; Application.Current must also exist when
        /// this runs.
        /// </summary>
        private BitmapImage GetImageSource(string key)
        {
            return (BitmapImage)Application.Current.FindResource(key);
        }

        /// <summary>
        /// Several type names can share one view, and the original name is forwarded unchanged as
        /// ApplicationTypeName, the only thing that differs between them here. Example: "oRNA" sets
        /// view to NucleicAcidMeasureView and navigates with ApplicationTypeName = "oRNA"; "Empty"
        /// matches no case, leaves view empty and shows the notification.
        /// </summary>
        private void NavigateToApp(string applicationTypeName)
        {
            // An empty string means no mapping; it stays empty for unknown names and for null.
            var view = string.Empty;
            // nameof yields the simple class name, so each target view must be registered for
            // navigation under exactly that name, and renaming a view class changes the string
            // sent to the region manager.
            switch (applicationTypeName)
            {
                case "UVVis":
                    view = nameof(UvVisMeasureView);
                    break;
                case "Customs":
                    view = nameof(CustomSetup);
                    break;
                case "dsDNA":
                case "ssDNA":
                case "RNA":
                case "CustomNucleic":
                case "oDNA":
                case "oRNA":
                    view = nameof(NucleicAcidMeasureView);
                    break;
                case "Abs":
                    view = nameof(ProteinA280MeasureView);
                    break;
                case "ProteinA205MethodScopes":
                    view = nameof(ProteinA205MeasureView);
                    break;
                case "Bsa":
                    view = nameof(ProteinsAndLabelsMeasureView);
                    break;
                // The colorimetric assays share one view and are told apart only by the forwarded
                // type name.
                case "ProteinBCA":
                case "ProteinBradford":
                case "ProteinLowry":
                case "ProteinPierce660nm":
                    view = nameof(ColorimetricsMeasureView);
                    break;
                // Both spellings route to MicroArrayMeasureView, and either is forwarded as given.
                case "Microarray":
                case "MicroArray":
                    view = nameof(MicroArrayMeasureView);
                    break;
                default:
                    break;
            }
            // Navigation happens only when a case chose a view.
            if (!string.IsNullOrEmpty(view))
            {
                // The completion callback does nothing with the navigation result; the target view
                // can read ApplicationTypeName from the navigation context's parameters.
                this.RegionManager.RequestNavigate(RegionNames.ContentRegion, view, (nr) =>
                {
                }, new NavigationParameters() { { "ApplicationTypeName", applicationTypeName } });
            }
            else
            {
                // Every unmapped name, including null, "Empty" and "Kinetics", ends here with a
                // notification and no navigation.
                this.DialogService.ShowNotification(Strings.ComingSoon, Strings.ComingSoonMessage, null);
            }
        }
    }
}

/*
 * Backs the About window. The version comes from the entry assembly, and the serial number arrives
 * later from the instrument configuration client. ViewAboutCommand subscribes to the query answer,
 * sends the query, and then opens the window modally with this object as its data context, so an
 * answer that comes in while the window is open still updates the bound text.
 */
using System.Reflection;
using System.Windows;
using Pegasus.Client.Core.Messaging;
using Pegasus.Common.Contracts.InstrumentConfig;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace Pegasus.Client.Core.CommonUI.About
{
    /// <summary>The About window: the software version, and the instrument's serial number asked from the instrument configuration service.</summary>
    public class AboutViewModel : BindableBase
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IInstrumentConfigClient _instrumentConfigClient;
        private string _serialNumber;

        public AboutViewModel(IEventAggregator eventAggregator, IInstrumentConfigClient instrumentConfigClient, IRegionManager regionManager)
        {
            _eventAggregator = eventAggregator;
            _instrumentConfigClient = instrumentConfigClient;
            ViewAboutCommand = new DelegateCommand(ViewAbout);
        }

        public DelegateCommand ViewAboutCommand { get; }

        /// <summary>
        /// GetEntryAssembly can return null, as when called from unmanaged code, so the assembly of
        /// this class is used instead.
        /// </summary>
        public string SoftwareVersion => (Assembly.GetEntryAssembly() ?? GetType().Assembly).GetName().Version.ToString();

        public string SerialNumber
        {
            get { return _serialNumber; }
            set { SetProperty(ref _serialNumber, value); }
        }

        private void ViewAbout()
        {
            // The subscription is made before the query is sent, so an answer published at once is
            // not missed; on a failed answer SerialNumber keeps its previous value.
            _eventAggregator.GetEvent<PubSubEvent<IInstrumentConfigQueryReturnEvent>>().Subscribe(answer =>
            {
                if (answer.IsSucceeded)
                    SerialNumber = answer.SerialNumber;
            });
            _instrumentConfigClient.QueryInstrumentConfig();
            new AboutView { DataContext = this, Owner = Application.Current.MainWindow }.ShowDialog();
        }
    }
}

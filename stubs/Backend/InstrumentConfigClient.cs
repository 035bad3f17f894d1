// Stand-in for the client of the instrument configuration service, a back-end server outside this repository.
// It answers a query later, on another thread, through the event aggregator, with the serial number it was given.
using System.Threading.Tasks;
using Pegasus.Client.Core.Messaging;
using Pegasus.Client.Modules.TroubleShoot;
using Pegasus.Common.Contracts.InstrumentConfig;
using Prism.Events;

namespace Pegasus.Client.Stubs
{
    public class InstrumentConfigClient : IInstrumentConfigClient
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly string _serialNumber;

        public InstrumentConfigClient(IEventAggregator eventAggregator, string serialNumber)
        {
            _eventAggregator = eventAggregator;
            _serialNumber = serialNumber;
            TroubleShootHelper.ReportServiceStatus("InstrumentConfig", true);
        }

        public void QueryInstrumentConfig()
        {
            Task.Run(() => _eventAggregator.GetEvent<PubSubEvent<IInstrumentConfigQueryReturnEvent>>()
                .Publish(new InstrumentConfigQueryReturnEvent { IsSucceeded = true, SerialNumber = _serialNumber }));
        }
    }
}

// Stand-in for the measure engine service and the instrument it drives, a back-end server and a device outside
// this repository. Started, it reports the instrument and the measure server connected, its status to
// TroubleShootHelper, and the system's health on the event aggregator.
using Pegasus.Client.Core.Messaging;
using Pegasus.Client.Modules.TroubleShoot;
using Pegasus.Common.Contracts.MeasureEngine;
using Prism.Events;

namespace Pegasus.Client.Stubs
{
    public class MeasureEngineClient
    {
        private readonly IEventAggregator _eventAggregator;

        public MeasureEngineClient(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void Start()
        {
            ConnectionState.Current.IsInstrumentConnected = true;
            ConnectionState.Current.IsMeasureServerConnected = true;
            TroubleShootHelper.ReportServiceStatus("MeasureEngine", true);
            _eventAggregator.GetEvent<PubSubEvent<ISystemHealthyStateChanged>>().Publish(new SystemHealthyStateChanged { IsHealthy = true });
        }
    }
}

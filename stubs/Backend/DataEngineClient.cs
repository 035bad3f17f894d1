// Stand-in for the client of the data engine service, a back-end server outside this repository.
// It keeps the system settings in a plain settings file (key=value lines; no file, no setting stored)
// and answers a query later, on another thread, through the event aggregator.
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Pegasus.Client.Core.Messaging;
using Pegasus.Client.Modules.TroubleShoot;
using Pegasus.Common.Contracts.BaseDefinitions;
using Pegasus.Common.Contracts.DataEngine;
using Prism.Events;

namespace Pegasus.Client.Stubs
{
    public class DataEngineClient : IDataEngineClient
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly string _settingsFile;

        public DataEngineClient(IEventAggregator eventAggregator, string settingsFile)
        {
            _eventAggregator = eventAggregator;
            _settingsFile = settingsFile;
            TroubleShootHelper.ReportServiceStatus("DataEngine", true);
        }

        public void QuerySystemSetting()
        {
            Task.Run(() =>
            {
                var lines = File.Exists(_settingsFile) ? File.ReadAllLines(_settingsFile) : new string[0];
                var settings = lines.Where(line => line.Contains('=')).Select(line => line.Split(new[] { '=' }, 2));
                _eventAggregator.GetEvent<PubSubEvent<ISystemSettingQueryReturnEvent>>().Publish(new SystemSettingQueryReturnEvent
                {
                    IsSucceeded = true,
                    SettingDataList = settings.Select(pair => new SystemSettingData { Key = pair[0].Trim(), Value = pair[1].Trim() }).ToList()
                });
            });
        }
    }
}

/*
 * Data contracts shared with the back-end services: payloads published on the event aggregator as
 * query answers or state changes, plus the key/value record they carry. Each payload has a
 * read-only interface for subscribers and a settable class for the publisher to fill in.
 * AboutViewModel, for one, reads SerialNumber only when IsSucceeded is true.
 */
using System.Collections.Generic;
using Pegasus.Common.Contracts.BaseDefinitions;

namespace Pegasus.Common.Contracts.BaseDefinitions
{
    public class SystemSettingData
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}

namespace Pegasus.Common.Contracts.DataEngine
{
    public interface ISystemSettingQueryReturnEvent
    {
        bool IsSucceeded { get; }
        List<SystemSettingData> SettingDataList { get; }
    }

    public class SystemSettingQueryReturnEvent : ISystemSettingQueryReturnEvent
    {
        public bool IsSucceeded { get; set; }
        public List<SystemSettingData> SettingDataList { get; set; }
    }
}

namespace Pegasus.Common.Contracts.MeasureEngine
{
    /// <summary>
    /// This payload is sent on a state change rather than as a query answer, so it has no
    /// IsSucceeded flag.
    /// </summary>
    public interface ISystemHealthyStateChanged
    {
        bool IsHealthy { get; }
    }

    public class SystemHealthyStateChanged : ISystemHealthyStateChanged
    {
        public bool IsHealthy { get; set; }
    }
}

namespace Pegasus.Common.Contracts.InstrumentConfig
{
    public interface IInstrumentConfigQueryReturnEvent
    {
        bool IsSucceeded { get; }
        string SerialNumber { get; }
    }

    public class InstrumentConfigQueryReturnEvent : IInstrumentConfigQueryReturnEvent
    {
        public bool IsSucceeded { get; set; }
        public string SerialNumber { get; set; }
    }
}

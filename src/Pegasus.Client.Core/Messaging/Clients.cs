namespace Pegasus.Client.Core.Messaging
{
    /// <summary>The client of the data engine service.</summary>
    public interface IDataEngineClient
    {
        /// <summary>Asks for the system settings: the answer comes later, as an ISystemSettingQueryReturnEvent on the event aggregator.</summary>
        void QuerySystemSetting();
    }

    /// <summary>The client of the instrument configuration service.</summary>
    public interface IInstrumentConfigClient
    {
        /// <summary>Asks for the instrument's configuration: the answer comes later, as an IInstrumentConfigQueryReturnEvent on the event aggregator.</summary>
        void QueryInstrumentConfig();
    }

    /// <summary>What the client knows of its connections to the instrument and the measure server.</summary>
    public class ConnectionState
    {
        public static ConnectionState Current { get; } = new ConnectionState();

        public bool IsInstrumentConnected { get; set; }
        public bool IsMeasureServerConnected { get; set; }
    }
}

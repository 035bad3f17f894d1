using System.Collections.Concurrent;
using System.Linq;
using Pegasus.Client.Modules.AppBase;

namespace Pegasus.Client.Modules.TroubleShoot
{
    /// <summary>The status of the back-end services, as their clients report it.</summary>
    public static class TroubleShootHelper
    {
        private static readonly ConcurrentDictionary<string, bool> ServiceStatus = new ConcurrentDictionary<string, bool>();

        /// <summary>Called by a service's client with the service's status whenever it learns it.</summary>
        public static void ReportServiceStatus(string serviceName, bool isHealthy)
        {
            ServiceStatus[serviceName] = isHealthy;
        }

        /// <summary>True when every back-end service reports healthy.</summary>
        public static bool AllServicesStatusIsHealthy()
        {
            return ServiceStatus.Values.All(isHealthy => isHealthy);
        }
    }

    public class TroubleShootHome : PlaceholderView { }
    public class TroubleShootViewModel { }
}

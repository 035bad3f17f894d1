using Pegasus.Client.Core.Infrastructure.Services;

namespace Pegasus.Client.Core.Infrastructure
{
    /// <summary>Settings of the running client, set at start-up.</summary>
    public static class GlobalSettings
    {
        public static string Theme { get; set; }

        /// <summary>The view name that the dashboard module registers for the theme.</summary>
        public static string DashboardName => Theme == "Dark" ? "DashboardView" : "PegasusDashboardView";

        /// <summary>The rights of the signed-in user.</summary>
        public static ISecurityService SecurityService { get; set; }

        public static string AutoExportFolder { get; set; }
    }

    public static class RegionNames
    {
        public const string ContentRegion = "ContentRegion";
    }
}

namespace Pegasus.Client.Core.Infrastructure.Services
{
    public interface IDispatcherService { }

    public class DispatcherService : IDispatcherService { }

    public interface ISecurityService
    {
        bool IsAccessAllowed(string right);
    }
}

namespace Pegasus.Client.Core.Infrastructure.Events
{
    using Prism.Events;

    public enum ApplicationViewName { Dashboard, Transient }

    /// <summary>Tells which kind of view the content region shows now.</summary>
    public class ApplicationChangeEvent : PubSubEvent<ApplicationViewName> { }
}

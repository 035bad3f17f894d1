/*
 * Code-behind of the dashboard view; the constructor only loads its XAML.
 */
namespace Pegasus.Client.Modules.ApplicationDashboard.Orion
{
    public partial class DashboardView
    {
        public DashboardView()
        {
            InitializeComponent();
        }
    }
}

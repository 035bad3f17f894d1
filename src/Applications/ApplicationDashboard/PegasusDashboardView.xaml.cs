/*
 * Code-behind of the dashboard view; the constructor loads its XAML.
 */
namespace Pegasus.Client.Modules.ApplicationDashboard
{
    public partial class PegasusDashboardView
    {
        public PegasusDashboardView()
        {
            InitializeComponent();
        }
    }
}

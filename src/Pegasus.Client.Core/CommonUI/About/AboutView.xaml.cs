/*
 * Code-behind of the About window; the constructor only loads its XAML.
 */
namespace Pegasus.Client.Core.CommonUI.About
{
    public partial class AboutView
    {
        public AboutView()
        {
            InitializeComponent();
        }
    }
}

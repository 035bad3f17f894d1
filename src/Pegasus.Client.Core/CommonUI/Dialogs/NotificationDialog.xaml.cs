/*
 * Code-behind of the notification dialog; the constructor only loads its XAML.
 */
namespace Pegasus.Client.Core.CommonUI.Dialogs
{
    public partial class NotificationDialog
    {
        public NotificationDialog()
        {
            InitializeComponent();
        }
    }
}

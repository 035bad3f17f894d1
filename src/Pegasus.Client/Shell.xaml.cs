namespace Pegasus.Client
{
    public partial class Shell
    {
        public Shell()
        {
            InitializeComponent();
        }
    }
}

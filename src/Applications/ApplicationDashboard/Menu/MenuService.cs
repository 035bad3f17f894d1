namespace Pegasus.Client.Modules.ApplicationDashboard.Menu
{
    public enum MainMenuEnum
    {
        File = 0,
        Navigate = 1,
        Configuration = 2,
        Help = 3
    }
}

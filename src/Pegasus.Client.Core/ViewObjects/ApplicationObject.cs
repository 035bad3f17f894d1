using System.Collections.Generic;
using System.Windows.Media;

namespace Pegasus.Client.Core.ViewObjects
{
    /// <summary>An application group of the dashboard and its tiles.</summary>
    public class ApplicationObject
    {
        public string Name { get; set; }
        public List<SubApplicationObject> SubApplications { get; set; }
    }

    /// <summary>A tile of the dashboard: TypeName says which application it opens.</summary>
    public class SubApplicationObject
    {
        public string Name { get; set; }
        public ImageSource AppIcon { get; set; }
        public string Description { get; set; }
        public bool IsEnabled { get; set; } = true;
        public string TypeName { get; set; }
    }
}

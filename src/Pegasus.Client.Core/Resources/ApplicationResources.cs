namespace Pegasus.Client.Core.Resources
{
    public static class ApplicationResources
    {
        /// <summary>The pack URI of the image shipped as Resources/Images/{key}.png.</summary>
        public static string GetImageUriByKey(string key)
        {
            return $"pack://application:,,,/Pegasus.Client.Core;component/Resources/Images/{key}.png";
        }
    }
}

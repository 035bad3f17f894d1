using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Pegasus.Client.Modules.AppBase
{
    public static class ErrorManager
    {
        private static Dictionary<string, string> _errorMessages;

        /// <summary>Loads the error-code → message table that ships with the program (ErrorCodes.txt: code=message), once.</summary>
        public static void LoadErrorMapping()
        {
            // Loads only once; later calls return at once. On a failed read nothing is stored, so
            // the next call tries again.
            if (_errorMessages != null)
                return;
            var errorMessages = new Dictionary<string, string>();
            using (var reader = new StreamReader(typeof(ErrorManager).Assembly.GetManifestResourceStream("ErrorCodes.txt")))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var separator = line.IndexOf('=');
                    // Skips lines without '=', lines starting with '=' (an empty code) and lines
                    // starting with '#'. A repeated code keeps its last message. For example, " A
                    // = b c " gives "A" → "b c".
                    if (separator > 0 && !line.StartsWith("#"))
                        errorMessages[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                }
            }
            _errorMessages = errorMessages;
        }
    }

    /// <summary>The view of an application whose screens are not part of this repository: it shows the view's name.</summary>
    public class PlaceholderView : UserControl
    {
        public PlaceholderView()
        {
            // Uses the runtime type, so each subclass shows its own name.
            Content = new TextBlock { Text = GetType().Name, Margin = new Thickness(24), FontSize = 18 };
        }
    }
}

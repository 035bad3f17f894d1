/*
 * Describes one menu entry to register: where it goes, its fixed or computed text, the command and
 * parameter it runs, and an optional Ctrl shortcut and sort order.
 */
using System;
using System.Windows.Input;

namespace Pegasus.Client.Modules.ApplicationDashboard.Menu
{
    public class MenuItemInfo
    {
        public MenuItemInfo(string parentPath, string displayName, ICommand command, object commandParameter = null, bool forLc = false)
        {
            ParentPath = parentPath;
            DisplayName = displayName;
            Command = command;
            CommandParameter = commandParameter;
            ForLc = forLc;
        }

        /// <summary>
        /// DisplayName stays null and ForLc false with this form.
        /// </summary>
        public MenuItemInfo(string parentPath, Func<string> displayNameFunc, ICommand command, object commandParameter = null)
        {
            ParentPath = parentPath;
            DisplayNameFunc = displayNameFunc;
            Command = command;
            CommandParameter = commandParameter;
        }

        /// <summary>
        /// Returns the same instance so the call can be chained onto construction; without it
        /// AppShortCut stays Key.None.
        /// </summary>
        public MenuItemInfo AddCtrlShortCut(Key appShortCut)
        {
            AppShortCut = appShortCut;

            return this;
        }

        public string ParentPath { get; }
        public string DisplayName { get; }
        public Func<string> DisplayNameFunc { get; }
        public ICommand Command { get; }
        public object CommandParameter { get; }
        /// <summary>
        /// The function wins when set and is invoked again on every read.
        /// </summary>
        public string Label => DisplayNameFunc != null ? DisplayNameFunc() : DisplayName;
        public Key AppShortCut { get; private set; }
        public int Order { get; set; }

        public bool ForLc { get; }
    }
}

/*
 * A one-button dialog shown through the dialog service: ShowNotification packs the title and
 * message into dialog parameters, OnDialogOpened unpacks them into bound properties, and OK raises
 * RequestClose with ButtonResult.OK.
 */
using System;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;

namespace Pegasus.Client.Core.CommonUI.Dialogs
{
    /// <summary>A title, a message and OK.</summary>
    public class NotificationDialogViewModel : BindableBase, IDialogAware
    {
        private string _message;

        public NotificationDialogViewModel()
        {
            // When nothing has subscribed to RequestClose, pressing OK does nothing.
            OkCommand = new DelegateCommand(() => RequestClose?.Invoke(ButtonResult.OK));
        }

        public event Action<ButtonResult> RequestClose;

        public string Title { get; private set; }
        public string Message
        {
            get { return _message; }
            private set { SetProperty(ref _message, value); }
        }
        public DelegateCommand OkCommand { get; }

        public void OnDialogOpened(DialogParameters parameters)
        {
            // The keys must match those written by ShowNotification; a value that is not a string
            // makes the cast throw.
            Title = (string)parameters["title"];
            Message = (string)parameters["message"];
        }
    }

    public static class DialogServiceExtensions
    {
        /// <summary>Shows the notification dialog; the callback gets its result.</summary>
        public static void ShowNotification(this IDialogService dialogService, string title, string message, Action<ButtonResult> callback)
        {
            // The dialog name is the view's class name, which is the name RegisterDialog gives the
            // dialog when it is registered without one.
            dialogService.ShowDialog(nameof(NotificationDialog), new DialogParameters { { "title", title }, { "message", message } }, callback);
        }
    }
}

// Replacement for Prism, which the package registry does not serve: the members this client calls, written from
// its callers. The container hands on to Microsoft.Extensions.DependencyInjection.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Extensions.DependencyInjection;
using Prism.Ioc;

namespace Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}

namespace Prism.Modularity
{
    public interface IModule
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
        void OnInitialized(IContainerProvider containerProvider);
    }
}

namespace Prism.Commands
{
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public DelegateCommand(Action<T> execute) : this(execute, null) { }

        /// <summary>
        /// Protected here, so a condition can only be passed through DelegateCommand; Prism's
        /// DelegateCommand&lt;T&gt; has this constructor public.
        /// </summary>
        protected DelegateCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(T parameter) => _canExecute == null || _canExecute(parameter);

        public void Execute(T parameter) => _execute(parameter);

        /// <summary>
        /// Raises the event on the caller's thread; Prism posts it to the synchronization context
        /// captured when the command was created.
        /// </summary>
        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        bool ICommand.CanExecute(object parameter) => CanExecute((T)parameter);

        void ICommand.Execute(object parameter) => Execute((T)parameter);
    }

    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action execute) : this(execute, () => true) { }

        public DelegateCommand(Action execute, Func<bool> canExecute) : base(_ => execute(), _ => canExecute()) { }

        public void Execute() => Execute(null);

        public bool CanExecute() => CanExecute(null);
    }
}

namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEvent GetEvent<TEvent>() where TEvent : new();
    }

    /// <summary>Keeps one instance of each event type.</summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, object> _events = new Dictionary<Type, object>();

        public TEvent GetEvent<TEvent>() where TEvent : new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEvent), out var pubSubEvent))
                    _events[typeof(TEvent)] = pubSubEvent = new TEvent();
                return (TEvent)pubSubEvent;
            }
        }
    }

    /// <summary>Hands each payload to every subscriber, on the publisher's thread.</summary>
    public class PubSubEvent<TPayload>
    {
        private readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

        /// <summary>
        /// Holds the action by strong reference and returns nothing, with no way to unsubscribe;
        /// Prism's Subscribe keeps a weak reference by default and returns a SubscriptionToken.
        /// </summary>
        public void Subscribe(Action<TPayload> action)
        {
            lock (_subscribers)
                _subscribers.Add(action);
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] subscribers;
            lock (_subscribers)
                subscribers = _subscribers.ToArray();
            foreach (var subscriber in subscribers)
                subscriber(payload);
        }
    }
}

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        void RegisterInstance<TInterface>(TInterface instance);
        void RegisterSingleton<TFrom, TTo>() where TTo : TFrom;
        void RegisterForNavigation<TView, TViewModel>();
        void RegisterDialog<TView, TViewModel>();
    }

    public interface IContainerProvider
    {
        T Resolve<T>();
    }

    /// <summary>Takes the registrations, then builds the service provider at the first Resolve.</summary>
    public class ContainerExtension : IContainerRegistry, IContainerProvider
    {
        private readonly ServiceCollection _services = new ServiceCollection();
        private readonly Dictionary<string, (Type View, Type ViewModel)> _views = new Dictionary<string, (Type, Type)>();
        private IServiceProvider _provider;

        public ContainerExtension()
        {
            RegisterInstance(this);
            RegisterInstance<IContainerProvider>(this);
        }

        private IServiceProvider Provider => _provider ?? (_provider = _services.BuildServiceProvider());

        public void RegisterInstance<TInterface>(TInterface instance) => _services.AddSingleton(typeof(TInterface), instance);

        public void RegisterSingleton<TFrom, TTo>() where TTo : TFrom => _services.AddSingleton(typeof(TFrom), typeof(TTo));

        /// <summary>Registers the view under its class name, with the view model it is shown with.</summary>
        public void RegisterForNavigation<TView, TViewModel>()
        {
            _views[typeof(TView).Name] = (typeof(TView), typeof(TViewModel));
            _services.AddTransient(typeof(TView)).AddTransient(typeof(TViewModel));
        }

        public void RegisterDialog<TView, TViewModel>() => RegisterForNavigation<TView, TViewModel>();

        public T Resolve<T>() => (T)Provider.GetRequiredService(typeof(T));

        /// <summary>Creates the view registered under that name with its view model as DataContext; null for an unknown name.</summary>
        public object CreateView(string name)
        {
            if (!_views.TryGetValue(name, out var types))
                return null;
            var view = (FrameworkElement)Provider.GetRequiredService(types.View);
            view.DataContext = Provider.GetRequiredService(types.ViewModel);
            return view;
        }
    }
}

namespace Prism.Regions
{
    public class NavigationParameters : Dictionary<string, object> { }

    public class NavigationContext
    {
        public NavigationContext(NavigationParameters parameters)
        {
            Parameters = parameters ?? new NavigationParameters();
        }

        public NavigationParameters Parameters { get; }
    }

    public class NavigationResult
    {
    }

    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);
        bool IsNavigationTarget(NavigationContext navigationContext);
        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public interface IRegionManager
    {
        void RequestNavigate(string regionName, string source, Action<NavigationResult> navigationCallback = null,
                             NavigationParameters navigationParameters = null);
    }

    /// <summary>Navigates in the content controls that host a region: RegionManager.RegionName="..." in XAML.</summary>
    public class RegionManager : IRegionManager
    {
        private static readonly Dictionary<string, ContentControl> Hosts = new Dictionary<string, ContentControl>();

        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached("RegionName",
            typeof(string), typeof(RegionManager), new PropertyMetadata((host, e) => Hosts[(string)e.NewValue] = (ContentControl)host));

        public static void SetRegionName(DependencyObject host, string value) => host.SetValue(RegionNameProperty, value);

        private readonly Dictionary<string, List<FrameworkElement>> _shownViews = new Dictionary<string, List<FrameworkElement>>();
        private readonly ContainerExtension _container;

        public RegionManager(ContainerExtension container)
        {
            _container = container;
        }

        public void RequestNavigate(string regionName, string source, Action<NavigationResult> navigationCallback = null,
                                    NavigationParameters navigationParameters = null)
        {
            var context = new NavigationContext(navigationParameters);
            // An unknown region throws KeyNotFoundException here, and an unknown view below still
            // gets an empty NavigationResult; Prism reports either case as a failed
            // NavigationResult through the callback.
            var host = Hosts[regionName];
            if (!_shownViews.TryGetValue(regionName, out var shown))
                _shownViews[regionName] = shown = new List<FrameworkElement>();

            var view = shown.Find(v => v.GetType().Name == source && (v.DataContext as INavigationAware)?.IsNavigationTarget(context) == true)
                       ?? (FrameworkElement)_container.CreateView(source);
            if (view == null)
            {
                navigationCallback?.Invoke(new NavigationResult());
                return;
            }
            if (!shown.Contains(view))
                shown.Add(view);

            var current = host.Content as FrameworkElement;
            if (current != view)
                (current?.DataContext as INavigationAware)?.OnNavigatedFrom(context);
            host.Content = view;
            (view.DataContext as INavigationAware)?.OnNavigatedTo(context);
            navigationCallback?.Invoke(new NavigationResult());
        }
    }
}

namespace Prism.Services.Dialogs
{
    public class DialogParameters : Dictionary<string, object> { }

    public enum ButtonResult { None, OK }

    /// <summary>The view model of a dialog view.</summary>
    public interface IDialogAware
    {
        string Title { get; }
        event Action<ButtonResult> RequestClose;
        void OnDialogOpened(DialogParameters parameters);
    }

    public interface IDialogService
    {
        void ShowDialog(string name, DialogParameters parameters, Action<ButtonResult> callback);
    }

    /// <summary>Shows the dialog view registered under that name in a modal window, and hands back its result.</summary>
    public class DialogService : IDialogService
    {
        private readonly ContainerExtension _container;

        public DialogService(ContainerExtension container)
        {
            _container = container;
        }

        /// <summary>
        /// The callback gets a bare ButtonResult; Prism hands on an IDialogResult, and its
        /// IDialogAware also has CanCloseDialog and OnDialogClosed, which this stub neither
        /// declares nor calls.
        /// </summary>
        public void ShowDialog(string name, DialogParameters parameters, Action<ButtonResult> callback)
        {
            var view = (FrameworkElement)_container.CreateView(name);
            var dialog = (IDialogAware)view.DataContext;
            var window = new Window
            {
                Content = view,
                SizeToContent = SizeToContent.WidthAndHeight,
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            var result = ButtonResult.None;
            dialog.RequestClose += r =>
            {
                result = r;
                window.Close();
            };
            dialog.OnDialogOpened(parameters);
            window.Title = dialog.Title;
            window.ShowDialog();
            callback?.Invoke(result);
        }
    }
}

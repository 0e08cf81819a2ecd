/*
 * Connects a view to its view model and wires the view model's commands to controller actions. The
 * constructor makes the view model the view's data context. Initialized, called from Run,
 * subscribes to the sign-out and shutdown events, assigns the load, close and move-window commands
 * and forwards view model property changes to RaisedViewModelPropertyChanged. Destroy removes the
 * two event subscriptions and drops the view and view model references, so the controller cannot
 * be used afterwards.
 */
using Minolor.Common.Loggers;
using Minolor.Core.Host;
using Minolor.Core.View;
using Minolor.Core.ViewModel;
using System.ComponentModel;
using Minolor.Common.Commands;
using Minolor.Common.Event;
using Minolor.Common.Events;
using System.Windows;
using System;

namespace Minolor.Core.Controller
{
    public class UIController:ControllerBase,IUIController
    {
        #region Properties

        public IView ViewCore { get; protected set; }
        
        public IView TitleView { get; protected set; }
        
        public IView NavigationView { get; protected set; }
        
        public IUIViewModel ViewModelCore { get;private set; }
        #endregion
        #region Ctors

        public UIController(IView view, IUIViewModel viewModel, IHost host) :base(host)
        {
            ViewCore = view;
            ViewModelCore = viewModel;
            // The view is used at once, so a null view throws here during construction.
            ViewCore.DataContext = ViewModelCore;
        }
        #endregion
        #region Methods

        private void MoveWindowAction(object obj)
        {
            // Only a Window parameter is dragged; any other command parameter is ignored. WPF's
            // DragMove throws if the left mouse button is not pressed.
            var window = obj as Window;
            if(window!=null)
                window.DragMove();
        }

        /// <summary>
        /// Receives the sign-out event payload; empty by default for subclasses to override.
        /// </summary>
        protected virtual void UserSignedOutHandler(bool obj)
        {
        }

        private void ViewModelCore_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Passes only the property name on, so overrides see every change of the view model by
            // name.
            RaisedViewModelPropertyChanged(e.PropertyName);
        }

        protected override void Initialized()
        {
            EventAggregatorManager.Current.GetEvent<UserSignedOutEvent>().Subscribe(UserSignedOutHandler);
            EventAggregatorManager.Current.GetEvent<ApplicationShutdownEvent>().Subscribe(ApplicationShutedDownHandler);
            // The command's parameter reaches LoadAction unchanged.
            ViewModelCore.LoadCommand=new RelayCommand(LoadAction);
            // Close destroys the controller through the host, using the runtime type.
            ViewModelCore.CloseCommand = new RelayCommand(parameter => Host.DestroyController(GetType()));
            ViewModelCore.MoveWindowCommand = new RelayCommand(MoveWindowAction);
            ViewModelCore.PropertyChanged+=ViewModelCore_PropertyChanged;
        }

        public override void Destroy()
        {
            // Base Destroy runs first, marking the controller destroyed and not initialized.
            base.Destroy();
            EventAggregatorManager.Current.GetEvent<UserSignedOutEvent>().UnSubscribe(UserSignedOutHandler);
            EventAggregatorManager.Current.GetEvent<ApplicationShutdownEvent>().UnSubscribe(ApplicationShutedDownHandler);
            ViewModelCore = null;
            // The data context is cleared while ViewCore is still reachable, before that reference
            // is dropped.
            ViewCore.DataContext = null;
            ViewCore = null;
            // Tells the runtime not to call a finalizer for this object.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Receives the application shutdown event payload; empty by default.
        /// </summary>
        protected virtual void ApplicationShutedDownHandler(bool obj)
        {
            
        }

        protected virtual void LoadAction(object obj)
        {
        }

        public virtual void Refresh()
        {
        }

        /// <summary>
        /// Called for every view model property change with the changed property's name; empty by
        /// default.
        /// </summary>
        protected virtual void RaisedViewModelPropertyChanged(string propertyName)
        {
        }
        #endregion
    }
}

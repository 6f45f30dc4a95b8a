/*
 * Base class for view models. On top of Model.NotificationChanged it adds bindable status, module,
 * busy and error properties, and a close request raised through a cached CloseCommand. It also
 * offers three window delegates that derived classes raise through protected virtual helpers.
 * Dispose only calls the virtual OnDispose, which does nothing here, so derived classes put their
 * cleanup in an override.
 */
using System;
using System.Windows.Input;
using Common.Command;
using Common.Event;

namespace Common.ViewModelBase
{
    public class BaseViewModel : Model.NotificationChanged, IDisposable
    {
        private ViewModelStatus _Status;
        private string _BelongModule;
        private bool _IsBusy;
        /// <summary>
        /// Starts from Constants.TOOLTIPSLEEP rather than null, so anything bound to BusyContent
        /// has text before a value is set.
        /// </summary>
        private string _BusyContent = Constants.TOOLTIPSLEEP;
        private RelayCommand _closeCommand;

        public event EventHandler RequestClose;
        /// <summary>
        /// These three are public delegate fields, not events, so outside code can invoke or
        /// overwrite them, and assigning with = drops any earlier subscriber.
        /// </summary>
        public EventHandler<ShowEventArgs> OpenWindowEvent;
        public EventHandler<ShowEventArgs> CloseWindowEvent;
        public EventHandler<ShowEventArgs> NotfityViewEvent;

        public ViewModelStatus Status
        {
            get { return _Status; }
            set
            {
                _Status = value;
                RaisePropertyChanged("Status");
            }
        }

        public string BelongModule
        {
            get
            {
                return _BelongModule;
            }
            set
            {
                _BelongModule = value;
                RaisePropertyChanged("BelongModule");
            }
        }

        /// <summary>
        /// 获取或者设置值
        /// </summary>
        public bool IsBusy
        {
            get { return this._IsBusy; }
            set
            {
                // Unlike the other setters here, IsBusy raises PropertyChanged only when the value
                // actually changes.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    this.RaisePropertyChanged("IsBusy");
                }
            }
        }

        public string BusyContent
        {
            get { return _BusyContent; }
            set
            {
                _BusyContent = value;
                this.RaisePropertyChanged("BusyContent");
            }
        }

        /// <summary>
        /// 显示名字。
        /// </summary>
        public string DisPlayName { get; set; }

        public ICommand CloseCommand
        {
            get
            {
                // Created once and cached, so every binding gets the same command. Executing it
                // ignores its parameter and raises RequestClose.
                if (_closeCommand == null)
                {
                    _closeCommand = new RelayCommand(
                        param => this.OnRequestClose()
                        );
                }
                return _closeCommand;
            }
        }

        private string _errorTip;
        public string ErrorTip
        {
            get
            {
                return _errorTip;
            }
            set
            {
                _errorTip = value;
                this.RaisePropertyChanged("ErrorTip");
            }
        }

        private void OnRequestClose()
        {
            // Copying the handler to a local before the null check means the delegate tested is
            // the one invoked, even if subscribers change in between.
            var handler = this.RequestClose;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Forwards to OnDispose only and keeps no disposed flag, so an override may run more than
        /// once if Dispose is called repeatedly.
        /// </summary>
        public void Dispose()
        {
            OnDispose();
        }

        public virtual void OnDispose()
        {
        }

        #endregion IDisposable Members

        #region Event

        /// <summary>
        /// Each of these helpers invokes the matching delegate field with this view model as
        /// sender, and does nothing when no handler is attached.
        /// </summary>
        protected virtual void OnNotfityOpenWindowEvent(ShowEventArgs args)
        {
            var handler = this.OpenWindowEvent;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        protected virtual void OnNotfityCloseWindowEvent(ShowEventArgs args)
        {
            var handler = this.CloseWindowEvent;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        protected virtual void OnNotfityViewEvent(ShowEventArgs args)
        {
            var handler = this.NotfityViewEvent;
            if (handler != null)
            {
                handler(this, args);
            }
        }
        #endregion Event
    }
}

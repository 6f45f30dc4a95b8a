/*
 * Base view model for the on-screen keyboards, holding the shared key-sending commands and a
 * factory. TryGetModel maps an OSKType to the instance supplied by Singleton<T>, runs its Reset so
 * per-show state is refreshed, and returns null for any other type. Keys are sent through
 * KeyClick, which subclasses may override, as a press followed by a release. The close and Enter
 * commands both finish by clearing keyboard focus.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.Win32.Input;
using MELREVIO.Shared.Utils;

namespace MELREVIO.Controls.CustomControls
{
    public abstract class OSKViewModel : ViewModelBase
    {
        internal static OSKViewModel TryGetModel(OSKType type)
        {
            switch (type)
            {
                case OSKType.CompactQwerty:
                    return Singleton<OSKQuertyCompactViewModel>.Instance.Reset();
                case OSKType.NumPad:
                    return Singleton<OSKNumPadViewModel>.Instance.Reset();
                default:
                    return null;
            }
        }

        protected internal virtual OSKViewModel Reset()
        {
            return this;
        }

        #region Command

        #region General Key CLick

        private RelayCommand<string> _keyClick;

        public ICommand CommandGeneralKey
        {
            get
            {
                return _keyClick ??
                       (_keyClick = new RelayCommand<string>(KeyClick));
            }
        }

        /// <summary>
        /// The command parameter is a VK member name; for example "RETURN" parses to VK.RETURN. A
        /// null or unknown name is swallowed, and so is any exception thrown while sending the key,
        /// so the click then does nothing.
        /// </summary>
        private void KeyClick(string keycode)
        {
            try
            {
                VK key = (VK)Enum.Parse(typeof(VK), keycode);
                KeyClick(key);
            }
            catch (Exception)
            {
            }
        }

        protected virtual void KeyClick(VK key)
        {
            InputMethods.KeyPress(key);
            InputMethods.KeyRelease(key);
        }

        #endregion

        #region Close OSK

        private RelayCommand _commandCloseOSK;

        public RelayCommand CommandCloseOSK
        {
            get
            {
                return _commandCloseOSK ??
                       (_commandCloseOSK = new RelayCommand(CloseOSKFunc));
            }
        }

        private void CloseOSKFunc()
        {
            // Closing consists only of clearing keyboard focus; this code closes no window.
            Keyboard.ClearFocus();
        }

        #endregion

        #region Enter Key

        private RelayCommand _commandEnterKey;

        public RelayCommand CommandEnterKey
        {
            get
            {
                return _commandEnterKey ??
                       (_commandEnterKey = new RelayCommand(ExecuteCommandEnterKey));
            }
        }

        private void ExecuteCommandEnterKey()
        {
            // Return is sent first. The 50 ms background wait gives it time to reach the focused
            // element before the continuation clears focus. The continuation is scheduled on the
            // caller's synchronization context, so this must run on a thread that has one, such as
            // the UI thread.
            KeyClick(VK.RETURN);
            Task.Factory.StartNew(() => Thread.Sleep(50))
                .ContinueWith(tk =>
                {
                    Keyboard.ClearFocus();
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        #endregion

        #endregion
    }
}

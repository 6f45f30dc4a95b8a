/*
 * Compact QWERTY on-screen keyboard view model that adds Caps Lock, IME and question-mark commands
 * to the shared key commands of OSKViewModel. Reset runs each time the base factory hands out this
 * instance, and it reloads the caps and IME flags from the live keyboard and input method so the
 * bound toggles match the current state. Each command property builds its RelayCommand on first
 * read and reuses it afterwards. The caps and IME-status handlers write the resulting state back
 * into the bound properties.
 */
using System;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.Win32.Input;

namespace MELREVIO.Controls.CustomControls
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal sealed class OSKQuertyCompactViewModel : OSKViewModel
    {
        protected internal override OSKViewModel Reset()
        {
            // Reads the real Caps Lock toggle instead of keeping the last stored value, so a
            // change made outside this keyboard shows up on the next show.
            IsInCapsMode = InputManager.Current.PrimaryKeyboardDevice.IsKeyToggled(System.Windows.Input.Key.Capital);
            // With no current input method the flag becomes false instead of throwing.
            IsIMEOpened = InputMethod.Current != null && InputMethod.Current.ImeState == InputMethodState.On;
            return this;
        }

        #region Command

        private ICommand _commandSwithcIME;

        public ICommand CommandSwitchIME
        {
            get
            {
                return _commandSwithcIME ??
                       (_commandSwithcIME = new RelayCommand(SwitchIME));
            }
        }

        private ICommand _commandSwithcCaps;

        public ICommand CommandSwitchCaps
        {
            get
            {
                return _commandSwithcCaps ??
                       (_commandSwithcCaps = new RelayCommand(SwitchCaps));
            }
        }

        private ICommand _commandSwithcIMEStatus;

        public ICommand CommandSwitchIMEStatus
        {
            get
            {
                return _commandSwithcIMEStatus ??
                       (_commandSwithcIMEStatus = new RelayCommand(SwitchIMEStatus));
            }
        }

        private ICommand _commandQuestionMark;

        public ICommand CommandQuestionMark
        {
            get
            {
                return _commandQuestionMark ??
                       (_commandQuestionMark = new RelayCommand(QuestionMarkClicked));
            }
        }

        #region Property

        private bool _isInCapsMode;

        /// <summary>
        /// The setter raises change notification on every assignment, even when the value has not
        /// changed.
        /// </summary>
        public bool IsInCapsMode
        {
            get { return _isInCapsMode; }
            set
            {
                _isInCapsMode = value;
                RaisePropertyChanged("IsInCapsMode");
            }
        }

        private bool _isIMEOpened;

        public bool IsIMEOpened
        {
            get { return _isIMEOpened; }
            set
            {
                _isIMEOpened = value;
                RaisePropertyChanged("IsIMEOpened");
            }
        }

        #endregion

        #region Handle Function

        /// <summary>
        /// Presses Shift and then Control, and releases them in reverse order, so both keys are
        /// down together as one Ctrl+Shift chord; IsIMEOpened is not updated here.
        /// </summary>
        private void SwitchIME()
        {
            InputMethods.KeyPress(VK.SHIFT);
            InputMethods.KeyPress(VK.CONTROL);
            InputMethods.KeyRelease(VK.CONTROL);
            InputMethods.KeyRelease(VK.SHIFT);
        }

        private void SwitchCaps()
        {
            KeyClick(VK.CAPITAL);

            // Stores the negation of the Caps Lock toggle state as read immediately after the key
            // click.
            IsInCapsMode = !InputManager.Current.PrimaryKeyboardDevice.IsKeyToggled(System.Windows.Input.Key.Capital);
        }

        private void SwitchIMEStatus()
        {
            InputMethod method = InputMethod.Current;

            if (method == null)
                return;

            // Off and DoNotCare both turn the IME on and set native conversion mode, while On
            // turns it off. Example: Off becomes On with Native, so IsIMEOpened ends up true.
            switch (method.ImeState)
            {
                case InputMethodState.Off:
                    method.ImeState = InputMethodState.On;
                    method.ImeConversionMode = ImeConversionModeValues.Native;
                    break;
                case InputMethodState.On:
                    method.ImeState = InputMethodState.Off;
                    break;
                case InputMethodState.DoNotCare:
                    method.ImeState = InputMethodState.On;
                    method.ImeConversionMode = ImeConversionModeValues.Native;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            IsIMEOpened = method.ImeState == InputMethodState.On;
        }

        private void QuestionMarkClicked()
        {
            // Holds Shift down around the OEM_2 key press, so the shifted character of that key is
            // produced.
            InputMethods.KeyPress(VK.SHIFT);
            InputMethods.KeyPress(VK.OEM_2);
            InputMethods.KeyRelease(VK.OEM_2);
            InputMethods.KeyRelease(VK.SHIFT);
        }

        #endregion

        #endregion

        #region Consturctor

        public OSKQuertyCompactViewModel()
        {
        }

        #endregion
    }
}

/*
 * Base for on-screen keyboard controls. It exposes the view model for the active layout and swaps
 * it when a different layout is requested. It also reads or writes the current input method's
 * state and conversion mode.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MELREVIO.Controls.CustomControls
{
    public abstract class OSKBase : UserControl
    {
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(OSKViewModel),
                typeof(OSKBase), new PropertyMetadata(null));

        public OSKViewModel ViewModel
        {
            get { return (OSKViewModel)GetValue(ViewModelProperty); }
            // Private setter: the view model changes only through SwitchToLayout.
            private set { SetValue(ViewModelProperty, value); }
        }

        /// <summary>
        /// Protected setter; updated together with ViewModel in SwitchToLayout.
        /// </summary>
        public OSKType CurrentLayout
        {
            get;
            protected set;
        }

        public void SwitchToLayout(OSKType oskType)
        {
            // Requests for the current layout are ignored, so TryGetModel is not called again for
            // it.
            if (oskType != CurrentLayout)
            {
                ViewModel = OSKViewModel.TryGetModel(oskType);
                CurrentLayout = oskType;
            }
        }

        protected OSKBase()
        {
            // Every keyboard starts on the compact QWERTY layout.
            SwitchToLayout(OSKType.CompactQwerty);
        }

        public InputMethodState CurrentInputMethodState
        {
            get
            {
                // With no current input method the getter reports DoNotCare and the setter does
                // nothing.
                if (InputMethod.Current != null)
                {
                    return InputMethod.Current.ImeState;
                }
                return InputMethodState.DoNotCare;
            }
            set
            {
                if (InputMethod.Current != null)
                {
                    InputMethod.Current.ImeState = value;
                }
            }
        }

        public ImeConversionModeValues CurrentImeConversionMode
        {
            get
            {
                if (InputMethod.Current != null)
                {
                    return InputMethod.Current.ImeConversionMode;
                }
                return ImeConversionModeValues.DoNotCare;
            }
            set
            {
                if (InputMethod.Current != null)
                {
                    InputMethod.Current.ImeConversionMode = value;
                }
            }
        }
    }
}

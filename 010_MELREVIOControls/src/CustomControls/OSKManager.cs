/*
 * Shows one shared on-screen keyboard in a popup below whichever control marked with AttachOSK
 * gains keyboard focus, and hides it when that control loses focus. On focus the popup is placed
 * under the control relative to its window, the layout and preferred IME settings are applied, and
 * the popup opens. Showing requires either the control's ForcePopup flag or the app-wide switch
 * set by SetOSKManagerState. The popup can be dragged, and its top edge is kept from rising past a
 * computed limit.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using MELREVIO.Controls.WPFHelper;

namespace MELREVIO.Controls.CustomControls
{
    public static class OSKManager
    {
        /// <summary>
        /// Single keyboard and popup, created once in the static constructor and shared by every
        /// attached control.
        /// </summary>
        private static readonly OSKBase _oskControl;
        private static readonly Popup _oskHost;
        /// <summary>
        /// Control the popup currently serves; focus loss from any other control is ignored.
        /// </summary>
        private static Control _preControl;
        /// <summary>
        /// App-wide permission, false until SetOSKManagerState is called.
        /// </summary>
        private static bool _appAllowOsk;

        #region Attached Properties
        /// <summary>
        /// The callback fires when an element's value changes, so assigning any layout other than
        /// the default None hooks that element's focus events.
        /// </summary>
        public static readonly DependencyProperty AttachOSKProperty =
         DependencyProperty.RegisterAttached("AttachOSK", typeof(OSKType),
             typeof(OSKManager), new PropertyMetadata(OSKType.None, OnAttached));

        public static readonly DependencyProperty ForcePopupProperty =
            DependencyProperty.RegisterAttached("ForcePopup", typeof(bool),
                typeof(OSKManager), new PropertyMetadata(false));



        #endregion
        static OSKManager()
        {
            _oskControl = new OSK
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };
            _oskHost = new Popup();
            #region Set Popup
            var grid = new Grid();
            _oskHost.Child = grid;
            grid.Children.Add(_oskControl);
            grid.Background = new SolidColorBrush(Color.FromRgb(239, 238, 237));
            _oskHost.AllowsTransparency = true;
            // Relative placement makes the offsets count from the placement target's top-left
            // corner; Host_GotFocus sets the target to the parent window.
            _oskHost.Placement = PlacementMode.Relative;
            _oskHost.PopupAnimation = PopupAnimation.Fade;
            _oskHost.Focusable = false;
            #endregion
            #region Set Popup event
            _oskHost.MouseLeftButtonDown += Mouse_left_button_down;
            _oskHost.MouseLeftButtonUp += Mouse_left_button_up;
            _oskHost.MouseMove += Mouse_move;
            _oskHost.Closed += Popup_close;
            _oskHost.Opened += Popup_opened;
            #endregion
        }
        public static bool SetOSKManagerState(bool state)
        {
            _appAllowOsk = state;
            return _appAllowOsk;
        }
        public static void SetPreferredIMEState(DependencyObject element, InputMethodState value)
        {
            element.SetValue(PreferredIMEStateProperty, value);
        }
        public static InputMethodState GetPreferredIMEState(DependencyObject element)
        {
            return (InputMethodState)element.GetValue(PreferredIMEStateProperty);
        }
        public static readonly DependencyProperty PreferredIMEStateProperty =
            DependencyProperty.RegisterAttached("PreferredIMEState", typeof(InputMethodState),
                typeof(OSKManager), new PropertyMetadata(InputMethodState.DoNotCare));


        public static void SetPreferredIMEConversionMode(DependencyObject element, ImeConversionModeValues value)
        {
            element.SetValue(PreferredIMEConversionModeProperty, value);
        }
        public static ImeConversionModeValues GetPreferredIMEConversionMode(DependencyObject element)
        {
            return (ImeConversionModeValues)element.GetValue(PreferredIMEConversionModeProperty);
        }
        public static readonly DependencyProperty PreferredIMEConversionModeProperty =
            DependencyProperty.RegisterAttached("PreferredIMEConversionMode", typeof(ImeConversionModeValues),
                typeof(OSKManager), new PropertyMetadata(ImeConversionModeValues.DoNotCare));


        #region Get Set Methods for Attached Properties
        public static void SetAttachOSK(DependencyObject element, OSKType value)
        {
            element.SetValue(AttachOSKProperty, value);
        }
        public static OSKType GetAttachOSK(DependencyObject element)
        {
            return (OSKType)element.GetValue(AttachOSKProperty);
        }

        public static void SetForcePopup(DependencyObject element, bool value)
        {
            element.SetValue(ForcePopupProperty, value);
        }
        public static bool GetForcePopup(DependencyObject element)
        {
            return (bool)element.GetValue(ForcePopupProperty);
        }
        #endregion

        private static void OnAttached(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as Control;
            // Only Control instances are hooked; other elements accept the value but never show
            // the keyboard.
            if (control != null)
            {
                control.GotKeyboardFocus += Host_GotFocus;
                control.LostKeyboardFocus += Host_LostFocus;
             }
        }

        private static void Host_LostFocus(object sender, RoutedEventArgs e)
        {
            // Reference comparison: a lost-focus event from a control the popup has already left
            // does not close it.
            if (sender as Control == _preControl)
            {
                _oskHost.IsOpen = false;
                _oskHost.PlacementTarget = null;
                _preControl = null;
                _isInVisual = false;
            }
        }

        private static void Host_GotFocus(object sender, RoutedEventArgs e)
        {
            var control = sender as Control;
            if (control == null)
                return;

            if (!CanShowOSK(control)) return;

            // Moving focus between two attached controls closes the popup so it is repositioned
            // under the new one.
            if (_oskHost.IsOpen && _preControl != control)
            {
                _oskHost.IsOpen = false;
                _isInVisual = false;
            }
            _preControl = control;

            var type = GetAttachOSK(_preControl);
            var state = GetPreferredIMEState(_preControl);
            var conversion = GetPreferredIMEConversionMode(_preControl);

            // Positioning happens only when the popup is not already placed, so refocusing the
            // same control keeps any position the user dragged it to.
            if (!_isInVisual)
            {
                var parentWindow = _preControl.GetParentObject<Window>();
                _oskHost.PlacementTarget = parentWindow;
                // Example: the control's top-left at (120, 40) in its window with ActualHeight 30
                // gives offsets 120 and 70, just under the control.
                var position = _preControl.TransformToVisual(parentWindow).Transform(new Point(0, 0));
                _oskHost.HorizontalOffset = position.X;
                _oskHost.VerticalOffset = position.Y + _preControl.ActualHeight;
                _isInVisual = true;
                _oskHost.IsOpen = true;
            }

            Show(type, state, conversion);
        }

        /// <summary>
        /// True while the popup is placed for _preControl; reset when another control takes over
        /// and on focus loss.
        /// </summary>
        static bool _isInVisual = false;

        private static bool CanShowOSK(DependencyObject d)

        {
            // Either the per-control ForcePopup flag or the app-wide switch is enough.
            return OSKManager.GetForcePopup(d) || _appAllowOsk;
        }


        #region Event for Host control

        private static void Show(OSKType type,
            InputMethodState state = InputMethodState.DoNotCare,
            ImeConversionModeValues conversion = ImeConversionModeValues.DoNotCare)
        {
            if (type != _oskControl.CurrentLayout)
            {
                _oskControl.SwitchToLayout(type);
            }

            // The conversion mode is applied only when an IME state is also requested; a
            // conversion mode alone is ignored.
            if (state != InputMethodState.DoNotCare)
            {
                _oskControl.CurrentInputMethodState = state;

                if (conversion != ImeConversionModeValues.DoNotCare)
                {
                    _oskControl.CurrentImeConversionMode = conversion;
                }
            }

            _oskHost.IsOpen = true;
        }

        static void Popup_opened(object sender, System.EventArgs e)
        {
            // Each opening resets the keyboard's view model.
            _oskControl.ViewModel.Reset();
        }
        #endregion
        #region Event for _oskHost popup
        static bool _mouseDown = false;
        static Point _oldPos;
        static Point _orignalPos;
        static double _maxVerticalOffset;
        static void Mouse_left_button_down(object sender, MouseButtonEventArgs e)
        {
            _mouseDown = true;
            // The upper limit is recomputed only when VerticalOffset is exactly 0; otherwise the
            // last limit, initially 0, is kept. Example: child top at screen y 300 gives a limit
            // of -300.
            if (_oskHost.VerticalOffset == 0.0)
            {
                _orignalPos = _oskHost.Child.PointToScreen(new Point(_oskHost.ActualWidth, 0.0));
                _maxVerticalOffset = 0 - _orignalPos.Y;
            }
            // Positions are kept in screen coordinates because the popup moves with the mouse, so
            // popup-relative positions would shift while dragging.
            _oldPos = _oskHost.Child.PointToScreen(e.GetPosition(_oskHost.Child));
            _oskHost.Child.CaptureMouse();
        }

        static void Mouse_move(object sender, MouseEventArgs e)
        {
            if (!_mouseDown)
                return;

            var pos = e.GetPosition(_oskHost.Child);
            var screenPos = _oskHost.Child.PointToScreen(pos);
            // Change since the last event; for example, moving from screen (500, 400) to (510,
            // 380) shifts the popup by (10, -20).
            var offset = screenPos - _oldPos;
            _oldPos = screenPos;

            _oskHost.HorizontalOffset = _oskHost.HorizontalOffset + offset.X;

            var newVerticalPos = (_oskHost.VerticalOffset + offset.Y);
            // Only upward movement is clamped; horizontal and downward movement are unbounded.
            if (newVerticalPos < _maxVerticalOffset)
            {
                newVerticalPos = _maxVerticalOffset;
            }
            _oskHost.VerticalOffset = newVerticalPos;
        }

        static void Mouse_left_button_up(object sender, MouseButtonEventArgs e)
        {
            _mouseDown = false;
            _oskHost.Child.ReleaseMouseCapture();
        }

        static void Popup_close(object sender, System.EventArgs e)
        {
            // Offsets return to 0 so the next placement starts from the target's corner.
            _oskHost.HorizontalOffset = 0;
            _oskHost.VerticalOffset = 0;
        }
        #endregion
    }
}

/*
 * Extends the WPF TextBox with optional digit-only filtering and a byte-length cap measured in a
 * chosen text encoding, and mirrors its Text into a two-way FieldText property. Each text change
 * runs CheckInputType, then CheckMaxByteLength, then copies Text to FieldText. A rejected edit is
 * undone by posting the last accepted text and caret back through the dispatcher. The key handlers
 * keep the state those checks share: the caret to restore, and whether the change came from
 * unmodified typing, which decides between reverting and truncating. Each key press also takes an
 * open IME out of full-width mode, and releasing a left click selects all text.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace MELREVIO.Controls.CustomControls
{
    public class FieldTextBox : TextBox
    {
        #region IME半角实现

        /// <summary>
        /// 获取输入法状态信息  
        /// </summary>  
        [DllImport("imm32.dll")]
        public static extern IntPtr ImmGetContext(IntPtr hWnd);

        /// <summary>
        /// 获取输入法打开状态
        /// </summary>
        [DllImport("imm32.dll")]
        public static extern bool ImmGetOpenStatus(IntPtr hIMC);

        /// <summary>
        /// 获取输入法信息
        /// </summary>
        [DllImport("imm32.dll")]
        public static extern bool ImmGetConversionStatus(IntPtr hIMC, ref int conversion, ref int sentence);

        /// <summary>
        /// 释放输入法信息
        /// </summary>
        [DllImport("imm32.dll")]
        public static extern bool ImmReleaseContext(IntPtr hWnd, IntPtr hIMC);

        /// <summary>
        /// 设置输入法的输入状态
        /// </summary>
        /// <param name="hIMC">The h IMC.</param>
        /// <param name="conversion">The conversion.</param>
        /// <param name="sentence">The sentence.</param>
        [DllImport("imm32.dll")]
        public static extern bool ImmSetConversionStatus(IntPtr hIMC, int conversion, int sentence);

        /// <summary>
        /// Bit of the IMM conversion mode that SetHalfShape tests and clears.
        /// </summary>
        private const Int32 IME_CMODE_FULLSHAPE = 8;
        #endregion

        /// <summary>
        /// Releasing the left button selects the whole text, replacing the caret position the click
        /// just set.
        /// </summary>
        public FieldTextBox()
        {
            MouseLeftButtonUp += FieldTextBox_MouseLeftButtonUp;
        }

        /// <summary>
        /// 鼠标单击时候 选择所有内容
        /// </summary>
        private void FieldTextBox_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            (sender as System.Windows.Controls.TextBox).SelectAll();
        }

        /// <summary>
        /// Culture
        /// </summary>
        public static readonly DependencyProperty CultureProperty = DependencyProperty.Register("Culture"
            , typeof(CultureInfo), typeof(FieldTextBox)
            , new FrameworkPropertyMetadata(CultureInfo.CurrentUICulture, OnCultureChanged));
        /// <summary>
        /// The default is CurrentUICulture as read once when the type is initialised; changes are
        /// routed to the overridable OnCultureChanged, which is empty here.
        /// </summary>
        public CultureInfo Culture
        {
            get { return (CultureInfo)GetValue(CultureProperty); }
            set { SetValue(CultureProperty, value); }
        }
        private static void OnCultureChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var numericTextbox = (FieldTextBox)d;
            numericTextbox.OnCultureChanged(e);
        }
        protected virtual void OnCultureChanged(DependencyPropertyChangedEventArgs e) { }

        /// <summary>
        /// 编码名
        /// </summary>
        public static readonly DependencyProperty EncodingNameProperty =
            DependencyProperty.Register("EncodingName", typeof(string), typeof(FieldTextBox), new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Gets / sets the encoding name to calc maxbytelength.
        /// </summary>
        [System.ComponentModel.Category("Common")]
        public string EncodingName
        {
            // An empty name makes CheckMaxByteLength count bytes with Encoding.Default; a name
            // Encoding.GetEncoding does not know throws there on the next text change.
            get { return (string)GetValue(EncodingNameProperty); }
            set { SetValue(EncodingNameProperty, value); }
        }

        /// <summary>
        /// InputType
        /// </summary>
        public static readonly DependencyProperty InputTypeProperty = DependencyProperty.Register("InputType"
            , typeof(InputType), typeof(FieldTextBox), new FrameworkPropertyMetadata(InputType.Text, OnInputTypeChanged));

        /// <summary>
        /// Gets / sets the InputType.
        /// </summary>
        [System.ComponentModel.Category("Common")]
        public InputType InputType
        {
            get { return (InputType)GetValue(InputTypeProperty); }
            set { SetValue(InputTypeProperty, value); }
        }
        private static void OnInputTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dangerousContentExpressionTextBox = (FieldTextBox)d;
            dangerousContentExpressionTextBox.OnInputTypeChanged(e);
        }
        /// <summary>
        /// On input type changed.
        /// </summary>
        /// <param name="e">The e.</param>
        protected virtual void OnInputTypeChanged(DependencyPropertyChangedEventArgs e)
        {
            // Switching to Digit clears existing text that IsDigit rejects; switching to Text
            // leaves Text alone.
            if ((InputType)e.NewValue == InputType.Digit)
            {
                if (!string.IsNullOrEmpty(Text) && !IsDigit(Text.Trim()))
                    this.Text = null;
            }
        }

        /// <summary>
        /// Returns true when Convert.ToDecimal parses the string under the current culture, e.g.
        /// "12.5", and false on any exception, which is the only failure signal.
        /// </summary>
        private bool IsDigit(string strText)
        {
            try
            {
                var result = Convert.ToDecimal(strText);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 长度控制
        /// </summary>
        public static readonly DependencyProperty MaxByteLengthProperty = DependencyProperty.Register("MaxByteLength"
            , typeof(int), typeof(FieldTextBox), new FrameworkPropertyMetadata(0, OnMaxByteLengthChanged, CoerceMaxByteLengthValue));
        /// <summary>
        /// Gets / sets the max byte length for the Text and EncodingName properties.
        /// </summary>
        [System.ComponentModel.Category("Common")]
        public int MaxByteLength
        {
            get { return (int)GetValue(MaxByteLengthProperty); }
            set { SetValue(MaxByteLengthProperty, value); }
        }

        /// <summary>
        /// Receives the already coerced value, so a negative MaxByteLength arrives as 0; the
        /// instance method then sets the character cap MaxLength to four times it, e.g. 10 bytes
        /// give 40 characters, and 0 gives 0, which TextBox treats as no limit. The exact byte cap
        /// is enforced by CheckMaxByteLength.
        /// </summary>
        private static void OnMaxByteLengthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FieldTextBox textBox = (FieldTextBox)d;
            textBox.OnMaxByteLengthChanged(e);
        }
        /// <summary>
        /// On max byte length changed.
        /// </summary>
        /// <param name="e">The e.</param>
        protected virtual void OnMaxByteLengthChanged(DependencyPropertyChangedEventArgs e)
        {
            //防止双字节运算溢出
            MaxLength = 2 * 2 * (int)e.NewValue;
        }
        /// <summary>
        /// Clamps negatives to 0, e.g. -3 becomes 0; 0 means no byte limit in CheckMaxByteLength.
        /// </summary>
        private static object CoerceMaxByteLengthValue(DependencyObject d, object value)
        {
            int intResult = (int)value;
            return (intResult < 0) ? 0 : intResult;
        }

        #region 短信内容（其他部分的 XAML 设置的属性）

        /// <summary>
        /// 内容文本，与 Text 同步，默认双向绑定
        /// </summary>
        public static readonly DependencyProperty FieldTextProperty = DependencyProperty.Register("FieldText"
            , typeof(string), typeof(FieldTextBox)
            , new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnFieldTextChanged));

        /// <summary>
        /// Two-way by default; OnTextChanged writes it with SetCurrentValue, so a binding on it is
        /// kept, and the change callback copies it back into Text.
        /// </summary>
        public string FieldText
        {
            get { return (string)GetValue(FieldTextProperty); }
            set { SetValue(FieldTextProperty, value); }
        }

        private static void OnFieldTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBox = (FieldTextBox)d;
            // Copying only when different is what stops Text and FieldText from echoing each other
            // endlessly.
            if (textBox.Text != (string)e.NewValue)
            {
                textBox.Text = (string)e.NewValue;
            }
        }

        /// <summary>
        /// 条数
        /// </summary>
        public static readonly DependencyProperty TotalNumberProperty = DependencyProperty.Register("TotalNumber"
            , typeof(int), typeof(FieldTextBox), new FrameworkPropertyMetadata(0));

        public int TotalNumber
        {
            get { return (int)GetValue(TotalNumberProperty); }
            set { SetValue(TotalNumberProperty, value); }
        }

        /// <summary>
        /// 获得焦点时的背景
        /// </summary>
        public static readonly DependencyProperty FocusedBackgroundProperty = DependencyProperty.Register("FocusedBackground"
            , typeof(System.Windows.Media.Brush), typeof(FieldTextBox), new FrameworkPropertyMetadata(null));

        public System.Windows.Media.Brush FocusedBackground
        {
            get { return (System.Windows.Media.Brush)GetValue(FocusedBackgroundProperty); }
            set { SetValue(FocusedBackgroundProperty, value); }
        }

        #endregion

        #region TextBox delegation

        /// <summary>
        /// Caret position to restore when an edit is reverted; updated on selection changes, on
        /// arrow keys and after each accepted edit.
        /// </summary>
        private int _lastCaretIndex;
        /// <summary>
        /// Last text that passed both checks; starts null. When Text equals it, both checks return
        /// at once, which is how the re-entry caused by a restore is ignored.
        /// </summary>
        private string _lastValidText;
        /// <summary>
        /// True only between an unmodified key press and its release; an over-long edit made in
        /// that window is reverted as a whole instead of truncated.
        /// </summary>
        private bool _isInputWithKeyboard;

        /// <summary>
        /// On selection changed.
        /// </summary>
        /// <param name="e">The e.</param>
        protected override void OnSelectionChanged(RoutedEventArgs e)
        {
            // Runs on every caret move, so the stored index follows the caret between edits.
            _lastCaretIndex = CaretIndex;
            base.OnSelectionChanged(e);
        }
        /// <summary>
        /// On preview key down.
        /// </summary>
        /// <param name="e">The e.</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (!IsKeyboardFocusWithin)
                return;

            // The IMM context belongs to a window handle, so this assumes the box is shown inside
            // an HwndSource window.
            var source = PresentationSource.FromVisual(this) as HwndSource;
            var hWnd = source.Handle;
            SetHalfShape(hWnd);
            // Shift, Ctrl and other modifiers leave the flag unset, so Ctrl+V pastes and
            // Shift-typed characters take the truncation path in CheckMaxByteLength.
            if (e.KeyboardDevice.Modifiers == ModifierKeys.None)
                _isInputWithKeyboard = true;
            // Left and Right store the caret they are about to produce, clamped to 0..Text.Length;
            // e.g. Right at the end of "abc" stays 3.
            if (e.Key == Key.Left)
                _lastCaretIndex = (CaretIndex - 1) < 0 ? 0 : CaretIndex - 1;
            else if (e.Key == Key.Right)
                _lastCaretIndex = (CaretIndex + 1) > Text.Length ? Text.Length : CaretIndex + 1;

            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// On preview key up.
        /// </summary>
        /// <param name="e">The e.</param>
        protected override void OnPreviewKeyUp(KeyEventArgs e)
        {
            // Clearing on release limits the typed-input flag to the key that set it.
            if (IsKeyboardFocusWithin)
            {
                _isInputWithKeyboard = false;
            }
            base.OnPreviewKeyUp(e);
        }

        /// <summary>
        /// On text changed.
        /// </summary>
        /// <param name="e">The e.</param>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            // The input-type check runs before the byte check, and FieldText gets the raw Text
            // last even when a revert has just been queued, so a bound source briefly sees the
            // rejected text until the deferred restore fires and OnTextChanged runs again.
            CheckInputType();
            CheckMaxByteLength();
            SetCurrentValue(FieldTextProperty, Text);
            base.OnTextChanged(e);
        }

        /// <summary>
        /// 修改输入法为半角全角
        /// </summary>
        public static void SetHalfShape(System.IntPtr AHandle)
        {
            // Reads the IMM context for the window; only when the IME is open and its conversion
            // mode has the full-shape bit is the mode written back without that bit. The context
            // is released whether or not anything changed.
            System.IntPtr vImc = ImmGetContext(AHandle);
            if (ImmGetOpenStatus(vImc))
            {
                int iMode = 0;
                int iSentenceMode = 0;
                if (ImmGetConversionStatus(vImc, ref iMode, ref iSentenceMode))
                {
                    if ((iMode & IME_CMODE_FULLSHAPE) > 0)
                    {
                        // Subtraction removes just that bit because the test above guarantees it
                        // is set; e.g. mode 9 becomes 1.
                        iMode -= IME_CMODE_FULLSHAPE; //transform to half-shape  
                        ImmSetConversionStatus(vImc, iMode, iSentenceMode);
                    }
                }
            }
            ImmReleaseContext(AHandle, vImc);
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
        }
        #endregion

        #region case
        /// <summary>
        /// Checks the input type.
        /// </summary>
        public void CheckInputType()
        {
            // Text mode accepts anything, and unchanged text is skipped so the restore posted by
            // AsyncSetText does not trigger a second revert.
            if (InputType == InputType.Text || _lastValidText == Text) return;

            // An emptied Digit box is set to "0" at once, which re-enters OnTextChanged for the
            // new text before this call returns.
            if (string.IsNullOrEmpty(Text) && InputType == InputType.Digit)
            {
                Text = "0";
                return;
            }
            //数字格式校验
            if (Text.Any(c => (c != '.' && !char.IsDigit(c))))
            {
                // Any character other than '.' or a char.IsDigit digit rejects the edit. Several
                // dots pass, e.g. "1.2.3", and char.IsDigit also accepts decimal digits from other
                // scripts such as full-width ones. This path does not change _lastValidText.
                AsyncSetText(_lastValidText, _lastCaretIndex);
            }
        }
        /// <summary>
        /// Checks max byte length.
        /// </summary>
        private void CheckMaxByteLength()
        {
            // Unchanged text returns at once; this ends the re-entry after AsyncSetText or after a
            // truncation has set _lastValidText.
            var currentText = Text;
            if (currentText == _lastValidText) return;
            var maxByteLength = MaxByteLength;
            // 0 means no byte limit: the edit is accepted and becomes the new restore point.
            if (maxByteLength == 0)
            {
                _lastValidText = currentText;
                _lastCaretIndex = CaretIndex;
                return;
            }

            var encoding = string.IsNullOrEmpty(EncodingName) ? Encoding.Default : Encoding.GetEncoding(EncodingName);
            var vBytes = encoding.GetBytes(currentText).Length;
            if (vBytes > maxByteLength)
            {
                #region 非全双字数字符处理
                // An edit typed with no modifier is undone entirely, restoring the previous text
                // and caret.
                if (_isInputWithKeyboard)
                {
                    AsyncSetText(_lastValidText, _lastCaretIndex);
                    return;
                }
                // Otherwise, as after a paste, a binary search finds the longest prefix whose byte
                // count is at most the limit, with the probe rounding the midpoint up. E.g. limit
                // 5, text "ab中文c" in an encoding where each Chinese character takes 2 bytes (7
                // bytes): probe 3 "ab中" is 4 bytes, so iMinP = 3 and iMin = 4; probe 5 is 7 bytes,
                // so iMax = 4; probe 4 "ab中文" is 6 bytes, so iMax = 3; the loop ends and "ab中" is
                // kept.
                var iMax = currentText.Length;
                int iMaxP;
                int iMin = 0, iMinP = 0;
                while (iMin <= iMax)
                {
                    iMaxP = (iMin + iMax) / 2 + (iMin + iMax) % 2;
                    var tempText = currentText.Substring(0, iMaxP);
                    vBytes = encoding.GetBytes(tempText).Length;
                    if (vBytes > maxByteLength)
                    {
                        iMax = iMaxP - 1;
                        continue;
                    }
                    if (vBytes < maxByteLength)
                    {
                        iMin = iMaxP + 1;
                        iMinP = iMaxP;
                        continue;
                    }
                    // A prefix of exactly the limit is taken at once.
                    iMinP = iMaxP;
                    break;
                }
                var newText = currentText.Substring(0, iMinP);
                // The truncated text becomes the restore point before the deferred set, so the
                // re-entry it causes is skipped by both equality checks; the caret is requested at
                // the pre-truncation length.
                _lastValidText = newText;
                _lastCaretIndex = currentText.Length;
                AsyncSetText(_lastValidText, _lastCaretIndex);
                #endregion
            }
            else
            {
                // Within the limit, the edit and its caret become the new restore point.
                _lastValidText = currentText;
                _lastCaretIndex = CaretIndex;
            }
        }
        /// <summary>
        /// Defers the assignment with Dispatcher.BeginInvoke so Text is not replaced while the
        /// current TextChanged is still being handled. The caret is set after the text, since
        /// assigning Text can move it, and finishAction, when given, runs last.
        /// </summary>
        private void AsyncSetText(string text, int caretIndex, Action finishAction = null)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                Text = text;
                CaretIndex = caretIndex;
                if (finishAction != null) finishAction();
            }));
        }
        #endregion
    }

    /// <summary>
    /// Text applies no character filter; Digit limits edits to digits and '.', and turns emptied
    /// text into "0".
    /// </summary>
    public enum InputType
    {
        Text,
        Digit
    }
}

/*
 * Restricts the attached TextBox to numeric text in two stages. PreviewKeyDown swallows space and
 * a second typed period before they reach the box. TextChanged then undoes any insertion that
 * leaves the text unparseable as a double, and turns an empty box into "0".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Common.Behaviors
{
    public class TxtValueBahavior : Behavior<TextBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.TextChanged += AssociatedObject_TextChanged;
            AssociatedObject.PreviewKeyDown += AssociatedObject_KeyDown;
            AssociatedObject.KeyUp += AssociatedObject_KeyUp;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.TextChanged -= AssociatedObject_TextChanged;
            AssociatedObject.PreviewKeyDown -= AssociatedObject_KeyDown;
            AssociatedObject.KeyUp -= AssociatedObject_KeyUp;
        }

        void AssociatedObject_KeyUp(object sender, KeyEventArgs e)
        {

        }


        /// <summary>
        /// 数字类型的文本框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AssociatedObject_TextChanged(object sender, TextChangedEventArgs e)
        {
            var _this = sender as TextBox;

            // Only the first recorded change is checked; its Offset marks where the inserted text
            // starts.
            TextChange[] changes = new TextChange[e.Changes.Count];
            e.Changes.CopyTo(changes, 0);
            int offset = changes[0].Offset;

            if (changes[0].AddedLength > 0)
            {
                double num = 0;

                // The whole text is parsed, not just the inserted part: typing "a" into "12" gives
                // "12a", which fails, so one character at offset 2 is removed and the caret
                // returns there.
                if (!Double.TryParse(_this.Text, out num))
                {
                    _this.Text = _this.Text.Remove(offset, changes[0].AddedLength);
                    _this.Select(offset, 0);
                }
            }

            // Assigning "0" raises TextChanged again; "0" parses there and stays.
            if (string.IsNullOrEmpty(_this.Text))
            {
                _this.Text = "0";
            }

        }

        void AssociatedObject_KeyDown(object sender, KeyEventArgs e)
        {
            //屏蔽空格键
            if (e.Key == Key.Space)
            {
                e.Handled = true;
                return;
            }

            var _this = sender as TextBox;

            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Decimal)
            {
                // Blocks a second numpad decimal point when the text already has one.
                if (_this.Text.Contains(".") && e.Key == Key.Decimal)
                {
                    e.Handled = true;
                    return;
                }

                e.Handled = false;
            }
            else
            {
                // Keys not checked here stay unhandled and are filtered by TextChanged.
                if ((e.Key >= Key.D0 && e.Key <= Key.D9) || e.Key == Key.OemPeriod)
                {
                    // With only Shift held the key is left unhandled, so its shifted symbol
                    // reaches the box and only the parse check can reject it.
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                    {
                        return;
                    }

                    if (_this.Text.Contains(".") && e.Key == Key.OemPeriod)
                    {
                        e.Handled = true;
                        return;
                    }
                    e.Handled = false;
                }
            }
        }
    }
}

/*
 * Builds and shows a PopupWindow with the given text on the application's UI thread, so callers on
 * any thread can use it.
 */
using System;
using System.Windows;

namespace Common.ShowWindow
{
    public static class PopupWindowExtension
    {
        static PopupWindow _popup;

        public static void Show(string tipContent)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // Each call makes a new window; the field keeps only the latest one.
                _popup = new PopupWindow() {tbContent = {Text = tipContent}};
                _popup.Show();
            }));
        }
    }
}

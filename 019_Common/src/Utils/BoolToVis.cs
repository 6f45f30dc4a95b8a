/*
 * Maps a bool to Visible or Collapsed for WPF bindings. An optional bool parameter, when false,
 * forces Collapsed whatever the value.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Common.Utils
{
    public class BoolToVis : IValueConverter
    {
        public BoolToVis()
        {

        }


        public object Convert(object value, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // value is unboxed before the parameter is looked at, so a null or non-bool value
            // throws even when the parameter is false. A non-null parameter must also be a boxed
            // bool, which a plain XAML string is not.
            var bParam = (bool)value;

            if (parameter != null)
            {
                if ((bool)parameter)
                {
                    if (bParam)
                    {
                        return Visibility.Visible;
                    }
                    else
                        return Visibility.Collapsed;
                }
                else
                    return Visibility.Collapsed;
            }

            if (bParam)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Only Visible maps back to true; Collapsed and Hidden both give false.
            if ((Visibility)value == Visibility.Visible)
                return true;
            else
                return false;
        }
    }
}

/*
 * Maps the strings Single, Double and Quadruple to Telerik TileType values and back, so a string
 * property can bind to a TileType property.
 */
using System;
using System.Linq;
using System.Windows.Data;
using Telerik.Windows.Controls;
namespace Common.Utils
{
    public class TileTypeConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var address = (string)value;
            if (!string.IsNullOrWhiteSpace(address))
            {
                // Matching is exact and case-sensitive: "single", blank text or any other word
                // gives null.
                if (address.Equals("Single"))
                    return TileType.Single;
                else if (address.Equals("Quadruple"))
                    return TileType.Quadruple;
                else if (address.Equals("Double"))
                    return TileType.Double;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed TileType, since null fails the unboxing. Any enum value
            // other than these three gives null.
            var address = (TileType)value;
            if (address == TileType.Single)
                return "Single";
            else if (address == TileType.Quadruple)
                return "Quadruple";
            else if (address == TileType.Double)
                return "Double";
            else
                return null;
        }
    }
}

/*
 * WPF one-way converter that filters a bound collection of THRoomPriceScope down to the items
 * whose ScopeType equals the integer given as the converter parameter.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using MELREVIO.Server.Models.Hotel;

namespace Common.RoomPriceCode.Converter
{ 
    /// <summary>
    /// 活动日期
    /// </summary>
    public class BindingConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must parse as an integer, or Convert throws.
            int type = int.Parse(parameter.ToString());
            ObservableCollection<THRoomPriceScope> ll = value as ObservableCollection<THRoomPriceScope>;
            // A null input, a value of another type (seen as null), or an empty collection is
            // returned unfiltered.
            if (ll == null || ll.Count == 0)
            {
                return ll;
            }
            // A new collection is built. For example, scope types 1, 2, 1 with parameter "1" give
            // two items, and later changes to the source are not reflected.
            ObservableCollection<THRoomPriceScope> lt = new ObservableCollection<THRoomPriceScope>();
            
            foreach (THRoomPriceScope item in ll.Where(p => p.ScopeType == type))
            {
                lt.Add(item);
            }
            return lt;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

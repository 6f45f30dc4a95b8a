/*
 * Picks the row style for CheckOutRoomModel items from their CanSelected flag, using whichever
 * EnableStyle and DisabledStyle have been assigned to the selector.
 */
using System.Windows;
using System.Windows.Controls;
using Model.UserModels;

namespace Common.Utils
{
    public class AvailabilityStyle : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is CheckOutRoomModel)
            {
                if ((item as CheckOutRoomModel).CanSelected)
                {
                    return EnableStyle;
                }
                return DisabledStyle;
            }
            // Items of any other type get null, which leaves them without a selected style.
            return null;
        }

        public Style EnableStyle { get; set; }

        public Style DisabledStyle { get; set; }
    }
    
}

/*
 * Picks the gift dialog's data template from the view model's concrete type, looking the key up
 * through the container's resources.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.CommonWindows.ViewModel
{
    public class SelectGiftsDialogTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement elemtn = container as FrameworkElement;

            // A container that is not a FrameworkElement, or an unknown view model, yields null.
            if (elemtn == null)
            {
                return null;
            }

            if (item is SelectGiftsDialogSingleGeneralViewModel)
            {
                // FindResource searches up the element tree and application resources and throws
                // when the key is not found.
                return elemtn.FindResource("SelectGiftsSingleGeneralTemplate") as DataTemplate;
            }
            else if (item is SelectGiftsDialogMultiGeneralViewModel)
            {
                return elemtn.FindResource("SelectGiftsMultiGeneralTemplate") as DataTemplate; 
            }
            return null;
        }
    }
}

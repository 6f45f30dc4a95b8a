/*
 * Chooses the dialog's data template by the view model's runtime type, looking up a named resource
 * from the container upward.
 */
namespace MELREVIO.CommonWindows.ViewModel
{
    using System.Windows;
    using System.Windows.Controls;

    public class SelectCouponsDialogTemplateSelector:DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var element = container as FrameworkElement;
            // Returns null when the container is not a FrameworkElement or the item is none of the
            // three dialog view models. FindResource throws if a named template is missing.
            if(element == null)
            {
                return null;
            }

            if(item is SelectCouponsDialogSingleGeneralViewModel)
            {
                return element.FindResource("SelectCouponsSingleGeneralTemplate") as DataTemplate;
            }

            if (item is SelectCouponsDialogMultiToggleViewModel)
            {
                return element.FindResource("SelectCouponsMultiToggleTemplate") as DataTemplate;
            }

            if (item is SelectCouponsDialogMultiGeneralViewModel)
            {
                return element.FindResource("SelectCouponsMultiGeneralTemplate") as DataTemplate;
            }

            return null;
        }
    }
}

/*
 * Chooses a keyboard layout template by the view model's type and looks it up from the container's
 * resources. Other item types, or a container that is not a FrameworkElement, get null.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.Controls.CustomControls
{
    public class OSKTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            //xaml中的元素
            var element = container as FrameworkElement;
            if (element == null) return null;

            if (item is OSKNumPadViewModel)
            {
                return element.FindResource("OSKNumpadLayout") as DataTemplate;
            }
            if (item is OSKQuertyCompactViewModel)
            {
                return element.FindResource("OSKQwertyCompactLayout") as DataTemplate;
            }

            return null;
        }
    }
}

/*
 * Declares a MahApps hamburger-menu item with three extra dependency properties, ToolTip, PathData
 * and CloseButtonEnabled. Each is typed as object and registered with no metadata, so each starts
 * as null and accepts any value a style or binding supplies.
 */
using System.Windows;
using MahApps.Metro.Controls;

namespace MELREVIO.Controls.CustomControls
{
    public class CustomHamburgerMenuItem : HamburgerMenuItem
    {
        public static readonly DependencyProperty ToolTipProperty = DependencyProperty.Register("ToolTip", typeof(object)
            , typeof(CustomHamburgerMenuItem));

        public object ToolTip
        {
            get { return GetValue(ToolTipProperty); }
            set { SetValue(ToolTipProperty, value); }
        }



        public static readonly DependencyProperty PathDataProperty = DependencyProperty.Register("PathData", typeof(object)
            , typeof(CustomHamburgerMenuItem));

        public object PathData
        {
            get { return GetValue(PathDataProperty); }
            set { SetValue(PathDataProperty, value); }
        }

        /// <summary>
        /// Because this is registered as object rather than bool, a template reading it gets
        /// whatever value was set, with no conversion or coercion here.
        /// </summary>
        public static readonly DependencyProperty CloseButtonEnabledProperty = DependencyProperty.Register("CloseButtonEnabled", typeof(object)
      , typeof(CustomHamburgerMenuItem));
        public object CloseButtonEnabled
        {
            get { return GetValue(CloseButtonEnabledProperty); }
            set { SetValue(CloseButtonEnabledProperty, value); }
        }
    }
}

// Stand-in for MahApps.Metro, written from this project's callers: an entry of the shell's side
// menu (Label, Tag holding the page view, TargetPageType); CustomHamburgerMenuItem derives from it.
using System;
using System.Windows;

namespace MahApps.Metro.Controls
{
    public class HamburgerMenuItem : Freezable
    {
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(HamburgerMenuItem), new PropertyMetadata(null));

        public static readonly DependencyProperty TagProperty =
            DependencyProperty.Register("Tag", typeof(object), typeof(HamburgerMenuItem), new PropertyMetadata(null));

        public static readonly DependencyProperty TargetPageTypeProperty =
            DependencyProperty.Register("TargetPageType", typeof(Type), typeof(HamburgerMenuItem), new PropertyMetadata(null));

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public object Tag
        {
            get { return GetValue(TagProperty); }
            set { SetValue(TagProperty, value); }
        }

        public Type TargetPageType
        {
            get { return (Type)GetValue(TargetPageTypeProperty); }
            set { SetValue(TargetPageTypeProperty, value); }
        }

        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }
    }
}

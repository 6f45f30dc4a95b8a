/*
 * A trigger action that removes one entry from a MahApps HamburgerMenu. When invoked, it finds the
 * first HamburgerMenuItem among the menu's Items whose Label equals the HamburgerMenuItem string,
 * and it removes that entry from the menu's ItemsSource list. The removal is queued on the
 * dispatcher at Background priority, so it runs after the current work and any higher-priority
 * tasks.
 */
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Threading;
using MahApps.Metro.Controls;
using System.Linq;

namespace MELREVIO.Controls.CustomControls
{
    public class CloseHamburgerMenuItemAction : TriggerAction<DependencyObject>
    {
        public static readonly DependencyProperty HamburgerMenuProperty =
            DependencyProperty.Register("HamburgerMenu", typeof(HamburgerMenu), typeof(CloseHamburgerMenuItemAction), new PropertyMetadata(null));

        public HamburgerMenu HamburgerMenu
        {
            get { return (HamburgerMenu)GetValue(HamburgerMenuProperty); }
            set { SetValue(HamburgerMenuProperty, value); }
        }

        public static readonly DependencyProperty HamburgerMenuItemProperty =
           DependencyProperty.Register("HamburgerMenuItem", typeof(string), typeof(CloseHamburgerMenuItemAction), new PropertyMetadata(null));

        public string HamburgerMenuItem
        {
            get { return (string)GetValue(HamburgerMenuItemProperty); }
            set { SetValue(HamburgerMenuItemProperty, value); }
        }

        protected override void Invoke(object parameter)
        {
            var hamburgerMenu = this.HamburgerMenu;
            var hamburgerMenuItem = this.HamburgerMenuItem;
            // Nothing is queued when either property is unset.
            if (hamburgerMenu == null || hamburgerMenuItem == null)
            {
                return;
            }

            this.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                // The label is read again when the queued work runs, not taken from the value
                // captured at invoke time.
                var item = hamburgerMenu.Items.OfType<HamburgerMenuItem>().FirstOrDefault(x => x.Label == this.HamburgerMenuItem);
                if (item != null)
                {
                    // Removal goes through ItemsSource, so nothing is removed when that source is
                    // not an IList.
                    var items = hamburgerMenu.ItemsSource as System.Collections.IList;
                    if (items != null)
                    {
                        items.Remove(item);
                    }
                }
            }), DispatcherPriority.Background);
        }
    }
}

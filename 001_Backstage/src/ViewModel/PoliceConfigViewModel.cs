/*
 * Loads the police-reporting interface configuration for a chosen type and hotel from the hotel
 * service, and decides which input fields to show. Each Visibility property starts collapsed. It
 * switches to visible only when the matching config entry has a non-empty display text, so the
 * view shows only the fields the chosen interface uses. While the type is still the placeholder
 * prompt, nothing is loaded: Configs stays null and every field stays hidden.
 */
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.ApiPolice;
using Model;
using Common.Event;
using Common;
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using MELREVIO.Server.Models.Hotel;
using Common.Command;
using System.Windows.Forms;

namespace Backstage.ViewModel
{
   public  class PoliceConfigViewModel:BaseViewModel
    {
        public PoliceConfigViewModel(string policetype,string hotelcode)
        {
           // The value compared here is the prompt text of the type picker. With that value no
           // service call is made.
           if (policetype != "请选择对接类型")
            {
                this.Configs = ServiceConnect.HotelConnect.Getconfig(policetype, hotelcode);
                // Field visibility is evaluated only when Ipaddress is present. Example: if
                // Ipaddress.display is "IP" and Port.display is empty, Ipvist becomes visible and
                // Portvist stays collapsed.
                if (Configs.Ipaddress != null)
                {
                    if (!string.IsNullOrEmpty(Configs.Ipaddress.display))
                    {
                        Ipvist = Visibility.Visible;
                    }
                    if (!string.IsNullOrEmpty(Configs.HotelId.display))
                    {
                        Hotelvist = Visibility.Visible;
                    }
                    if (!string.IsNullOrEmpty(Configs.Port.display))
                    {
                        Portvist = Visibility.Visible;
                    }
                    // Pamram1 to Pamram7 each map one-to-one onto P1vist to P7vist. The checks are
                    // independent, so any subset of the seven extra fields can be shown.
                    if (!string.IsNullOrEmpty(Configs.Pamram1.display))
                    {
                        P1vist = Visibility.Visible;
                    }
                    if (!string.IsNullOrEmpty(Configs.Pamram2.display))
                    {
                        P2vist = Visibility.Visible;
                    }
                    if (!string.IsNullOrEmpty(Configs.Pamram3.display))
                    {
                        P3vist = Visibility.Visible;
                    }
                    if (!string.IsNullOrEmpty(Configs.Pamram4.display))
                    {
                        P4vist = Visibility.Visible;
                    }
                    if (!string.IsNullOrEmpty(Configs.Pamram5.display))
                    {
                        P5vist = Visibility.Visible;
                    }
                    if (!string.IsNullOrEmpty(Configs.Pamram6.display))
                    {
                        P6vist = Visibility.Visible;
                    }
                    if (!string.IsNullOrEmpty(Configs.Pamram7.display))
                    {
                        P7vist = Visibility.Visible;
                    }
                }
            }
        }

        private ApiPoliceType _configs;
        /// <summary>
        /// Holds the whole configuration object for the view to bind to. It stays null when no type
        /// has been chosen.
        /// </summary>
        public ApiPoliceType Configs
        {
            get { return _configs; }
            set { _configs = value; this.RaisePropertyChanged("Configs"); }
        }

        /// <summary>
        /// Every visibility field defaults to Collapsed, so a field whose display text is null or
        /// empty stays hidden. The values are set once in the constructor and are not recomputed if
        /// Configs changes later.
        /// </summary>
        private Visibility ipvist = Visibility.Collapsed;

        public Visibility Ipvist
        {
            get { return ipvist; }
            set { ipvist = value; this.RaisePropertyChanged("Ipvist"); }
        }

        private Visibility portvist = Visibility.Collapsed;

        public Visibility Portvist
        {
            get { return portvist; }
            set { portvist = value; this.RaisePropertyChanged("Portvist"); }
        }

        private Visibility hotelvist = Visibility.Collapsed;

        public Visibility Hotelvist
        {
            get { return hotelvist; }
            set { hotelvist = value; this.RaisePropertyChanged("Hotelvist"); }
        }

        private Visibility p1vist = Visibility.Collapsed;

        public Visibility P1vist
        {
            get { return p1vist; }
            set { p1vist = value; this.RaisePropertyChanged("P1vist"); }
        }

        private Visibility p2vist = Visibility.Collapsed;

        public Visibility P2vist
        {
            get { return p2vist; }
            set { p2vist = value; this.RaisePropertyChanged("P2vist"); }
        }

        private Visibility p3vist = Visibility.Collapsed;

        public Visibility P3vist
        {
            get { return p3vist; }
            set { p3vist = value; this.RaisePropertyChanged("P3vist"); }
        }

        private Visibility p4vist = Visibility.Collapsed;

        public Visibility P4vist
        {
            get { return p4vist; }
            set { p4vist = value; this.RaisePropertyChanged("P4vist"); }
        }

        private Visibility p5vist = Visibility.Collapsed;

        public Visibility P5vist
        {
            get { return p5vist; }
            set { p5vist = value; this.RaisePropertyChanged("P5vist"); }
        }

        private Visibility p7vist = Visibility.Collapsed;

        public Visibility P7vist
        {
            get { return p7vist; }
            set { p7vist = value; this.RaisePropertyChanged("P7vist"); }
        }

        private Visibility p6vist = Visibility.Collapsed;

        public Visibility P6vist
        {
            get { return p6vist; }
            set { p6vist = value; this.RaisePropertyChanged("P6vist"); }
        }
    }

    
}

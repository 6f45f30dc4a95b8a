/*
 * Holds three bindable values for a data-initialisation view: IsMember, IsUnit and Msg. Each
 * setter stores the value and raises PropertyChanged under the property's name every time, even
 * when the value has not changed. The class itself makes no service calls and has no commands.
 */
using System.Windows;
using Common;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Commands;

namespace LinkManagement.ViewModel {
    public class Ls_DataInitVM: BaseViewModel
    {
        private bool _is_member;
        public bool IsMember {
            get { return _is_member; }
            set
            {
                _is_member = value;
                RaisePropertyChanged("IsMember");
            }
        }

        private bool _is_unit;
        public bool IsUnit {
            get { return _is_unit; }
            set
            {
                _is_unit = value;
                RaisePropertyChanged("IsUnit");
            }
        }

        private string _msg ;
        public string Msg {
            get { return _msg; }
            set
            {
                _msg = value;
                RaisePropertyChanged("Msg");
            }
        }
    }
}

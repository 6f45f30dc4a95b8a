/*
 * Fills a list of customer-type names from a guest state's allowed codes and preselects the one
 * matching the state's current value. The constructor and Refresh share the same path, so calling
 * Refresh again rebuilds the choices in place.
 */
using System.Collections.ObjectModel;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Commands;
using Model.UserModels;
using System;
using System.ComponentModel;
using System.Linq;

namespace Common.CommonViewModel
{
    public class SelectCustomerVm : BaseViewModel, INotifyPropertyChanged
    {
        private ObservableCollection<string> _CustomerType;
        private string _selectedCustomerType;

        public SelectCustomerVm(GuestState guestState)
        {
            Refresh(guestState);
        }

        public void Refresh(GuestState guestState)
        {
            // Clears the existing collection instead of replacing it, so views bound to
            // CustomerType keep the same instance.
            CustomerType.Clear();
            foreach (var item in guestState.StateList)
            {
                // Only codes 1 to 4 produce an entry; any other code is skipped, so the list can
                // be shorter than StateList.
                switch (item)
                {
                    case 1:
                        CustomerType.Add(CustomTypeEnum.会员类型.ToString());
                        break;
                    case 2:
                        CustomerType.Add(CustomTypeEnum.单位.ToString());
                        break;
                    case 3:
                        CustomerType.Add(CustomTypeEnum.中介.ToString());
                        break;
                    case 4:
                        CustomerType.Add(CustomTypeEnum.会员.ToString());
                        break;
                }
            }
            // Enum.Parse accepts a member name or a numeric value. If the parsed member's name was
            // not added above, the selection is null; text that Enum.Parse cannot read throws.
            SelectedCustomerType = CustomerType.FirstOrDefault(x => x == Enum.Parse(typeof(CustomTypeEnum), guestState.State.ToString()).ToString());
        }
        public ObservableCollection<string> CustomerType
        {
            get { return _CustomerType ?? (_CustomerType = new ObservableCollection<string>()); }
            set
            {
                _CustomerType = value;
                this.RaisePropertyChanged("CustomerType");
            }
        }

        public string SelectedCustomerType
        {
            get { return _selectedCustomerType; }
            set
            {
                _selectedCustomerType = value;
                this.RaisePropertyChanged("SelectedCustomerType");
            }
        }
    }
}

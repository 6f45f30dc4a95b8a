/*
 * Offers a guest's allowed customer types as a list of enum names and preselects the one matching
 * the guest's current state. Refresh can be called again with a new GuestState; it rebuilds the
 * list in place and recomputes the selection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.CommonWindows.Model;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.CommonWindows.ViewModel
{
    /// <summary>
    /// 会员查询的视图模型
    /// </summary>
    public class SelectCustomerVm : BaseViewModel
    {
        public SelectCustomerVm(GuestState guestState)
        {
            this.Refresh(guestState);
        }

        public void Refresh(GuestState guestState)
        {
            // Clearing first stops repeated Refresh calls from piling up entries. The list
            // instance is kept, so no change notice for CustomerType is raised.
            this.CustomerType.Clear();
             foreach (var stateInt in guestState.StateList)
             {
                 // Codes 1 to 4 each add one enum name, in StateList order. Other codes are
                 // skipped, and a repeated code adds its name again.
                 switch (stateInt)
                 {
                     case 1:
                         {
                             this.CustomerType.Add(CustomTypeEnum.会员类型.ToString());
                         }    
                         break;
                     case 2:
                         {
                             this.CustomerType.Add(CustomTypeEnum.单位.ToString());
                         } 
                         break;
                     case 3:
                         {
                             this.CustomerType.Add(CustomTypeEnum.中介.ToString());
                         }
                         break;
                     case 4:
                         {
                             this.CustomerType.Add(CustomTypeEnum.会员.ToString());
                         }       
                         break;
                 }
             }

             // Enum.Parse reads guestState.State as text, accepts either a member name or a
             // number, and throws if it is neither. The resulting name is then looked up in the
             // list, so a state that is not offered leaves the selection null.
             this.SelectedCustomerType =
                                 this.CustomerType.FirstOrDefault(x => x == Enum.Parse(typeof(CustomTypeEnum), guestState.State.ToString()).ToString());
        }

        private ObservableCollection<string> _CustomerType;

        public ObservableCollection<string> CustomerType
        {
            // Created on first read, without a change notice.
            get { return this._CustomerType ?? (this._CustomerType = new ObservableCollection<string>()); }
            set
            {
                this._CustomerType = value;
                this.RaisePropertyChanged("CustomerType");
            }
        }


        private string _selectedCustomerType;

        public string SelectedCustomerType
        {
            get { return this._selectedCustomerType; }
            set
            {
                this._selectedCustomerType = value;
                this.RaisePropertyChanged("SelectedCustomerType");
            }
        }

    }
}

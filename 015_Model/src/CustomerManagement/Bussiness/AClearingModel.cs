/*
 * Bundles what one clearing row shows: a selection flag, room, names, business type and name, a
 * third-party order number, a THUnitAccount and a THAccountBook. Every setter raises
 * PropertyChanged with the property's own name. The two object properties create an empty instance
 * on first read, so bindings to their members never meet a null parent.
 */
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model;

namespace CustomerManagement.Bussiness
{
    /// <summary>
    /// Derives from ModelsBase, so its IDataErrorInfo members report no errors.
    /// </summary>
    public class AClearingModel : ModelsBase
    {
        /// <summary>
        /// Backs the row's check state; nothing in this class acts on it.
        /// </summary>
        private bool ischecked;

        public bool _IsChecked
        {
            get
            {
                return this.ischecked;
            }
            set
            {
                this.ischecked = value;
                RaisePropertyChanged("_IsChecked");
            }
        }

        private THUnitAccount unitaccount;

        /// <summary>
        /// Lazy getter: if the field is null, a new THUnitAccount is created and kept, so repeated
        /// reads return the same instance. Assigning null and then reading gives a fresh empty
        /// account, and that creation raises no notification.
        /// </summary>
        public THUnitAccount _UnitAccount
        {
            get
            {
                if (unitaccount==null)
                {
                    unitaccount = new THUnitAccount();
                }

                return this.unitaccount;
            }
            set
            {
                this.unitaccount = value;
                RaisePropertyChanged("_UnitAccount");
            }
        }

        /// <summary>
        /// Field names differ from property names; the notifications use the property names, such
        /// as _room_no.
        /// </summary>
        private string roomnum;
        public string _room_no
        {
            get
            {
                return this.roomnum;
            }
            set
            {
                this.roomnum = value;
                RaisePropertyChanged("_room_no");
            }
        }

        private string name;
        public string _name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
                RaisePropertyChanged("_name");
            }
        }

        private string medi_name;
        public string _medi_name
        {
            get
            {
                return this.medi_name;
            }
            set
            {
                this.medi_name = value;
                RaisePropertyChanged("_medi_name");
            }
        }

        private string unit_name;
        public string _unit_name
        {
            get
            {
                return this.unit_name;
            }
            set
            {
                this.unit_name = value;
                RaisePropertyChanged("_unit_name");
            }
        }

        private string businesstype;
        public string _business_type
        {
            get
            {
                return this.businesstype;
            }
            set
            {
                this.businesstype = value;
                RaisePropertyChanged("_business_type");
            }
        }

        private string hotelname;
        public string _hotelname
        {
            get
            {
                return this.hotelname;
            }
            set
            {
                this.hotelname = value;
                RaisePropertyChanged("_hotelname");
            }
        }
        
        private string business_name;
        public string _business_name
        {
            get
            {
                return this.business_name;
            }
            set
            {
                this.business_name = value;
                RaisePropertyChanged("_business_name");
            }
        }

        /// <summary>
        /// Stored as given; nothing here checks its format.
        /// </summary>
        private string third_order_no;
        public string _third_order_no
        {
            get
            {
                return this.third_order_no;
            }
            set
            {
                this.third_order_no = value;
                RaisePropertyChanged("_third_order_no");
            }
        }

        private THAccountBook AccountBook;

        /// <summary>
        /// Same lazy pattern as _UnitAccount: a read never returns null. Setting a new book raises
        /// _AccountBook so bindings on its members re-read from the new instance.
        /// </summary>
        public THAccountBook _AccountBook
        {
            get
            {
                if (AccountBook ==null)
                {
                    AccountBook= new THAccountBook();
                }

                return this.AccountBook;
            }
            set
            {
                this.AccountBook = value;
                RaisePropertyChanged("_AccountBook");
            }
        }
    }
}

/*
 * Combines a selection flag, a name, a room number and a nullable amount with a THUnitAccount and
 * a TUHistoryOrder record into one bindable row. Every setter calls RaisePropertyChanged with its
 * property's name.
 */
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Hotel;


namespace Model.UserModels
{
    public class MedRakeBackModel : ModelsBase
    {
        private bool ischecked=false;

        public bool _IsChecked
        {
            get { return ischecked; }
            set { ischecked = value;
            RaisePropertyChanged("_IsChecked");
            }
        }

        private string medi_name;
        public string _medi_name
        {
            get { return medi_name; }
            set { medi_name = value;
            RaisePropertyChanged("_medi_name");
            }
        }

        private THUnitAccount medrakeback;

        /// <summary>
        /// Never returns null: a null field is filled with a new empty THUnitAccount on read,
        /// without raising a change notification; _uHisOrder follows the same rule with
        /// TUHistoryOrder.
        /// </summary>
        public THUnitAccount _uMedRakeBack
        {
            get
            {
                if (medrakeback == null)
                {
                    medrakeback = new THUnitAccount();
                }
                return medrakeback; }
            set { medrakeback =value ;
            RaisePropertyChanged("_uMedRakeBack");
            }
        }

        private TUHistoryOrder hisorder;

        public TUHistoryOrder _uHisOrder
        {
            get
            {
                if (hisorder == null)
                {
                    hisorder = new TUHistoryOrder();
                }
                return hisorder;
            }
            set { hisorder = value;
            RaisePropertyChanged("_uHisOrder");
            }
        }

        private  string room_no;

        public string _room_no
        {
            get { return room_no; }
            set { room_no = value;
            RaisePropertyChanged("_room_no");
            }
        }

        /// <summary>
        /// Nullable, so a missing amount can be told apart from zero; it stays null until a value
        /// is set.
        /// </summary>
        private decimal? gzmoney;

        public  decimal? _gzmoney
        {
            get { return gzmoney; }
            set { gzmoney = value;
                RaisePropertyChanged("_gzmoney");
            }
        }
    }
}

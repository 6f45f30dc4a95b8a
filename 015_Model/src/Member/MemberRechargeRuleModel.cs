/*
 * Groups a hotel name with one current object each of TMActivities, TMAmountPresentRule,
 * TMStoreValueMode and TUMemberType. It also holds lists of member types, store-value modes and
 * amount-present rules, plus two lists of removed modes and rules. The single objects and the
 * three main lists are created lazily: their getters substitute a new empty instance whenever the
 * field is null. The two delete lists are initialised at declaration and returned as-is. Every
 * setter calls RaisePropertyChanged with the property's name; creating an instance inside a getter
 * does not.
 */
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;


namespace Model.Member
{
    public class MemberRechargeRuleModel : ModelsBase
    {
        #region local field
        /// <summary>
        /// _HotelName has neither a lazy fallback nor an initializer, so HotelName stays null until
        /// it is set.
        /// </summary>
        private string _HotelName;
        private TMActivities _tmActivities;
        private TMAmountPresentRule _tmAmountPresentRule;
        private TMStoreValueMode _tmStoreValueMode;
        private TUMemberType _tuMemberType;

        private ObservableCollection<TUMemberType> _tuMemberTypesList;
        private ObservableCollection<TMStoreValueMode> _tmStoreValueModeList;
        private ObservableCollection<TMAmountPresentRule> _tmAmountPresentRuleList;
        #endregion
        #region property
        public string HotelName
        {
            get { return _HotelName; }
            set
            {
                _HotelName = value;
                RaisePropertyChanged("HotelName");
            }
        }
        public TMActivities TMActivities
        {
            get { return _tmActivities ?? (_tmActivities = new TMActivities()); }
            set
            {
                _tmActivities = value;
                RaisePropertyChanged("TMActivities");
            }
        }
        public TMAmountPresentRule TMAmountPresentRule
        {
            get { return _tmAmountPresentRule ?? (_tmAmountPresentRule = new TMAmountPresentRule()); }
            set
            {
                _tmAmountPresentRule = value;
                RaisePropertyChanged("TMAmountPresentRule");
            }
        }
        public TMStoreValueMode TMStoreValueMode
        {
            get { return _tmStoreValueMode ?? (_tmStoreValueMode = new TMStoreValueMode()); }
            set
            {
                _tmStoreValueMode = value;
                RaisePropertyChanged("TMStoreValueMode");
            }
        }
        /// <summary>
        /// The current TUMemberType object is independent of TuMemberTypesList. Setting it neither
        /// adds it to that list nor selects it there.
        /// </summary>
        public TUMemberType TUMemberType
        {
            get { return _tuMemberType ?? (_tuMemberType = new TUMemberType()); }
            set
            {
                _tuMemberType = value;
                RaisePropertyChanged("TUMemberType");
            }
        }
        public ObservableCollection<TUMemberType> TuMemberTypesList
        {
            // On the first read with a null field, a new empty collection is created and stored.
            // Later reads return that same collection, so items added before any setter call are
            // kept.
            get { return _tuMemberTypesList ?? (_tuMemberTypesList = new ObservableCollection<TUMemberType>()); }
            set
            {
                _tuMemberTypesList = value;
                RaisePropertyChanged("TuMemberTypesList");
            }
        }
        public ObservableCollection<TMStoreValueMode> TmStoreValueModeList
        {
            get { return _tmStoreValueModeList ?? (_tmStoreValueModeList = new ObservableCollection<TMStoreValueMode>()); }
            set
            {
                _tmStoreValueModeList = value;
                RaisePropertyChanged("TmStoreValueModeList");
            }
        }
        public ObservableCollection<TMAmountPresentRule> TmAmountPresentRuleList
        {
            get { return _tmAmountPresentRuleList ?? (_tmAmountPresentRuleList = new ObservableCollection<TMAmountPresentRule>()); }
            set
            {
                _tmAmountPresentRuleList = value;
                RaisePropertyChanged("TmAmountPresentRuleList");
            }
        }

        /// <summary>
        /// This list is kept apart from TmStoreValueModeList. Adding an item here does not remove
        /// it from that list, so code that moves a mode between the two must do both steps. Because
        /// there is no lazy fallback, assigning null leaves the getter returning null.
        /// </summary>
        private ObservableCollection<TMStoreValueMode> _tmStoreValueModeDeleteList = new ObservableCollection<TMStoreValueMode>();
        public ObservableCollection<TMStoreValueMode> TmStoreValueModeDeleteList
        {
            get { return _tmStoreValueModeDeleteList; }
            set
            {
                _tmStoreValueModeDeleteList = value;
                RaisePropertyChanged("TmStoreValueModeDeleteList");
            }
        }
        /// <summary>
        /// This list has the same shape as TmStoreValueModeDeleteList but holds TMAmountPresentRule
        /// items. It is independent of that list and of TmAmountPresentRuleList.
        /// </summary>
        private ObservableCollection<TMAmountPresentRule> _tmAmountPresentRuleDeleteList = new ObservableCollection<TMAmountPresentRule>();
        public ObservableCollection<TMAmountPresentRule> TmAmountPresentRuleDeleteList
        {
            get { return _tmAmountPresentRuleDeleteList; }
            set
            {
                _tmAmountPresentRuleDeleteList = value;
                RaisePropertyChanged("TmAmountPresentRuleDeleteList");
            }
        }
        #endregion
    }
    
}

/*
 * View model for a paged list of call fee settings, filtered by area number, area name, call type
 * and delete state. The constructor fills the type choices and loads the first page. Refresh runs
 * through AsyncLoadData: it rebuilds queryCondition from the bound filters, calls
 * SearchCallFeeSetting, then publishes Page and its List while IsBusy is set. Update flips one
 * record's IsDelete flag on the server and reports the outcome in a message.
 */
using System;
using System.Collections.Generic;
using Model.Common;
using MELREVIO.Server.NewModel.User;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Utils;
using System.Collections;
using MELREVIO.Client.Services;
using Common.Event;
using Common.ViewModelBase;

namespace Common.TelephoneFee.ViewModel
{
    public class AreaSettingVM : BaseViewModel
    {
        #region private
        /// <summary>
        /// Replaced by GetQueryCondition at the start of each Refresh, so each load uses the filter
        /// values current at that moment.
        /// </summary>
        Hashtable queryCondition;
        private string _AreaNumber;
        private string _AreName;

        private Type _SelectType;
        private ObservableCollection<Type> _typeList = null;

        private DataPage<TUCallFeeSetting> _page;
        private ObservableCollection<TUCallFeeSetting> _UCallFeeSetting = null;
        private TUCallFeeSetting _SelectUCallFeeSetting = null;
        #endregion

        #region public

        /// <summary>
        /// Entry for the call type selector. The placeholder has a null TypeId, which is sent as a
        /// null "Type" value.
        /// </summary>
        public class Type
        {
            public int? TypeId { get; set; }
            public string TypeName { get; set; }
        }

        public string AreaNumber
        {
            get { return _AreaNumber; }
            set { _AreaNumber = value; RaisePropertyChanged("AreaNumber"); }
        }
        public string AreName
        {
            get { return _AreName; }
            set { _AreName = value; RaisePropertyChanged("AreName"); }
        }
        public Type SelectType
        {
            // The lazy getters return an empty object or collection in place of null, so
            // SelectType.TypeId and TypeList can be read before Init runs.
            get { return _SelectType ?? (_SelectType = new Type()); }
            set { _SelectType = value; RaisePropertyChanged("SelectType"); }
        }
        public ObservableCollection<Type> TypeList
        {
            get { return _typeList ?? (_typeList = new ObservableCollection<Type>()); }
            set { _typeList = value; RaisePropertyChanged("TypeList"); }
        }

        /// <summary>
        /// A value of 1 sends a null IsDelete filter. Any other value, including the initial 0,
        /// sends IsDelete 0.
        /// </summary>
        private int? _ChkChecked=0;

        public int? ChkChecked
        {
            get { return _ChkChecked; }
            set { _ChkChecked = value;RaisePropertyChanged("ChkChecked"); }
        }

        public DataPage<TUCallFeeSetting> Page
        {
            get { return _page ?? (_page = new DataPage<TUCallFeeSetting>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }
        public ObservableCollection<TUCallFeeSetting> UCallFeeSetting
        {
            get { return _UCallFeeSetting ?? (_UCallFeeSetting = new ObservableCollection<TUCallFeeSetting>()); }
            set { _UCallFeeSetting = value; RaisePropertyChanged("UCallFeeSetting"); }
        }
        public TUCallFeeSetting SelectUCallFeeSetting
        {
            get { return _SelectUCallFeeSetting; }
            set { _SelectUCallFeeSetting = value; RaisePropertyChanged("SelectUCallFeeSetting"); }
        }

        #endregion

        #region structor

        /// <summary>
        /// Init runs first so the first query uses the placeholder type and sends a null Type.
        /// </summary>
        public AreaSettingVM()
        {
            Init();
            Refresh(Constants.PageIndex,Constants.Pagesize);
        }
        /// <summary>
        /// Clears before adding so repeated calls do not duplicate entries. Ends with the
        /// placeholder selected.
        /// </summary>
        public void Init()
        {
            TypeList.Clear();
            TypeList.Add(new Type()
            {
                TypeId = null,
                TypeName = "请选择"
            });
            TypeList.Add(new Type()
            {
                TypeId = 1,
                TypeName = "本地通话"
            });
            TypeList.Add(new Type()
            {
                TypeId = 2,
                TypeName = "国内长途"
            });
            TypeList.Add(new Type()
            {
                TypeId = 3,
                TypeName = "国际长途"
            });
            SelectType = TypeList[0];
        }
        /// <summary>
        /// The first delegate builds the condition and fetches the page. The second delegate clears
        /// IsBusy.
        /// </summary>
        public void Refresh(int pageindex, int pagesize)
        {
            IsBusy = true;
            AsyncLoadData asyncLoadDate = new AsyncLoadData();
            asyncLoadDate.LoadData(() =>
            {
                GetQueryCondition();
                Page = ServiceConnect.UserConnect.SearchCallFeeSetting(queryCondition, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
                UCallFeeSetting = Page.List;
            }, () =>
            {
                IsBusy = false;
            });
        }
        /// <summary>
        /// Each key is always added, even when its value is null. Empty text boxes therefore send
        /// null or empty strings rather than omitting the key.
        /// </summary>
        private void GetQueryCondition()
        {
            queryCondition = new Hashtable();
            queryCondition.Add("AreaNumber", AreaNumber);
            queryCondition.Add("AreName",AreName);
            queryCondition.Add("Type", SelectType.TypeId);
            // The (int?) cast gives both branches of the conditional the type int?, since null and
            // a plain 0 share no type.
            queryCondition.Add("IsDelete", ChkChecked == 1 ? null : (int?)0);
        }
        /// <summary>
        /// Sends a new object carrying only Id and the flipped flag: IsDelete 0 becomes 1, and any
        /// other value becomes 0. A result above 0 counts as success. A success or error message is
        /// shown either way, and the list is not reloaded here.
        /// </summary>
        public bool Update(TUCallFeeSetting setting)
        {
            bool flag = false;
            TUCallFeeSetting modify = new TUCallFeeSetting();
            modify.Id = setting.Id;
            modify.IsDelete = setting.IsDelete == 0 ? 1 : 0;
            if (ServiceConnect.UserConnect.UpdateCallFeeSetting(modify) > 0)
            {
                flag = true;
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
            }
            return flag;
        }

        #endregion
    }
}

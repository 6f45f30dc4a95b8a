/*
 * Loads the preset reason remarks of one reason type, resolved from a display name, for the
 * current hotel and site. It lets the user build a remark by clicking presets: the first click
 * sets the text and each later click appends with "、".
 */
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Shared.BaseModel;
using System.Collections.ObjectModel;

namespace ALMERO.FrontManage.ViewModel
{
    public class OrderRemarkVM : BaseViewModel
    {
        public bool flag;
        /// <summary>
        /// The default argument selects the order-remark reason type. Each preset longer than seven
        /// characters, for example one with eight, is flagged with IsShowTool.
        /// </summary>
        public OrderRemarkVM(string str= "客单备注")
        {
            //查询字段名称
            string enumName = ALMERO.Common.EnumType.ReasonRemarkType.GetEnumName<ALMERO.Common.EnumType.ReasonRemarkType.ReasonEnum>(str);
            ReasonList = ServiceConnect.SysConnect.SearchReasonRemark(new ReasonRemarkModel
            {
                ReasonTypeCode = enumName,
                HotelCode = User.GetSiteCode().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode
            });

            foreach (var item in ReasonList)
            {
                if (item.ReasonDetails.Length>7)
                {
                    item.IsShowTool = true;
                }
            }

        }


        private ObservableCollection<ReasonRemarkModel> _reasonList;
        public ObservableCollection<ReasonRemarkModel> ReasonList
        {
            get
            {
                // Created empty on first read, so bindings never see null.
                return _reasonList ?? (_reasonList = new ObservableCollection<ReasonRemarkModel>());
            }
            set
            {
                _reasonList = value;
                this.RaisePropertyChanged("ReasonList");
            }
        }

        private ReasonRemarkModel _reasonItem;
        public ReasonRemarkModel ReasonItem
        {
            get
            {
                return _reasonItem ?? (_reasonItem = new ReasonRemarkModel());
            }
            set
            {
                _reasonItem = value;
                this.RaisePropertyChanged("ReasonItem");
            }
        }

        /// <summary>
        /// 输入原因
        /// </summary>
        private string _Remark;

        public string Remark
        {
            get
            {
                return _Remark;
            }
            set
            {
                _Remark = value;

                this.RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// A new command is returned on every access.
        /// </summary>
        public RelayCommand<object> ClickRemark
        {
            get
            {
                return new RelayCommand<object>(ClickRemarkCom);
            }
        }

        /// <summary>
        /// An empty Remark takes the clicked preset's text; otherwise the text is appended. For
        /// example, clicking "A" and then "B" gives "A、B", and a Remark typed by hand is kept in
        /// front.
        /// </summary>
        public void ClickRemarkCom(object o)
        {
            ReasonRemarkModel item = o as ReasonRemarkModel;
            if (string.IsNullOrEmpty(Remark))
            {
                Remark = item.ReasonDetails;
            }
            else
            {
                Remark = Remark + "、" + item.ReasonDetails;
            }
        }
    }
}

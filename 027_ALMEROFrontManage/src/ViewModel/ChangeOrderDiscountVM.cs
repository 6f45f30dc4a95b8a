/*
 * Dialog view model for giving a bill a discount. The value is either a whole percentage typed in
 * or one taken from a member type. Construction loads the site's enabled member types and picks
 * the first one. ConfirmCommandFunc then works out Discount, sets Flag and closes the host window,
 * so a caller can read Discount once Flag is true.
 */
using ALMERO.Common;
using ALMERO.SvcModel.Member;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// 账单打折窗口的VM
    /// </summary>
    public class ChangeOrderDiscountVM : BaseViewModel
    {
        #region Property
        /// <summary>
        /// Becomes true only when ConfirmCommandFunc reaches the end, just before the window
        /// closes.
        /// </summary>
        public bool Flag=false;
        /// <summary>
        /// The window passed to the constructor, which the confirm command closes.
        /// </summary>
        private Window _hostWindow = null;

        /// <summary>
        /// 确定命令
        /// </summary>
        private ICommand _confirmCommand;
        
        /// <summary>
        /// 输入的折扣
        /// </summary>
        private int _discount = 0;

        /// <summary>
        /// 是输入的折扣呢还是输入会员类型
        /// </summary>
        private bool _isSelectedDishcoutRbt = false;

        /// <summary>
        /// 会员类型的列表
        /// </summary>
        private ObservableCollection<MemberTypeInterestModel> _memberTypelList;

        /// <summary>
        /// 选择的会员类型
        /// </summary>
        private MemberTypeInterestModel _selectMemberType;
        #endregion

        #region 构造函数
        public ChangeOrderDiscountVM(Window window)
        {
            this._hostWindow = window;
            this.Init();
        }
        #endregion

        #region 属性
        /// <summary>
        /// 输入的折扣
        /// </summary>
        public int Discount
        {
            get { return this._discount; }
            set { this._discount = value; RaisePropertyChanged("Discount"); }
        }

        /// <summary>
        /// 是输入的折扣呢还是输入会员类型
        /// </summary>
        public bool IsSelectedDishcoutRbt
        {
            get { return this._isSelectedDishcoutRbt; }
            set { this._isSelectedDishcoutRbt = value; RaisePropertyChanged("IsSelectedDishcoutRbt"); }
        }

        /// <summary>
        /// 会员类型的列表
        /// </summary>
        public ObservableCollection<MemberTypeInterestModel> MemberTypelList
        {
            // Never returns null; a missing list is replaced by an empty one on first read.
            get { if (_memberTypelList == null) _memberTypelList = new ObservableCollection<MemberTypeInterestModel>(); return this._memberTypelList; }
            set { this._memberTypelList = value; RaisePropertyChanged("MemberTypelList"); }
        }

        /// <summary>
        /// 选择的会员类型
        /// </summary>
        public MemberTypeInterestModel SelectMemberType
        {
            // A null selection is replaced by an empty MemberTypeInterestModel on read. When Init
            // finds no member types, the first later read creates that empty model.
            get { if (this._selectMemberType == null) this._selectMemberType = new MemberTypeInterestModel(); return this._selectMemberType; }
            set { this._selectMemberType = value; RaisePropertyChanged("SelectMemberType"); }
        }
        #endregion

        #region Command
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            MemberTypeModel model = new MemberTypeModel();
            model.SiteCode = User.GetSiteCode().SiteCode;
            model.IsDisabled = 0;
            // Only types with IsDisabled 0 for the current site are loaded. Typed-discount mode is
            // the starting choice.
            this.MemberTypelList = ALMERO.Services.ServiceConnect.SysConnect.SearchMemberTypeInterestForList(model);
            this.SelectMemberType = this.MemberTypelList.FirstOrDefault();
            this.IsSelectedDishcoutRbt = true;
           
        }
        public ICommand ConfirmCommand
        {
            get { return this._confirmCommand ?? (this._confirmCommand = new GalaSoft.MvvmLight.Command.RelayCommand(this.ConfirmCommandFunc)); }
        }

        /// <summary>
        /// 确定命令
        /// </summary>
        private void ConfirmCommandFunc()
        {
             if (this.IsSelectedDishcoutRbt)
            {
                // Both ends are allowed: 0 and 100 pass, while 101 or -1 show the warning and keep
                // the dialog open.
                if (this.Discount < 0 || this.Discount > 100)
                {
                    NotificationShow.ShowWarningBox("请正确输入折扣,折扣只能为0-100的整数");
                    return;
                }
            }
            else
            {
                if (this.SelectMemberType == null)
                {
                    NotificationShow.ShowWarningBox("请选择会员类型");
                }
                // Only PreferentialWay 2 takes the member type's discount, with null read as 100,
                // so 85 gives Discount 85. Every other way gives 100.
                if (this.SelectMemberType.PreferentialWay == 2)                
                {
                    this.Discount = (int)(this.SelectMemberType.Discount == null ? 100 : this.SelectMemberType.Discount);
                }
                else
                {
                    this.Discount = 100;
                }
            }
            this.Flag = true;
            this._hostWindow.Close();
        }
        #endregion
    }
}

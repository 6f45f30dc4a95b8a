// 补写：首次提交缺少此类（ALMERO.SvcModel.User.YUOrderDishes），按调用方（009 FrontConnect，020 MarketingConnect、AddCouponVerificateVm，022 IYUOrderService、IYUOrderDishesService 等，027 AccountsOrderVM 等点菜、结账视图模型，035 YUOrderDetail 等）写出。
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 订单点菜明细（补写：原工程缺此类；一行点菜，套餐明细和做法也用同一类型放在
    /// MenuDishDetail、CookList 中；金额、单价以分计。只含调用方用到的成员）
    /// </summary>
    [Serializable]
    public class YUOrderDishes : BaseViewModel
    {
        /// <summary>
        /// Each property repeats the same shape: a backing field, a getter that returns it, and a
        /// setter that stores it and raises RaisePropertyChanged with the property name. No setter
        /// validates its value, compares it with the old one, or updates any other property. Flags,
        /// amounts and prices therefore stay exactly as callers set them.
        /// </summary>
        private Nullable<Int64> _id;
        /// <summary>
        /// Id
        /// </summary>
        public Nullable<Int64> Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        private String _orderNo;
        /// <summary>
        /// 订单号
        /// </summary>
        public String OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; RaisePropertyChanged("OrderNo"); }
        }

        private String _dishCode;
        /// <summary>
        /// 菜品编码
        /// </summary>
        public String DishCode
        {
            get { return _dishCode; }
            set { _dishCode = value; RaisePropertyChanged("DishCode"); }
        }

        /// <summary>
        /// DishFlag is a nullable short, so a row with no flag set reads as null rather than 0. A
        /// test such as DishFlag == 0 is false for null, which means an unset row is not matched as
        /// a main dish by an equality check.
        /// </summary>
        private Nullable<Int16> _dishFlag;
        /// <summary>
        /// 菜品标记：0 主菜，9 套餐明细，10 做法
        /// </summary>
        public Nullable<Int16> DishFlag
        {
            get { return _dishFlag; }
            set { _dishFlag = value; RaisePropertyChanged("DishFlag"); }
        }

        private String _dishName;
        /// <summary>
        /// 菜品名称
        /// </summary>
        public String DishName
        {
            get { return _dishName; }
            set { _dishName = value; RaisePropertyChanged("DishName"); }
        }

        /// <summary>
        /// ViewAmount and Amount are separate decimal fields, and setting one does not change the
        /// other. Because they are decimal, they can hold fractional quantities such as 0.5, unlike
        /// the Int32 OrderNumber.
        /// </summary>
        private Nullable<Decimal> _viewAmount;
        /// <summary>
        /// 显示数量
        /// </summary>
        public Nullable<Decimal> ViewAmount
        {
            get { return _viewAmount; }
            set { _viewAmount = value; RaisePropertyChanged("ViewAmount"); }
        }

        private Nullable<Decimal> _amount;
        /// <summary>
        /// 数量
        /// </summary>
        public Nullable<Decimal> Amount
        {
            get { return _amount; }
            set { _amount = value; RaisePropertyChanged("Amount"); }
        }

        /// <summary>
        /// Price, DishPrice, DishMemberPrice, DiscountPrice and SumMoney are independent int?
        /// fields. Changing Price, Amount or Discount here does not recompute DiscountPrice or
        /// SumMoney, so code that edits a row must set those derived amounts itself.
        /// </summary>
        private Nullable<Int32> _price;
        /// <summary>
        /// 单价（分）
        /// </summary>
        public Nullable<Int32> Price
        {
            get { return _price; }
            set { _price = value; RaisePropertyChanged("Price"); }
        }

        private Nullable<Int32> _dishPrice;
        /// <summary>
        /// 菜品单价（分），加一份时按它累加金额
        /// </summary>
        public Nullable<Int32> DishPrice
        {
            get { return _dishPrice; }
            set { _dishPrice = value; RaisePropertyChanged("DishPrice"); }
        }

        private Nullable<Int32> _dishMemberPrice;
        /// <summary>
        /// 菜品会员价（分），null 表示没有会员价
        /// </summary>
        public Nullable<Int32> DishMemberPrice
        {
            get { return _dishMemberPrice; }
            set { _dishMemberPrice = value; RaisePropertyChanged("DishMemberPrice"); }
        }

        private Nullable<Int32> _discount;
        /// <summary>
        /// 折扣（百分数，100 为不打折）
        /// </summary>
        public Nullable<Int32> Discount
        {
            get { return _discount; }
            set { _discount = value; RaisePropertyChanged("Discount"); }
        }

        private Nullable<Int32> _discountPrice;
        /// <summary>
        /// 折后价（分）
        /// </summary>
        public Nullable<Int32> DiscountPrice
        {
            get { return _discountPrice; }
            set { _discountPrice = value; RaisePropertyChanged("DiscountPrice"); }
        }

        /// <summary>
        /// DiscountWay and DiscountReason are stored without any link to Discount. A row can carry
        /// a reason or a way while Discount is null, or the reverse.
        /// </summary>
        private Nullable<Int16> _discountWay;
        /// <summary>
        /// 打折方式
        /// </summary>
        public Nullable<Int16> DiscountWay
        {
            get { return _discountWay; }
            set { _discountWay = value; RaisePropertyChanged("DiscountWay"); }
        }

        private String _discountReason;
        /// <summary>
        /// 打折原因
        /// </summary>
        public String DiscountReason
        {
            get { return _discountReason; }
            set { _discountReason = value; RaisePropertyChanged("DiscountReason"); }
        }

        /// <summary>
        /// IsDiscount, IsOutwarehouse, IsWeighDish, IsWeigh and ReturnDishesFlag are Int32 flags,
        /// while IsWaiting, IsGiving and the other Is* flags are Int16. Copying an Int16 flag into
        /// an Int32 one converts implicitly, but the opposite direction needs an explicit cast.
        /// </summary>
        private Nullable<Int32> _isDiscount;
        /// <summary>
        /// 是否可打折
        /// </summary>
        public Nullable<Int32> IsDiscount
        {
            get { return _isDiscount; }
            set { _isDiscount = value; RaisePropertyChanged("IsDiscount"); }
        }

        private String _cookingRemark;
        /// <summary>
        /// 做法备注
        /// </summary>
        public String CookingRemark
        {
            get { return _cookingRemark; }
            set { _cookingRemark = value; RaisePropertyChanged("CookingRemark"); }
        }

        private String _cookAndRemark;
        /// <summary>
        /// 做法及备注的显示文字
        /// </summary>
        public String CookAndRemark
        {
            get { return _cookAndRemark; }
            set { _cookAndRemark = value; RaisePropertyChanged("CookAndRemark"); }
        }

        /// <summary>
        /// CookAndDishGuid is only a string. Nothing in this class checks that the rows in CookList
        /// carry the same value as the dish they belong to.
        /// </summary>
        private String _cookAndDishGuid;
        /// <summary>
        /// 菜品与做法的绑定Guid
        /// </summary>
        public String CookAndDishGuid
        {
            get { return _cookAndDishGuid; }
            set { _cookAndDishGuid = value; RaisePropertyChanged("CookAndDishGuid"); }
        }

        private Nullable<Int16> _isWaiting;
        /// <summary>
        /// 是否等叫
        /// </summary>
        public Nullable<Int16> IsWaiting
        {
            get { return _isWaiting; }
            set { _isWaiting = value; RaisePropertyChanged("IsWaiting"); }
        }

        /// <summary>
        /// IsGiving and GivingReason are set separately, so a row can hold a reason with IsGiving
        /// unset, or the reverse. The IsGiving setter also does not consult IsAllowGive.
        /// </summary>
        private Nullable<Int16> _isGiving;
        /// <summary>
        /// 是否赠送
        /// </summary>
        public Nullable<Int16> IsGiving
        {
            get { return _isGiving; }
            set { _isGiving = value; RaisePropertyChanged("IsGiving"); }
        }

        private String _givingReason;
        /// <summary>
        /// 赠送原因
        /// </summary>
        public String GivingReason
        {
            get { return _givingReason; }
            set { _givingReason = value; RaisePropertyChanged("GivingReason"); }
        }

        private Nullable<Int16> _isAllowGive;
        /// <summary>
        /// 是否允许赠送
        /// </summary>
        public Nullable<Int16> IsAllowGive
        {
            get { return _isAllowGive; }
            set { _isAllowGive = value; RaisePropertyChanged("IsAllowGive"); }
        }

        private String _dishTypeCode;
        /// <summary>
        /// 菜品类别编码
        /// </summary>
        public String DishTypeCode
        {
            get { return _dishTypeCode; }
            set { _dishTypeCode = value; RaisePropertyChanged("DishTypeCode"); }
        }

        private String _dishTypeName;
        /// <summary>
        /// 菜品类别名称
        /// </summary>
        public String DishTypeName
        {
            get { return _dishTypeName; }
            set { _dishTypeName = value; RaisePropertyChanged("DishTypeName"); }
        }

        private String _unitTitle;
        /// <summary>
        /// 单位
        /// </summary>
        public String UnitTitle
        {
            get { return _unitTitle; }
            set { _unitTitle = value; RaisePropertyChanged("UnitTitle"); }
        }

        /// <summary>
        /// TurnInDishFlag and TurnOutDishFlag are independent nullable flags. The class does not
        /// stop both from being set on the same row.
        /// </summary>
        private Nullable<Int16> _turnInDishFlag;
        /// <summary>
        /// 转入菜标记
        /// </summary>
        public Nullable<Int16> TurnInDishFlag
        {
            get { return _turnInDishFlag; }
            set { _turnInDishFlag = value; RaisePropertyChanged("TurnInDishFlag"); }
        }

        private Nullable<Int16> _turnOutDishFlag;
        /// <summary>
        /// 转出菜标记
        /// </summary>
        public Nullable<Int16> TurnOutDishFlag
        {
            get { return _turnOutDishFlag; }
            set { _turnOutDishFlag = value; RaisePropertyChanged("TurnOutDishFlag"); }
        }

        /// <summary>
        /// ReturnDishesFlag is nullable, so an unset row reads as null, which is distinct from 0.
        /// An equality test against 0 does not match it.
        /// </summary>
        private Nullable<Int32> _returnDishesFlag;
        /// <summary>
        /// 退菜状态：1已退，0未退
        /// </summary>
        public Nullable<Int32> ReturnDishesFlag
        {
            get { return _returnDishesFlag; }
            set { _returnDishesFlag = value; RaisePropertyChanged("ReturnDishesFlag"); }
        }

        private String _operator;
        /// <summary>
        /// 操作员
        /// </summary>
        public String Operator
        {
            get { return _operator; }
            set { _operator = value; RaisePropertyChanged("Operator"); }
        }

        private String _modifier;
        /// <summary>
        /// 修改人
        /// </summary>
        public String Modifier
        {
            get { return _modifier; }
            set { _modifier = value; RaisePropertyChanged("Modifier"); }
        }

        private Nullable<Int32> _sumMoney;
        /// <summary>
        /// 金额（分）
        /// </summary>
        public Nullable<Int32> SumMoney
        {
            get { return _sumMoney; }
            set { _sumMoney = value; RaisePropertyChanged("SumMoney"); }
        }

        private Nullable<Int32> _isOutwarehouse;
        /// <summary>
        /// 是否出库
        /// </summary>
        public Nullable<Int32> IsOutwarehouse
        {
            get { return _isOutwarehouse; }
            set { _isOutwarehouse = value; RaisePropertyChanged("IsOutwarehouse"); }
        }

        /// <summary>
        /// RelaId has the same Int64? type as Id. Nothing here checks that it refers to an existing
        /// row.
        /// </summary>
        private Nullable<Int64> _relaId;
        /// <summary>
        /// 关联菜品Id
        /// </summary>
        public Nullable<Int64> RelaId
        {
            get { return _relaId; }
            set { _relaId = value; RaisePropertyChanged("RelaId"); }
        }

        /// <summary>
        /// SurplusAmount is stored on its own and is not recalculated when Amount changes.
        /// </summary>
        private Nullable<Decimal> _surplusAmount;
        /// <summary>
        /// 剩余数量
        /// </summary>
        public Nullable<Decimal> SurplusAmount
        {
            get { return _surplusAmount; }
            set { _surplusAmount = value; RaisePropertyChanged("SurplusAmount"); }
        }

        private String _menuCode;
        /// <summary>
        /// 套餐编码
        /// </summary>
        public String MenuCode
        {
            get { return _menuCode; }
            set { _menuCode = value; RaisePropertyChanged("MenuCode"); }
        }

        /// <summary>
        /// MenuAndDetailGuid is not checked against the rows in MenuDishDetail. Matching a set menu
        /// to its detail rows relies on whatever values callers assign.
        /// </summary>
        private String _menuAndDetailGuid;
        /// <summary>
        /// 套餐与具体菜品的绑定Guid
        /// </summary>
        public String MenuAndDetailGuid
        {
            get { return _menuAndDetailGuid; }
            set { _menuAndDetailGuid = value; RaisePropertyChanged("MenuAndDetailGuid"); }
        }

        /// <summary>
        /// OrderNumber is an Int32 count, kept separate from the decimal Amount and ViewAmount.
        /// None of the three is derived from the others.
        /// </summary>
        private Nullable<Int32> _orderNumber;
        /// <summary>
        /// 订单菜品数量
        /// </summary>
        public Nullable<Int32> OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; RaisePropertyChanged("OrderNumber"); }
        }

        private String _hotelCode;
        /// <summary>
        /// 酒店编码
        /// </summary>
        public String HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private String _siteCode;
        /// <summary>
        /// 站点编码
        /// </summary>
        public String SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private Nullable<Int32> _isWeighDish;
        /// <summary>
        /// 是否称重菜
        /// </summary>
        public Nullable<Int32> IsWeighDish
        {
            get { return _isWeighDish; }
            set { _isWeighDish = value; RaisePropertyChanged("IsWeighDish"); }
        }

        private Nullable<Int32> _isWeigh;
        /// <summary>
        /// 是否称重 0否 1是
        /// </summary>
        public Nullable<Int32> IsWeigh
        {
            get { return _isWeigh; }
            set { _isWeigh = value; RaisePropertyChanged("IsWeigh"); }
        }

        private String _batchNumber;
        /// <summary>
        /// 批次号
        /// </summary>
        public String BatchNumber
        {
            get { return _batchNumber; }
            set { _batchNumber = value; RaisePropertyChanged("BatchNumber"); }
        }

        /// <summary>
        /// The class does not generate this Guid. It stays null until a caller assigns one.
        /// </summary>
        private String _snackDishGuid;
        /// <summary>
        /// 点菜行Guid（未保存的菜靠它识别）
        /// </summary>
        public String SnackDishGuid
        {
            get { return _snackDishGuid; }
            set { _snackDishGuid = value; RaisePropertyChanged("SnackDishGuid"); }
        }

        private Nullable<Int16> _isTempDish;
        /// <summary>
        /// 是否临时菜
        /// </summary>
        public Nullable<Int16> IsTempDish
        {
            get { return _isTempDish; }
            set { _isTempDish = value; RaisePropertyChanged("IsTempDish"); }
        }

        /// <summary>
        /// IsGroupDish is not synchronized with SelectDishBelong. Changing either one leaves the
        /// other as it was.
        /// </summary>
        private Nullable<Int16> _isGroupDish;
        /// <summary>
        /// 是否团餐内：1 团餐内，null 团餐外
        /// </summary>
        public Nullable<Int16> IsGroupDish
        {
            get { return _isGroupDish; }
            set { _isGroupDish = value; RaisePropertyChanged("IsGroupDish"); }
        }

        private Nullable<Int16> _isMandatory;
        /// <summary>
        /// 是否必点菜
        /// </summary>
        public Nullable<Int16> IsMandatory
        {
            get { return _isMandatory; }
            set { _isMandatory = value; RaisePropertyChanged("IsMandatory"); }
        }

        private Nullable<Int16> _isDelete;
        /// <summary>
        /// 是否删除
        /// </summary>
        public Nullable<Int16> IsDelete
        {
            get { return _isDelete; }
            set { _isDelete = value; RaisePropertyChanged("IsDelete"); }
        }

        private Nullable<Int16> _isHitShelve;
        /// <summary>
        /// 是否上架
        /// </summary>
        public Nullable<Int16> IsHitShelve
        {
            get { return _isHitShelve; }
            set { _isHitShelve = value; RaisePropertyChanged("IsHitShelve"); }
        }

        /// <summary>
        /// IsShowDetail is a plain bool that defaults to false. Setting it raises its notification
        /// but does not create, fill or clear MenuDishDetail.
        /// </summary>
        private Boolean _isShowDetail;
        /// <summary>
        /// 是否显示套餐明细
        /// </summary>
        public Boolean IsShowDetail
        {
            get { return _isShowDetail; }
            set { _isShowDetail = value; RaisePropertyChanged("IsShowDetail"); }
        }

        // 补写：首次提交缺少以下成员，按调用方（027 AccountsOrderVM：赠菜后取消勾选、记赠送时间，最低消费只计 IsMinConsume 不为 0 的菜）写出；
        // IsMinConsume 的取值（0 不计入最低消费）按调用处推定
        private Boolean _isChecked;
        /// <summary>
        /// 是否勾选
        /// </summary>
        public Boolean IsChecked
        {
            // IsChecked defaults to false for a new row, and setting it affects no other field.
            get { return _isChecked; }
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }

        private Nullable<DateTime> _operateTime;
        /// <summary>
        /// 操作时间
        /// </summary>
        public Nullable<DateTime> OperateTime
        {
            get { return _operateTime; }
            set { _operateTime = value; RaisePropertyChanged("OperateTime"); }
        }

        /// <summary>
        /// IsMinConsume is nullable, so a row may hold null as well as 0 or another value. This
        /// class gives null no special meaning.
        /// </summary>
        private Nullable<Int16> _isMinConsume;
        /// <summary>
        /// 是否计入最低消费（0 不计入）
        /// </summary>
        public Nullable<Int16> IsMinConsume
        {
            get { return _isMinConsume; }
            set { _isMinConsume = value; RaisePropertyChanged("IsMinConsume"); }
        }

        /// <summary>
        /// Assigning SelectDishBelong does not check that the value is an element of
        /// SelectDishBelongList. Replacing the list also does not reset or revalidate the current
        /// selection.
        /// </summary>
        private SelectDishBelongModel _selectDishBelong;
        /// <summary>
        /// 所属（团餐内/外）的当前选择
        /// </summary>
        public SelectDishBelongModel SelectDishBelong
        {
            get { return _selectDishBelong; }
            set { _selectDishBelong = value; RaisePropertyChanged("SelectDishBelong"); }
        }

        private List<SelectDishBelongModel> _selectDishBelongList;
        /// <summary>
        /// 所属（团餐内/外）的可选项
        /// </summary>
        public List<SelectDishBelongModel> SelectDishBelongList
        {
            get { return _selectDishBelongList; }
            set { _selectDishBelongList = value; RaisePropertyChanged("SelectDishBelongList"); }
        }

        /// <summary>
        /// The getter creates an empty collection on the first read while the field is null, and it
        /// raises no notification when it does so. After MenuDishDetail = null, which does raise
        /// MenuDishDetail, the next read returns a fresh empty collection instead of null. For
        /// example, a new row reads MenuDishDetail.Count as 0 and keeps returning that same
        /// instance afterwards.
        /// </summary>
        private ObservableCollection<YUOrderDishes> _menuDishDetail;
        /// <summary>
        /// 套餐明细，读时不为 null
        /// </summary>
        public ObservableCollection<YUOrderDishes> MenuDishDetail
        {
            // The ??= style assignment stores the new collection in the field, so repeated reads
            // return the same instance. Items added to it raise CollectionChanged from the
            // collection itself, not a MenuDishDetail property notification.
            get { return _menuDishDetail ?? (_menuDishDetail = new ObservableCollection<YUOrderDishes>()); }
            set { _menuDishDetail = value; RaisePropertyChanged("MenuDishDetail"); }
        }

        /// <summary>
        /// CookList holds the same type, so every cooking row has its own MenuDishDetail and
        /// CookList as well. Walking the tree creates empty collections only on the rows whose
        /// getters are actually read.
        /// </summary>
        private ObservableCollection<YUOrderDishes> _cookList;
        /// <summary>
        /// 做法（每个做法也是一行点菜，DishFlag 为 10），读时不为 null
        /// </summary>
        public ObservableCollection<YUOrderDishes> CookList
        {
            // CookList uses the same lazy pattern as MenuDishDetail: a read never returns null.
            // Assigning null lasts only until the next read, which stores a new empty collection
            // without raising CookList.
            get { return _cookList ?? (_cookList = new ObservableCollection<YUOrderDishes>()); }
            set { _cookList = value; RaisePropertyChanged("CookList"); }
        }
    }
}

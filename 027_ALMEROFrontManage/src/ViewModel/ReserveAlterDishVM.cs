/*
 * Backs a dialog for editing a reserved dish's remark and cooking methods. The constructor loads
 * the dish-remark reasons and the dish's enabled cooking methods for the current hotel and site.
 * It marks the methods the dish already has and shows an indicator when there are none. Clicking a
 * reason appends its text to Dish.Remark. ComfirmCom collects the ticked methods, passes them with
 * the dish to the SelectDishVM given at construction, then sends "CloseReserveAlterDishView".
 */
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    public class ReserveAlterDishVM : BaseViewModel
    {
        private SelectDishVM _selectDishVM;

        /// <summary>
        /// 备注修改
        /// </summary>
        /// <param name="dish"></param>
        /// <param name="selectDishVM"></param>
        public ReserveAlterDishVM(SelectDishInfoModel dish, SelectDishVM selectDishVM)
        {
            // Kept so the confirm command can pass the edited dish back to the dish list.
            _selectDishVM = selectDishVM;
            Dish = dish;

            // Turns the "菜品备注" enum name into the reason type code used to filter the reason list.
            var remarkList =ALMERO.Common.EnumType.ReasonRemarkType.GetEnumName<ALMERO.Common.EnumType.ReasonRemarkType.ReasonEnum>("菜品备注");
            ReasonList = ServiceConnect.SysConnect.SearchReasonRemark(new ReasonRemarkModel { ReasonTypeCode = remarkList , HotelCode = Common.User.GetSiteCode().HotelCode,SiteCode = Common.User.GetSiteCode().SiteCode});

            foreach (var item in ReasonList)
            {
                //这里调整为7个字就可以了
                if (item.ReasonDetails.Length > 7)
                {
                    // Flags reasons longer than seven characters so the view can show their full
                    // text in a tool tip.
                    item.IsShowTool = true;
                }
            }

            //默认做法
            CookList = ServiceConnect.SysConnect.SelectYFDishCookDetailForList(new DishCookingModel
            {
                HotelCode = Common.User.GetSiteCode().HotelCode,
                SiteCode = Common.User.GetSiteCode().SiteCode,
                DishCode=dish.DishCode,
                State=(int)ALMERO.Common.EnumType.DataStateType.DataState.可用
            });

            // Pre-ticks each loaded method whose CookCode matches a DishCode in the dish's current
            // CookList. Codes with no match are ignored.
            dish.CookList.ToList().ForEach(x =>
            {
                var modelCook = CookList.Where(t => t.CookCode == x.DishCode).FirstOrDefault();
                if(modelCook!=null)
                {
                    modelCook.IsSelected = true;
                }
            });
            // Visible only when the dish has no enabled cooking methods, so the view can show that
            // case.
            IsHvaeCook = Visibility.Collapsed;
            if (CookList.Count<=0)
            {
                IsHvaeCook = Visibility.Visible;
            }
        }

        private SelectDishInfoModel _dish;
        /// <summary>
        /// 当前活动选择菜品
        /// </summary>
        public SelectDishInfoModel Dish
        {
            get { return _dish ?? (_dish = new SelectDishInfoModel()); }
            set { _dish = value; RaisePropertyChanged("Dish"); }
        }
        
        private ObservableCollection<ReasonRemarkModel> _reasonList;

        /// <summary>
        /// 退菜原因集合
        /// </summary>
        public ObservableCollection<ReasonRemarkModel> ReasonList
        {
            get { return _reasonList ?? (_reasonList = new ObservableCollection<ReasonRemarkModel>()); }
            set { _reasonList = value; RaisePropertyChanged("ReasonList"); }
        }

        private ObservableCollection<DishCookingDetailModel> _CookList;
        /// <summary>
        /// 做法
        /// </summary>
        public ObservableCollection<DishCookingDetailModel> CookList
        {
            get
            {
                return _CookList ?? (_CookList = new ObservableCollection<DishCookingDetailModel>());
            }
            set
            {
                _CookList = value;
                RaisePropertyChanged("CookList");
            }
        }

        private Visibility _IsHvaeCook;
        public Visibility IsHvaeCook
        {
            get
            {
                return _IsHvaeCook;
            }
            set
            {
                _IsHvaeCook = value;
                RaisePropertyChanged("IsHvaeCook");
            }
        }

        /// <summary>
        /// 选择的做法
        /// </summary>
        public List<DishCookingDetailModel> CheckedCookList { get; set; }
        
        #region 退菜
        /// <summary>
        /// 预定退菜原因选中事件
        /// </summary>
        public MELREVIO.Shared.BaseModel.RelayCommand _ComfirmCom;
        public ICommand ComfirmCom
        {
            get { return _ComfirmCom ?? (_ComfirmCom = new MELREVIO.Shared.BaseModel.RelayCommand(para => { comfirmMehtod(); })); }
        }
        private void comfirmMehtod()
        {
            //获取选择的做法
            CheckedCookList =new List<DishCookingDetailModel>();
            foreach (var item in CookList)
            {
                if(item.IsSelected)
                {
                    CheckedCookList.Add(item);
                }
            }
            
            // The dish and its ticked methods go back to SelectDishVM before the dialog is closed.
            _selectDishVM.AlterDish(Dish, CheckedCookList);
            
            // The view listens for this string to close itself.
            Messenger.Default.Send<string>("CloseReserveAlterDishView");
        }

        public RelayCommand<object> ClickRemark
        {
            // A new command object is created on every read.
            get { return new RelayCommand<object>(ClickRemarkCom); }
        }
        public void ClickRemarkCom(object o)
        {
            // The parameter is expected to be the clicked ReasonRemarkModel.
            ReasonRemarkModel reasonRemark = o as ReasonRemarkModel;

            //都为空先进行重新赋值
            if (string.IsNullOrEmpty(Dish.Remark))
            {
                Dish.Remark = reasonRemark.ReasonDetails;
            }
            else
            {
                // Reasons are joined with "、". For example, remark "少辣" plus reason "加冰" gives
                // "少辣、加冰".
                Dish.Remark += "、" +reasonRemark.ReasonDetails;
            }
        }
        #endregion
    }
}

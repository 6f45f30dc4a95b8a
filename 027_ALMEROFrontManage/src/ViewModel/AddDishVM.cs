/*
 * View model for adding dishes to an open order. SelectDishCom opens the SelectDish dialog and
 * takes over the dishes it returns, and execDelete removes rows from that list. SaveComm checks
 * every dish against today's sell-out records for the site. If all pass, it builds a YUOperation
 * log entry, sets flag and sends "CloseAddDish" through the MvvmLight Messenger. SelectList is the
 * one piece of state all three steps work on, so SaveComm only has something to save after a
 * selection has been made.
 */
using ALMERO.Common;
using ALMERO.Common.Control;
using System;
using System.Windows;
using System.Windows.Input;
using ALMERO.FrontManage.ChildView;
using System.Collections.Generic;
using ALMERO.SvcModel.Food;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using System.Linq;
using MELREVIO.Shared.Utils;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.SvcModel.User;
using System.Collections.ObjectModel;

namespace ALMERO.FrontManage.ViewModel
{
    public class AddDishVM : BaseViewModel
    {
        #region 属性
        /// <summary>
        /// Set to true only at the end of SaveComm, after every check has passed. If the window
        /// closes any other way, it stays false.
        /// </summary>
        public bool flag = false;

        private RelayCommand _SelectDishComm;
        private RelayCommand _ConfirmComm;

        ObservableCollection<SelectDishInfoModel> _SelectList = new ObservableCollection<SelectDishInfoModel>();
        YUOperation _OperationModel = new YUOperation();

        /// <summary>
        /// Only execDelete recomputes this. SelectDishCom replaces SelectList without touching it.
        /// </summary>
        private int _dishCount;

        #endregion

        #region 初始化

        public AddDishVM()
        {
            Init();
        }
        #endregion

        #region 命令
        private void Init()
        {
            
        }
        /// <summary>
        /// 选择菜品的函数
        /// </summary>
        public ICommand SelectDishComm
        {
            get
            {
                // Built once on first read, so the view always binds to the same command instance.
                return _SelectDishComm ?? (_SelectDishComm = new RelayCommand(param => SelectDishCom()));
            }
        }

        public void SelectDishCom()
        {
            SelectDish selectdish = new SelectDish(null, null, 2);
            // The current selection goes into the dialog before it opens. Only when the dialog
            // reports flag 1 is its list taken back as the new SelectList.
            selectdish._VM.SelectList =  this.SelectList;
            selectdish.Owner = Application.Current.MainWindow;
            selectdish.ShowDialog();
            // Any flag value other than 1 leaves this view model's selection and its dish fields
            // as they were.
            if (selectdish._VM.flag == 1)
            {
                // Every returned dish is reset to a full-price WeChat discount. For example,
                // SumMoney 58 gives WxDiscount 100 and WxDiscountMoney 58.
                foreach (SelectDishInfoModel infomodel in selectdish._VM.SelectList.ToList())
                {
                    infomodel.WxDiscount = 100;
                    infomodel.DishFlag = 0;
                    infomodel.WxDiscountMoney = infomodel.SumMoney;
                }
                // Assigning through the property raises SelectList change, so the bound grid
                // rebinds to the returned collection.
                this.SelectList = selectdish._VM.SelectList;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> deleteCom
        {
            // A new command object is created on every read of this property.
            get { return new GalaSoft.MvvmLight.Command.RelayCommand<object>(execDelete); }
        }

        private void execDelete(object o)
        {
            // If the parameter is not a SelectDishInfoModel, model is null, nothing is removed,
            // and the count below is still recomputed.
            SelectDishInfoModel model = o as SelectDishInfoModel;
            this.SelectList.Remove(model);
            // Sum with a nullable selector skips null OrderNum values and returns 0 for an empty
            // list, so .Value does not fail. Remaining quantities 2 and 3 give DishCount 5.
            DishCount = _SelectList.Sum(s => s.OrderNum).Value;
        }

        /// <summary>
        /// 确定菜品的函数
        /// </summary>
        public ICommand ConfirmComm
        {
            get
            {
                return _ConfirmComm ?? (_ConfirmComm = new RelayCommand(param => SaveComm()));
            }
        }

        public void SaveComm()
        {
            if (this.SelectList.Count <= 0)
            {
                NotificationShow.ShowWarningBox("菜品信息不能为空！");
                return;
            }
            // Sell-out records are looked up for the current hotel and site, using the current
            // time as CreateTime.
            ObservableCollection<YUSellout> yusellout = ALMERO.Services.ServiceConnect.FrontConnect.SearchSellOutForList(new YUSellout() { CreateTime = DateTime.Now, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).ToObservableCollection();
            // When the site has no sell-out records, the stock check is skipped and every dish
            // passes.
            if (yusellout.Count > 0)
            {
                foreach (SelectDishInfoModel orderDish in this.SelectList.ToList())
                {
                    // A dish with no matching DishCode record is not limited by stock.
                    YUSellout orderyusellout = yusellout.Where(x => x.DishCode == orderDish.DishCode).FirstOrDefault();
                    if (orderyusellout == null)
                        continue;
                    // A null or zero SelloutNum, or an order above SelloutNum, blocks the whole save
                    // at the first such dish, so none of the selection is added.
                    if (orderyusellout.SelloutNum == null || orderyusellout.SelloutNum == 0 || orderDish.OrderNum > orderyusellout.SelloutNum)
                    {
                        NotificationShow.ShowWarningBox(orderDish.DishName + "库存不足");
                        return  ;
                    }
                }
            }
            YUOperation ya = new YUOperation();
            string remark = "";
            foreach (SelectDishInfoModel orderDish in this.SelectList.ToList())
            {
                // Each dish adds "name(quantity),原因:remark;". For example, dish A ×2 with remark r
                // gives "A(2),原因:r;".
                remark += orderDish.DishName +"(" + orderDish.OrderNum + "),原因:" + orderDish.CookAndRemark + ";";
            }
            // Replaces whatever OperationModel held before. The log entry records the user, the
            // site, this machine's IP and host name, and the remark built above.
            this.OperationModel = new YUOperation() { OperationType = "加菜", Creater = User.GetUser().UserId, SideCode = User.GetSiteCode().SiteCode, Ip = User.GetHostIp(), Computer = User.GetHostName(), OperationDescription ="添加菜品:" + remark };
            // flag is set before the send because the MvvmLight Messenger delivers synchronously,
            // so any handler closing the window already sees flag as true.
            flag = true;
            Messenger.Default.Send<string>("CloseAddDish");
        }
        /// <summary>
        /// 所有的菜品
        /// </summary>
        public ObservableCollection<SelectDishInfoModel> SelectList
        {
            get { return this._SelectList; }
            set { this._SelectList = value; RaisePropertyChanged("SelectList"); }
        }

        public int DishCount
        {
            get { return this._dishCount; }
            set { this._dishCount = value; RaisePropertyChanged("DishCount"); }
        }


        public YUOperation OperationModel
        {
            get { return this._OperationModel; }
            set { this._OperationModel = value; RaisePropertyChanged("OperationModel"); }
        }
        #endregion
    }
}

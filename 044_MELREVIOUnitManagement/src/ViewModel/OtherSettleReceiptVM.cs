/*
 * Collects a unit settlement receipt in a dialog and packs it into an account entry. The
 * constructor stores the pay-method code, the negated balance and the account key, then Init maps
 * the code to a collection type and loads the custom settlement methods. Choosing the
 * advance-payment type also loads that account's balance. CollectionMethod checks the amount,
 * picks a business code and labels by type, fills CollectionAccount and then sends a close message
 * to the dialog view. Nothing in the class posts the entry to the server.
 */
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.PageSplit;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.UnitManagement.ServerConnect;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace MELREVIO.UnitManagement.ViewModel
{
    /// <summary>
    /// 单位结算收款Cvm
    /// </summary>
    public class OtherSettleReceiptVM : BaseViewModel
    {

        /// <summary>
        /// 支付方式（支票、免单、预收款、其他）
        /// </summary>
        private string PayMethod;
        /// <summary>
        /// 预收款余额
        /// </summary>
        private decimal? ye = decimal.Zero;

        /// <summary>
        /// 实际收款
        /// </summary>
        public string ActualMoney = "1";
        /// <summary>
        /// Passed as CustomAcc when the advance-payment balance is looked up.
        /// </summary>
        public string ProUnit;//结算付款项目(账号)
        public OtherSettleReceiptVM(string paymethod, decimal accSum, string proUnit)
        {
            PayMethod = paymethod;
            // The sign is flipped, so an accSum of -500 gives a SettleMoney of 500.
            // CollectionMethod rejects anything that is not above 0, so only a negative accSum can
            // be collected.
            SettleMoney = -accSum;
            ProUnit = proUnit;
            Init();
        }
        public void Init()
        {
            // The codes map "zp" to 1, "md" to 2, "ysk" to 3 and "other" to 4. Only "ysk" loads a
            // balance.
            switch (PayMethod)
            {
                case "zp":
                    CollectionType = 1;
                    break;
                case "md":
                    CollectionType = 2;
                    break;
                case "ysk":
                    CollectionType = 3;
                    GetYskYue();//获取预收款余额
                    break;
                case "other":
                    CollectionType = 4;
                    break;
            }



            SettlementList.Clear();
            HSettlement modQuery = new HSettlement();
            modQuery.ParentCode = "'" + ALMERO.Common.Constants.JS_ZDY + "'";
            // The custom methods are filtered by the user's SiteCode, while the balance lookup
            // uses HotelCode.
            modQuery.HotelCode = StockUsers.GetStockUser().SiteCode;//加载自定义结算方式
            SettlementList = ServiceConnect.SearchHSettlement(modQuery);
            if (SettlementList.Count > 0)
            {
                // With an empty list, SelectSettlementItem stays the blank lazily created
                // HSettlement, so type 4 then fails its blank-code check.
                SelectSettlementItem = SettlementList[0];//默认付款方式1
            }
        }
        /// <summary>
        /// 获取预收款余额
        /// </summary>
        private void GetYskYue()
        {
            var model = ServiceConnect.SelectSumUnitAttcount(new HUnitAccount() { CustomAcc = ProUnit, HotelCode = StockUsers.GetStockUser().HotelCode }, null);
            // Only the first row is used. With no row, both YskYue and ye stay at 0.
            var Newmodel = model.List.FirstOrDefault();
            if (Newmodel != null)
            {
                YskYue = Newmodel.Yskye;//预收款余额
                ye = Newmodel.Yskye;
            }
        }

        private RelayCommand _CollectionComm;

        /// <summary>
        /// 收款命令
        /// </summary>
        public System.Windows.Input.ICommand CollectionComm
        {
            get
            {
                return _CollectionComm ?? (_CollectionComm = new RelayCommand(param => CollectionMethod()));
            }
        }
        /// <summary>
        /// 结算收款方法
        /// </summary>
        public void CollectionMethod()
        {
            #region 基础校验
            // A null amount also fails here: null <= 0 is false, but null == null is true.
            // ActualMoney is only checked for being blank, and its value is not used after that.
            if (SettleMoney <= 0 || SettleMoney == null || string.IsNullOrWhiteSpace(ActualMoney))
            {
                NotificationShow.ShowWarningBox("收款必须大于0！");
                return;
            }
            #endregion
            string businesscode = "";//业务编码
            string detail = "";//业务类型
            string type = "";//收付款方式 
            #region 加载方式选择业务编码
            if (CollectionType == 1)
            { businesscode = "YW-DWJS-ZP"; type = "支票收款"; detail = "单位结算-支票"; }
            else if (CollectionType == 2)
            { businesscode = "YW-DWJS-MD"; type = "免单收款"; detail = "单位结算-免单"; }
            else if (CollectionType == 3)
            {
                businesscode = "YW-DWJS-YSK"; type = "预收款收款"; detail = "单位结算-预收款";
                // The check uses the private ye, not the bound YskYue. For example, with ye 300
                // and SettleMoney 500 the user is warned, and YskYue is reset to 300 in case it
                // was edited.
                if (ye < SettleMoney)
                {
                    NotificationShow.ShowWarningBox($"预收款余额不足，余额为{ye}");
                    YskYue = ye;
                    return;
                }
            }
            else if (CollectionType == 4)
            {
                if (string.IsNullOrWhiteSpace(SelectSettlementItem.Code))
                {
                    NotificationShow.ShowWarningBox("选择方式为空！");
                    return;
                }
                // For custom methods, the chosen entry's Code becomes the business code and its
                // Name becomes the label.
                businesscode = SelectSettlementItem.Code;
                type = SelectSettlementItem.Name;
                detail = SelectSettlementItem.Name + "收款";
            }
            #endregion
            // The entry is assigned before the close message is sent, so it is already filled when
            // the window is told to close. CheckID is not copied into it.
            CollectionAccount = new MELREVIO.Server.Models.Hotel.THUnitAccount()
            {
                CustomType = 0,
                BusinessType = businesscode,//业务编码
                BusinessDetail = detail,//业务类型
                ReceivablesType = type,//收付款方式
                Money = SettleMoney,//收款金额
                Remark = Remark,
                Creater = StockUsers.GetStockUser().UserId,
                Name = StockUsers.GetStockUser().Name,
                Time = System.DateTime.Now
            };//传递其他收款上账对象
            // The MvvmLight two-type Send delivers the string only to registered recipients of
            // type OtherSettleReceiptView.
            Messenger.Default.Send<string, ChildWindow.OtherSettleReceiptView>("CloseOtherSettle");//发送关闭消息
        }

        private int _collectionType;
        /// <summary>
        /// 1:支票；2：免单；3：预收款；4：其他
        /// </summary>
        public int CollectionType
        {
            get { return _collectionType; }
            set { _collectionType = value; RaisePropertyChanged("CollectionType"); }
        }

        private ObservableCollection<HSettlement> _settlementList;

        /// <summary>
        /// 自定义方式
        /// </summary>
        public ObservableCollection<HSettlement> SettlementList
        {
            get { return _settlementList ?? (_settlementList = new ObservableCollection<HSettlement>()); }
            set { _settlementList = value; RaisePropertyChanged("SettlementList"); }
        }

        private HSettlement _selectSettlementItem;

        /// <summary>
        /// 选择结算方式
        /// </summary>
        public HSettlement SelectSettlementItem
        {
            // Never returns null, so the Code check in CollectionMethod always has an object to
            // read.
            get { return _selectSettlementItem ?? (_selectSettlementItem = new HSettlement()); }
            set { _selectSettlementItem = value; RaisePropertyChanged("SelectSettlementItem"); }
        }
        private decimal? _YskYue = 0;

        /// <summary>
        /// 预收款余额
        /// </summary>
        public decimal? YskYue
        {
            get { return _YskYue; }
            set { _YskYue = value; RaisePropertyChanged("YskYue"); }
        }

        private string _checkID;

        /// <summary>
        /// 支票编号
        /// </summary>
        public string CheckID
        {
            get { return _checkID; }
            set { _checkID = value; RaisePropertyChanged("CheckID"); }
        }

        private MELREVIO.Server.Models.Hotel.THUnitAccount _collectionAccount;

        /// <summary>
        /// 其他收款上账对象
        /// </summary>
        public MELREVIO.Server.Models.Hotel.THUnitAccount CollectionAccount
        {
            get { return _collectionAccount; }
            set { _collectionAccount = value; RaisePropertyChanged("CollectionAccount"); }
        }


        private decimal? _settleMoney;

        /// <summary>
        /// 结算金额
        /// </summary>
        public decimal? SettleMoney
        {
            get { return _settleMoney; }
            set { _settleMoney = value; RaisePropertyChanged("SettleMoney"); }
        }
        private string _remark;

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }
    }
}

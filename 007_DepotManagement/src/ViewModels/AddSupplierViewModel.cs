/*
 * Backs the add/edit supplier window. ExecSave validates the name, assigns a serial code when none
 * exists, copies the editable fields into a fresh TWSupplier and sends it with an opening-balance
 * schedule in one UpdateorAddWSupplier call. OutMoney and InMoney behave as a pair of radio
 * options that decide the sign of that balance. A successful save closes the AddSupplier window
 * and raises the view notification.
 */
using System;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Depot;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Client.Services;
using Common.Event;
using Common;
using GalaSoft.MvvmLight.Messaging;
using DepotManagement.ChildWindow;


namespace DepotManagement.ViewModels
{
    public class AddSupplierViewModel : BaseViewModel
    {
        TWSupplier _twSupplier;
        /// <summary> 
        /// 期初余额
        /// </summary> 
        decimal _price;

        /// <summary>
        /// A null tws leaves the lazy getter to create an empty supplier (add mode). A supplied one
        /// is edited directly and hides the opening-balance options, which otherwise stay at the
        /// default Visible.
        /// </summary>
        public AddSupplierViewModel(TWSupplier tws)
        {
            this.TwSupplier = tws;
            if (tws != null)
            {
                //如果有选中的条转到修改的窗口
                IsVisibil = Visibility.Collapsed;
            }
        }
        /// <summary> 
        /// 供应商信息
        /// </summary> 
        public TWSupplier TwSupplier
        {
            get
            {
                if (_twSupplier == null)
                {
                    _twSupplier = new TWSupplier();
                }
                return _twSupplier;
            }
            set { _twSupplier = value; RaisePropertyChanged("TwSupplier"); }
        }


        /// <summary> 
        /// 期初余额
        /// </summary> 
        public decimal Price
        {
            get { return _price; }
            set { _price = value; RaisePropertyChanged("Price"); }
        }

        /// <summary>
        /// Starts true, so a new supplier's balance is sent negated unless InMoney is chosen.
        /// </summary>
        bool _outMoney = true;
        /// <summary> 
        /// 期初明细类型应收
        /// </summary> 
        public bool OutMoney
        {
            get { return _outMoney; }
            set
            {
                _outMoney = value;
                RaisePropertyChanged("OutMoney");
                // Setting either flag true clears the other. Setting one false leaves the other
                // untouched, so both can end up false, which Save treats the same as InMoney. The
                // cleared side's setter receives false and does not recurse back.
                if (OutMoney == true)
                {
                    InMoney = false;
                }
            }
        }

        bool _inMoney;
        /// <summary> 
        /// 期初明细类型应付
        /// </summary> 
        public bool InMoney
        {
            get { return _inMoney; }
            set
            {
                _inMoney = value;
                RaisePropertyChanged("InMoney");
                if (InMoney == true)
                {
                    OutMoney = false;
                }
            }
        }

        private Visibility isvisibil;
        /// <summary> 
        /// 控制期初明细选项
        /// </summary>
        public Visibility IsVisibil
        {
            get { return isvisibil; }
            set { isvisibil = value; RaisePropertyChanged("IsVisibil"); }
        }

        /// <summary>
        /// 保存命令
        /// </summary>
        public DelegateCommand SaveCommand
        {
            get
            {
                return new DelegateCommand(ExecSave, CanExec);
            }
        }

        /// <summary>
        /// 执行保存命令
        /// </summary>
        private void ExecSave()
        {
            // A null, empty or whitespace name is rejected.
            if (string.IsNullOrWhiteSpace(TwSupplier.SupplierTitle))
            {
                EventHandlerArgs args = new EventHandlerArgs();
                args.Message = "供应商名称不能为空！";
                CustomShowMessage.ShowMessage(null, args);
                return;
            }
            //是新增的是自动生成编号
            if (string.IsNullOrWhiteSpace(TwSupplier.SupplierCode))
            {
                // The generated code is written back to TwSupplier, so a second save after a
                // failed reply reuses it.
                TwSupplier.SupplierCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WGYS);
            }
            TWSupplier tws = new TWSupplier();
            tws.Id = TwSupplier.Id;
            tws.SupplierCode = TwSupplier.SupplierCode;
            tws.SupplierTitle = TwSupplier.SupplierTitle;
            tws.Linkman = TwSupplier.Linkman;
            tws.Tel = TwSupplier.Tel;
            tws.Address = TwSupplier.Address;
            tws.Fax = TwSupplier.Fax;
            tws.Remark = TwSupplier.Remark;
            // Stop is sent as 1; the service receives only the fields copied here.
            tws.Stop = 1;
            tws.AccountNo = TwSupplier.AccountNo;
            tws.Bank = TwSupplier.Bank;
            tws.AccountName = TwSupplier.AccountName;

            TWSupplierSchedule tWSupplierschedule = new TWSupplierSchedule()
            {
                SupplierCode = TwSupplier.SupplierCode,
                InitialBalance = Price,
                CreateTime = DateTime.Now,//期初时间
            };
            // Example: a Price of 100 gives an InitialBalance of -100 with OutMoney, and 100 with
            // InMoney or with neither selected.
            if (OutMoney)
            {
                tWSupplierschedule.InitialBalance = ((decimal)0 - Price);
            }
            string result = ServiceConnect.WareHouseConnect.UpdateorAddWSupplier(tws, tWSupplierschedule);
            // Success closes the window and calls OnNotfityViewEvent(null). The two error
            // constants are shown as their own text, and any other reply shows nothing and keeps
            // the window open.
            if (result == "1")
            {
                EventHandlerArgs args = new EventHandlerArgs();
                args.Message = Constants.SUCCESS;
                CustomShowMessage.ShowMessage(null, args);
                Messenger.Default.Send<string, DepotManagement.ChildWindow.AddSupplier>("Close");
                OnNotfityViewEvent(null);
                return;
            }
            else if (result.Equals(Constants.ERROR0))
            {
                EventHandlerArgs args = new EventHandlerArgs();
                args.Message = Constants.ERROR0;
                CustomShowMessage.ShowMessage(null, args);
                return;
            }
            else if (result.Equals(Constants.ERROR2))
            {
                EventHandlerArgs args = new EventHandlerArgs();
                args.Message = Constants.ERROR2;
                CustomShowMessage.ShowMessage(null, args);
                return;
            }
        }

        private bool CanExec()
        {
            return true;
        }

    }
}

/*
 * Backs an add-or-edit form for a leasable item: bound properties hold the title, lease price,
 * compensation price and remark, and SaveCommand runs Save. Save first runs CheckAllInputData and
 * stops with a message if that returns any text. Otherwise it builds a TULeaseManger and picks a
 * branch: when IsAddFlag is true it gets a new item code from the serial-number service, and
 * otherwise it reuses _id. It then sends the record to one combined update-or-add call. Only a
 * result other than the two error constants shows success and raises the view notification, so the
 * caller must set IsAddFlag, and _id when editing, before Save runs.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace RoomManager.ViewModel
{
    using Common;
    using Common.Command;
    using Common.Event;
    using Common.Utils;
    using Common.ViewModelBase;
    using MELREVIO.Client.Services;
    using MELREVIO.Server.Models.User;
    using Microsoft.Practices.Unity;
    using Model;
    using RoomManager.View;

    /// <summary>
    /// 添加物品VM
    /// </summary>
    public class AddLeaseViewModel : BaseViewModel, INotifyPropertyChanged
    {
        #region 变量

        private IUnityContainer _unity;
        RelayCommand _savecommand;

        private long? _idField;

        private decimal? _inde_priceField;

        private string _items_codeField;

        private decimal? _lease_priceField;

        private string _remarkField;

        private string _titleField;

        /// <summary>
        /// Chooses the Save branch: true requests a fresh ItemsCode, false sends the existing _id
        /// so the record is identified by Id instead.
        /// </summary>
        private bool _isaddflag;
        #endregion

        #region 构造

        public AddLeaseViewModel(IUnityContainer unity)
        {
            this._unity = unity;
            var id = _id;
        }

        #endregion

        #region Command
        /// <summary>
        /// 保存Command
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                if (_savecommand == null)
                {
                    // Built on first read and cached, so every binding gets the same command
                    // instance; the parameter passed by the view is ignored.
                    _savecommand = new RelayCommand(param => Save());
                }
                return _savecommand;
            }
        }

        #endregion

        #region MyRegion

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            //入库验证字符串
            string checkstr = CheckAllInputData();
            // CheckAllInputData returns an empty string when all rules pass, so any visible text
            // means the input was rejected and nothing is sent.
            if (!string.IsNullOrWhiteSpace(checkstr))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = checkstr });
                return;
            }

            GetPingyin getPingyin = new GetPingyin();
            // Spell is produced from the title by GetPingyin.Convert, so it always follows a title
            // that already passed validation.
            TULeaseManger models = new TULeaseManger()
            {
                Title = _title,
                Spell = getPingyin.Convert(_title, false),
                LeasePrice = _lease_price,
                IndePrice = _inde_price,
                Remark = _remark,
            };

            if (IsAddFlag)
            {
                // A new item gets its code from the warehouse serial-number service keyed by
                // Constants.UZLWP; an edited item is sent without ItemsCode and identified by Id.
                models.ItemsCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.UZLWP);
            }
            else
            {
                models.Id = _id;
            }

            var result = ServiceConnect.UserConnect.UpdateorAddULeaseManger(models);
            // Both error results show the constant itself as the message and return before
            // OnNotfityViewEvent, so the view is notified only on success.
            if (result.Equals(Constants.ERROR0))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
                return;
            }

            if (result.Equals(Constants.ERROR2))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR2 });
                return;
            }
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
            OnNotfityViewEvent(null);
        }
        #endregion

        #region 方法

        /// <summary>
        /// 入库判断
        /// </summary>
        /// <returns></returns>
        public string CheckAllInputData()
        {
            // Rules are checked in order and only the first failure's message is returned; e.g. a
            // blank title together with a zero price reports only the title message.
            string result = string.Empty;

            if (string.IsNullOrWhiteSpace(_title))
            {
                result = "物品名称为空";
            }

            else if (_lease_price.GetValueOrDefault() <= 0m)
            {
                // GetValueOrDefault turns a null lease price into 0, so an empty price field fails
                // here just like 0 or -5.
                result = "租赁价格不能小于或等于0";
            }
            else if (_inde_price < 0m)
            {
                // The lifted comparison is false for null, so an empty compensation price passes;
                // 0 also passes and only a negative value such as -1 is rejected.
                result = "赔偿价格不能小于0";
            }
            else if (string.IsNullOrWhiteSpace(_remark))
            {
                // Remark is required; whitespace-only text counts as empty.
                result = "备注为空";
            }

            return result;
        }



        #endregion

        #region 属性

        public bool IsAddFlag
        {
            get { return _isaddflag; }
            set
            {

                _isaddflag = value;
                base.RaisePropertyChanged("IsAddFlag");
            }
        }


        public long? _id
        {
            get
            {
                return _idField;
            }
            set
            {
                _idField = value;
                // Each setter raises PropertyChanged with a hand-written string that must match
                // the property name, or bound controls will not refresh.
                base.RaisePropertyChanged("_id");
            }
        }


        public decimal? _inde_price
        {
            get
            {
                return _inde_priceField;
            }
            set
            {
                _inde_priceField = value;
                base.RaisePropertyChanged("_inde_price");
            }
        }


        public string _items_code
        {
            get
            {
                return _items_codeField;
            }
            set
            {
                _items_codeField = value;
                base.RaisePropertyChanged("_items_code");
            }
        }


        public decimal? _lease_price
        {
            get
            {
                return _lease_priceField;
            }
            set
            {
                _lease_priceField = value;
                base.RaisePropertyChanged("_lease_price");
            }
        }


        public string _remark
        {
            get
            {

                return _remarkField;
            }
            set
            {
                _remarkField = value;
                base.RaisePropertyChanged("_remark");
            }
        }

        public string _title
        {
            get
            {
                return _titleField;
            }
            set
            {

                _titleField = value;
                base.RaisePropertyChanged("_title");
            }
        }
        #endregion

    }
}

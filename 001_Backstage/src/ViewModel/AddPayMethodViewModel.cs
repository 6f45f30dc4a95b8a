/*
 * Backs an edit form for a settlement record. The caller passes in a THSettlement, and the view
 * binds to HSettlement, ErrorTip and IsEdit. Save checks the name and copies the record with fixed
 * category fields. It fills in a generated code when none exists, then sends the record to the
 * hotel service. Each outcome is reported through a message box, and Save returns true only when
 * the service result matches neither error constant.
 */
using System;
using Common;
using Common.Event;
using Common.Utils;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;

namespace Backstage.ViewModel
{
    public class AddPayMethodViewModel : BaseViewModel
    {
        private string _errorTip;
        private bool _isEdit;
        private THSettlement _hSettlement;

        public AddPayMethodViewModel(THSettlement thSettlement)
        {
            HSettlement = thSettlement;
        }

        public bool Save()
        {
            // Null, empty and whitespace-only names stop here with ErrorTip set; nothing else in
            // Save clears ErrorTip afterwards.
            if (IsStringMissing(HSettlement.Name))
            {
                ErrorTip = "名称不能为空！";
                return false;
            }
            // A new copy is sent instead of the bound object, so ParentCode, Isqt and
            // PaymentMethod are always forced to fixed values while Id, Code, Name, Type and the
            // flags come from the bound record.
            var model = new THSettlement
            {
                Id = HSettlement.Id,
                Code = HSettlement.Code,
                Name = HSettlement.Name,
                Type = HSettlement.Type,
                ParentCode = Constants.YYXM_JS_ZDY,
                System_default = HSettlement.System_default,
                Ischarge = HSettlement.Ischarge,
                Isrefund = HSettlement.Isrefund,
                Isjf = HSettlement.Isjf,
                Isqt = (short)1,
                PaymentMethod = Constants.Paymethod18
            };
            // A record with no code gets "YW-JS-ZDY-" followed by the current local time formatted
            // down to hundredths of a second.
            if (model.Code == null)
            {
                var pingyin = new GetPingyin();
                model.Code = "YW-JS-ZDY-" + DateTime.Now.ToString("yyyyMMddHHssmmff");
            }
            var result = ServiceConnect.HotelConnect.UpdateorAddHSettlement(model);
            // Only these two results are treated as failures, each with its own message; any other
            // result counts as success.
            if (result.Equals(Constants.ERROR0))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存失败" });
                return false;
            }
            if (result.Equals(Constants.ERROR2))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "支付方式已存在" });
                return false;
            }
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存成功" });
            return true;
        }
        private static bool IsStringMissing(string value)
        {
            return string.IsNullOrEmpty(value) || value.Trim() == string.Empty;
        }

        public string ErrorTip
        {
            get { return _errorTip; }
            set
            {
                _errorTip = value;
                RaisePropertyChanged("ErrorTip");
            }
        }

        public bool IsEdit
        {
            get { return _isEdit; }
            set
            {
                _isEdit = value;
                RaisePropertyChanged("IsEdit");
            }
        }

        public THSettlement HSettlement
        {
            // Lazily creates an empty record, so even a null passed to the constructor leaves Save
            // and the bindings with a non-null HSettlement to read.
            get { return _hSettlement ?? (_hSettlement = new THSettlement()); }
            set
            {
                _hSettlement = value;
                RaisePropertyChanged("HSettlement");
            }
        }
    }
}

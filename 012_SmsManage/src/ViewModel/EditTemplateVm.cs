/*
 * Backs the settings view for one message template of the current hotel; TsTemplet is expected to
 * be assigned before Init. Init uses TsTemplet's code to set edit permissions, loads the content
 * records for that type and picks the one linked by ContentId. It also turns SendTime into either
 * timing-send mode or a chosen hour. Save converts the mode back into SendTime and requires a
 * content record with an Id. It stamps the hotel code, then updates the template row when one
 * exists for that hotel and code, or saves a new one otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using SmsManage.ServiceConnect;

namespace SmsManage.ViewModel
{
    public class EditTemplateVm : BaseViewModel
    {
        private TSTemplet _tsTemplet;

        public TSTemplet TsTemplet
        {
            get { return _tsTemplet ?? (_tsTemplet = new TSTemplet()); }
            set { _tsTemplet = value; RaisePropertyChanged("TsTemplet"); }
        }

        private System.Collections.ObjectModel.ObservableCollection<TSTempletcontent> _tsTempletcontentObc;
        public System.Collections.ObjectModel.ObservableCollection<TSTempletcontent> TsTempletcontentObc
        {
            get { return _tsTempletcontentObc ?? (_tsTempletcontentObc = new System.Collections.ObjectModel.ObservableCollection<TSTempletcontent>()); }
            set { _tsTempletcontentObc = value; RaisePropertyChanged("TsTempletcontentObc"); }
        }

        private TSTempletcontent _tsTempletcontent;

        public TSTempletcontent TsTempletcontent
        {
            get { return _tsTempletcontent ?? (_tsTempletcontent = new TSTempletcontent()); }
            set { _tsTempletcontent = value; RaisePropertyChanged("TsTempletcontent"); }
        }
        private List<string> _hourList;

        public List<string> HourList
        {
            // The setter raises no change notification; MakeDate refills this same list in place.
            get { return _hourList ?? (_hourList = new List<string>()); }
            set { _hourList = value; }
        }

        private string _selectHour;

        public string SelectHour
        {
            get { return _selectHour; }
            set { _selectHour = value; RaisePropertyChanged("SelectHour"); }
        }

        private bool _isSendType;

        public bool IsSendType
        {
            get { return _isSendType; }
            // Turning it on rebuilds HourList and selects its first entry, "10" for 结算提醒 and "00"
            // otherwise. Turning it off leaves SelectHour unchanged.
            set { _isSendType = value; RaisePropertyChanged("IsSendType");
            if (_isSendType)
            {
                MakeDate();
                SelectHour = HourList[0];
            }
            }
        }
        private bool _isTimingSend;

        public bool IsTimingSend
        {
            get { return _isTimingSend; }
            set { _isTimingSend = value; RaisePropertyChanged("IsTimingSend"); }
        }

        private bool _canEdit;
        public bool CanEdit
        {
            get { return _canEdit; }
            set { _canEdit = value; RaisePropertyChanged("CanEdit"); }

        }
        /// <summary>
        /// True by default; Init clears it only for the account-statement range of types.
        /// </summary>
        private bool _canCouponEdit = true;
        /// <summary>
        /// 优惠处理财务有权限已编辑
        /// </summary>
        public bool CanCouponEdit
        {
            get { return _canCouponEdit; }
            set { _canCouponEdit = value; RaisePropertyChanged("CanCouponEdit"); }

        }
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            try
            {
                // Only the 订单状态 and 支付 types switch CanEdit on; every other type keeps the default
                // false.
                if (TsTemplet.TempletCode == (long)ALMERO.SvcModel.Sms.TempletType.订单状态 || TsTemplet.TempletCode == (long)ALMERO.SvcModel.Sms.TempletType.支付)
                {
                    CanEdit = true;
                }
                // Depends on the numeric order of TempletType: every type whose value lies between
                // 帐户对账消费记录 and 帐户对账语言培训 inclusive loses coupon editing.
                if (TsTemplet.TempletCode >= (long) ALMERO.SvcModel.Sms.TempletType.帐户对账消费记录 &&
                    TsTemplet.TempletCode <= (long) ALMERO.SvcModel.Sms.TempletType.帐户对账语言培训)
                {
                    CanCouponEdit = false;
                }
                // Content records are fetched with their TempletId matched against this template's
                // TempletCode.
                TsTempletcontentObc = SmsConnect.SearchSTempletContent(new TSTempletcontent() { TempletId = TsTemplet.TempletCode });
                // With no records, the content stays the lazily created empty object, whose null
                // Id later makes Save fail.
                if (TsTempletcontentObc.Any())
                {
                    
                    if (TsTemplet.ContentId != null)
                    {
                        // First throws when ContentId names a record not in the list; the catch
                        // below shows and rethrows that exception.
                        TsTempletcontent = TsTempletcontentObc.First(x => x.Id == TsTemplet.ContentId);
                    }
                    else
                    {
                        TsTempletcontent = TsTempletcontentObc.First();
                    }
                }
                // A missing SendTime and the value 25 both mean timing-send mode; any other value
                // is read as an hour.
                if (TsTemplet.SendTime == null || TsTemplet.SendTime==25)
                {
                    IsTimingSend = true;
                    IsSendType = false;
                }
                else
                {
                    IsTimingSend = false;
                    IsSendType = true;
                    // Setting IsSendType already built the hours and chose the first one. The
                    // stored hour then replaces that choice, for example SendTime 9 becomes "09".
                    MakeDate();
                    // Hours in the list are zero-padded, so the stored hour is formatted the same
                    // way to match an entry.
                    SelectHour = Convert.ToInt32(TsTemplet.SendTime).ToString("00");
                }
            }
            catch (Exception ex)
            {
                // Unlike Save, Init shows the error and then rethrows, so the caller still
                // receives the exception.
                NotificationShow.ShowErrorBox(ex.Message);
                throw;
            }
            
        }
        /// <summary>
        /// 生成时间
        /// </summary>
        private void MakeDate()
        {
            // Clears first so repeated calls do not duplicate entries; each hour is padded to two
            // digits, for example 7 becomes "07".
            HourList.Clear();
            // This compares TempletCode with the 结算提醒 value. That type only gets hours 10
            // through 21.
            if (TsTemplet.TempletCode == (long)ALMERO.SvcModel.Sms.TempletType.结算提醒)
            {
                for (var i = 10; i <= 21; i++)
                {
                    if ((i) < 10)
                    {
                        HourList.Add("0" + (i));
                    }
                    else
                    {
                        HourList.Add((i).ToString());
                    }
                }
            }
            else
            {
                // Every other type gets all 24 hours, "00" through "23".
                for (var i = 0; i <= 23; i++)
                {
                    if (i < 10)
                    {
                        HourList.Add("0" + i);
                    }
                    else
                    {
                        HourList.Add(i.ToString());
                    }
                }
            }
            
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            try
            {
                var result = false;

                // Writes 25 for timing-send mode, which Init reads back as that mode; otherwise
                // the hour is parsed. Convert.ToInt32 returns 0 for a null SelectHour.
                if (IsTimingSend)
                {
                    TsTemplet.SendTime = 25;
                }
                else
                {
                    TsTemplet.SendTime = Convert.ToInt32(SelectHour);
                }
                // A content record without an Id cannot be linked, so Save stops with the failure
                // notice before contacting the service.
                if (TsTempletcontent.Id != null)
                {
                    TsTemplet.ContentId = TsTempletcontent.Id;
                }
                else
                {
                    NotificationShow.ShowErrorBox(SmsConstants.Failure);
                    return false;
                }
                var hotelCode = StockUsers.GetStockUser().HotelCode;
                TsTemplet.HotelCode = hotelCode;
                // Update or insert is decided by searching for a template with the same code and
                // hotel; any match leads to UpdateSTemplet.
                if (SmsConnect.SearchSTemplet(new TSTemplet() { TempletCode = TsTemplet.TempletCode, HotelCode = hotelCode }).Any())
                {
                    result = SmsConnect.UpdateSTemplet(TsTemplet, hotelCode);
                }
                else
                {
                    result = SmsConnect.SaveSTemplet(TsTemplet);
                }

                if (result)
                {
                    NotificationShow.ShowSuccessBox(SmsConstants.SUCCESS);
                    return true;
                }
                NotificationShow.ShowErrorBox(SmsConstants.Failure);
                return false;
            }
            catch (Exception ex)
            {
                // Errors are shown and reported as false rather than rethrown.
                NotificationShow.ShowErrorBox(ex.Message);
                return false;
            }
            
        }
    }
}

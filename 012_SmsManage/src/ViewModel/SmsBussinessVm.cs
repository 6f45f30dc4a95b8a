/*
 * Lists every SMS reminder template type for the current hotel and switches sending on or off for
 * each type. The constructor fills the two filter lists and preloads template contents. Fifter
 * builds one row per TempletType value, uses the hotel's saved TSTemplet where one exists, and
 * then narrows the rows by the selected status and type. Open and Close write IsSend 1 or 0
 * through SmsConnect.UpdateSTemplet and report the outcome in a notification box.
 */
using System;
using System.Linq;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Shared.BaseModel;

using MELREVIO.Shared.Utils;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Controls.NotificationShowMessage;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using SmsManage.ServiceConnect;

namespace SmsManage.ViewModel
{
    /// <summary>
    /// 短信催办管理
    /// </summary>
    public class SmsBussinessVm : BaseViewModel
    {
        #region 选择
        /// <summary>
        /// Snapshot of every row built by the last Fifter call, taken before the status and type
        /// filters narrow TsTempletObc.
        /// </summary>
        List<Model.Templet> alltemplet = new List<Model.Templet>();
        public SmsBussinessVm()
        {
            Init();
            Refsher();
        }
        /// <summary>
        /// TempletList is cleared first so a repeated call does not duplicate entries. An existing
        /// type selection is kept, but the status selection is always reset to the first entry,
        /// whose null EnableId means no status filter.
        /// </summary>
        private void Init()
        {
            TempletList.Clear();
            Enum.GetNames(typeof(ALMERO.SvcModel.Sms.TempletType)).ToList().ForEach(x => { TempletList.Add(x); });
            TempletList.Insert(0, SmsConstants.All);
            if (string.IsNullOrEmpty(SelectTemplet))
            {
                SelectTemplet = TempletList[0];
            }

            EnableStatusList.Clear();
            // EnableId values match the IsSend values that Open (1) and Close (0) write, so Fifter
            // can compare them directly.
            EnableStatusList.Add(new Model.EnableStatus() { EnableName = SmsConstants.All, EnableId = null });
            EnableStatusList.Add(new Model.EnableStatus() { EnableName = SmsConstants.SMSQY, EnableId = 1 });
            EnableStatusList.Add(new Model.EnableStatus() { EnableName = SmsConstants.SMSTY, EnableId = 0 });
            SelectEnableStatus = EnableStatusList[0];
        }

        ObservableCollection<TSTempletcontent> _templetcontents;
        public void Refsher()
        {
            _templetcontents = SmsConnect.SearchSTempletContent(new TSTempletcontent());
        }
        public void Fifter()
        {
            string hotlecode = StockUsers.GetStockUser().HotelCode;
            TsTempletObc.Clear();
            var templetObc = SmsConnect.SearchSTemplet(new TSTemplet() { HotelCode = hotlecode });
            var templetcontents = SmsConnect.SearchSTempletContent(new TSTempletcontent());
            // There is one row per enum name, so every type is listed even when the hotel has
            // saved nothing for it; such a row keeps a fresh TSTemplet with IsSend 0 and no
            // Content.
            Enum.GetNames(typeof(ALMERO.SvcModel.Sms.TempletType)).ToList().ForEach(x =>
            {
                Model.Templet templet = new Model.Templet();
                templet.TsTemplet = new TSTemplet();
                templet.TsTemplet.TempletType = x;
                templet.TsTemplet.IsSend = 0;
                // The enum value of the name becomes TempletCode, the key used to find the hotel's
                // saved template.
                templet.TsTemplet.TempletCode = (int)Enum.Parse(typeof(ALMERO.SvcModel.Sms.TempletType), x);
                var hoteltemplet = templetObc.ToList().FirstOrDefault(y => y.TempletCode == templet.TsTemplet.TempletCode);
                if (hoteltemplet != null)
                {
                    templet.TsTemplet = hoteltemplet;
                    // First throws if no content row has the saved ContentId; Fifter has no catch,
                    // so that exception reaches its caller.
                    templet.Content = templetcontents.First(z => z.Id == hoteltemplet.ContentId).Content;
                }
                TsTempletObc.Add(templet);
            });

            alltemplet=TsTempletObc.ToList();
            // Each filter assigns a new collection to TsTempletObc, which raises the change
            // notification so bindings show the narrowed list. Example: EnableId 1 keeps only rows
            // with IsSend 1.
            if (SelectEnableStatus.EnableId != null)
            {
                TsTempletObc = TsTempletObc.Where(x => x.TsTemplet.IsSend == SelectEnableStatus.EnableId).ToObservableCollection();

            }
            // Only the literal "全部" skips the type filter; any other selection keeps only rows
            // whose TempletType equals it.
            if (SelectTemplet != "全部")
            {
                TsTempletObc = TsTempletObc.ToList().Where(x => x.TsTemplet.TempletType == SelectTemplet).ToObservableCollection();
            }

            // SumCount counts the rows left after both filters, not the rows in alltemplet.
            SumCount = TsTempletObc.Count;
        }
        #endregion
        #region 属性绑定
        Model.Templet _selectTsTemplet;
        public Model.Templet SelectTsTemplet
        {
            // Lazily creates an empty Templet so bindings never read null; that object is not
            // added to TsTempletObc.
            get { return _selectTsTemplet ?? (_selectTsTemplet = new Model.Templet()); }
            set
            {
                _selectTsTemplet = value;
                RaisePropertyChanged("SelectTsTemplet");
            }
        }
        ObservableCollection<Model.Templet> _tsTempletObc;
        public ObservableCollection<Model.Templet> TsTempletObc
        {
            get { return _tsTempletObc ?? (_tsTempletObc = new ObservableCollection<Model.Templet>()); }
            set
            {
                _tsTempletObc = value;
                RaisePropertyChanged("TsTempletObc");
            }
        }
        string _selectTemplet;
        public string SelectTemplet
        {
            get { return _selectTemplet; }
            set
            {
                _selectTemplet = value;
                RaisePropertyChanged("SelectTemplet");
            }
        }
        ObservableCollection<string> _templetList;
        public ObservableCollection<string> TempletList
        {
            get { return _templetList ?? (_templetList = new ObservableCollection<string>()); }
            set
            {
                _templetList = value;
                RaisePropertyChanged("TempletList");
            }
        }
        List<Model.EnableStatus> _enableStatusList;
        public List<Model.EnableStatus> EnableStatusList
        {
            get { return _enableStatusList ?? (_enableStatusList = new List<Model.EnableStatus>()); }
            set
            {
                _enableStatusList = value;
                RaisePropertyChanged("EnableStatusList");
            }
        }
        int _sumCount;
        public int SumCount
        {
            get { return _sumCount; }
            set
            {
                _sumCount = value;
                RaisePropertyChanged("SumCount");
            }
        }
        Model.EnableStatus _selecEnableStatus;
        public Model.EnableStatus SelectEnableStatus
        {
            get { return _selecEnableStatus; }
            set
            {
                _selecEnableStatus = value;
                RaisePropertyChanged("SelectEnableStatus");
            }
        }

        #endregion

        /// <summary>
        /// IsSend is set on the passed row before saving, so the row holds 1 even when the update
        /// returns false or throws. The list is not reloaded here.
        /// </summary>
        public void Open(Model.Templet selectTsTemplet)
        {
            try
            {
                selectTsTemplet.TsTemplet.IsSend = 1;
                if (SmsConnect.UpdateSTemplet(selectTsTemplet.TsTemplet, StockUsers.GetStockUser().HotelCode))
                {
                    NotificationShow.ShowSuccessBox(SmsConstants.SUCCESS);
                }
                else
                {
                    NotificationShow.ShowErrorBox(SmsConstants.Failure);
                }
            }
            catch (Exception ex)
            {
                NotificationShow.ShowErrorBox(ex.Message);

            }
        }

        /// <summary>
        /// Same flow as Open but writes IsSend 0. Service errors are caught and shown in a message
        /// box rather than rethrown.
        /// </summary>
        public void Close(Model.Templet selectTsTemplet)
        {
            try
            {
                selectTsTemplet.TsTemplet.IsSend = 0;
                if (SmsConnect.UpdateSTemplet(selectTsTemplet.TsTemplet, StockUsers.GetStockUser().HotelCode))
                {
                    NotificationShow.ShowSuccessBox(SmsConstants.SUCCESS);
                }
                else
                {
                    NotificationShow.ShowErrorBox(SmsConstants.Failure);
                }
            }
            catch (Exception ex)
            {
                NotificationShow.ShowErrorBox(ex.Message);

            }
        }
    }
}

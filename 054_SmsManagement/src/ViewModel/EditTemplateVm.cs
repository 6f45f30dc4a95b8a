/*
 * Backs an editor for one SMS template's settings: Init loads the content choices for TsTemplet,
 * picks the current content, and chooses between the timing-send mode and a fixed send hour; Save
 * writes those choices back into TsTemplet and then updates or inserts it through SmsConnect.
 * TsTemplet must be assigned before Init runs, because Init reads its TempletCode, ContentId and
 * SendTime. The hour list is rebuilt by MakeDate whenever IsSendType becomes true, and the
 * fixed-hour branch of Init relies on that setter side effect. SendTime 25 is the value Save
 * stores for timing-send, and Init maps it, or null, back to that mode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Sms;

namespace SmsManagement.ViewModel
{
    public class EditTemplateVm : BaseViewModel
    {
        private TSTemplet _tsTemplet;
        private ObservableCollection<TSTempletcontent> _tsTempletcontentObc;
        private TSTempletcontent _tsTempletcontent;
        private List<string> _hourList;
        private string _selectHour;
        private bool _isSendType;
        private bool _isTimingSend;
        private bool _canEdit;

        public void Init()
        {
            try
            {
                // CanEdit is only raised here, for template codes 8 and 9; no path in this class
                // sets it back to false.
                if (TsTemplet.TempletCode == 8 || TsTemplet.TempletCode == 9)
                {
                    CanEdit = true;
                }
                // Content rows are looked up by a TempletId equal to the template's TempletCode,
                // not its Id.
                TsTempletcontentObc = SmsConnect.SearchSTempletContent(new TSTempletcontent { TempletId = TsTemplet.TempletCode });
                if (TsTempletcontentObc.Any())
                {
                    if (TsTemplet.ContentId != null)
                    {
                        // First with a predicate throws if no loaded row has the stored ContentId;
                        // the catch below shows that message and rethrows it.
                        TsTempletcontent = TsTempletcontentObc.First(x => x.Id == TsTemplet.ContentId);
                    }
                    else
                    {
                        TsTempletcontent = TsTempletcontentObc.First();
                    }

                }
                // Any stored hour other than 25 selects the fixed-hour mode.
                if (TsTemplet.SendTime.HasValue && TsTemplet.SendTime != 25)
                {
                    IsTimingSend = false;
                    // Setting IsSendType runs MakeDate and defaults SelectHour to the first list
                    // entry, so SelectHour must be assigned after it or the stored hour would be
                    // lost; e.g. SendTime 9 ends as "09", matching the zero-padded list entries.
                    IsSendType = true;
                    MakeDate();
                    SelectHour = TsTemplet.SendTime.Value.ToString("00");
                }
                else
                {
                    IsTimingSend = true;
                    IsSendType = false;
                }
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = ex.Message
                });
                // The error is shown and then rethrown, so callers of Init still see the failure,
                // unlike Save, which returns false instead.
                throw;
            }
        }

        public bool Save()
        {
            try
            {
                var result = false;
                if (IsTimingSend)
                {
                    // 25 marks the timing-send mode; Init reads it back the same way.
                    TsTemplet.SendTime = 25;
                }
                else
                {
                    // Parses the zero-padded entry, e.g. "09" gives 9.
                    TsTemplet.SendTime = Convert.ToInt32(SelectHour);
                }
                // The getter never returns null, so an unselected content shows up as an empty
                // object whose Id is null, and the save is refused. SendTime has already been
                // written to TsTemplet above even when this returns false.
                if (TsTempletcontent.Id != null)
                {
                    TsTemplet.ContentId = TsTempletcontent.Id;
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                    {
                        Message = Constants.ERROR0
                    });
                    return false;
                }
                // Existence is checked per TempletCode within the logged-in user's hotel, and that
                // check decides between update and insert.
                var hotelCode = ((THUser)User.GetUser()).HotelCode;
                //先判断是否存在一样的记录
                var contenTemplets = SmsConnect.SearchSTemplet(new TSTemplet { TempletCode = TsTemplet.TempletCode, HotelCode = hotelCode });
                if (contenTemplets.Any())
                {
                    result = SmsConnect.UpdateSTemplet(TsTemplet);
                }
                else
                {
                    result = SmsConnect.SaveSTemplet(TsTemplet);
                }
                if (result)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                    {
                        Message = Constants.SUCCESS
                    });
                    return true;
                }
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = Constants.ERROR0
                });
                return false;
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = ex.Message
                });
                return false;
            }
        }

        public TSTemplet TsTemplet
        {
            // Lazily created so bindings and Init never see null; an unassigned template reads as
            // a new empty TSTemplet.
            get { return _tsTemplet ?? (_tsTemplet = new TSTemplet()); }
            set
            {
                _tsTemplet = value;
                RaisePropertyChanged("TsTemplet");
            }
        }

        public ObservableCollection<TSTempletcontent> TsTempletcontentObc
        {
            get { return _tsTempletcontentObc ?? (_tsTempletcontentObc = new ObservableCollection<TSTempletcontent>()); }
            set
            {
                _tsTempletcontentObc = value;
                RaisePropertyChanged("TsTempletcontentObc");
            }
        }

        public TSTempletcontent TsTempletcontent
        {
            get { return _tsTempletcontent ?? (_tsTempletcontent = new TSTempletcontent()); }
            set
            {
                _tsTempletcontent = value;
                RaisePropertyChanged("TsTempletcontent");
            }
        }

        public List<string> HourList
        {
            get { return _hourList ?? (_hourList = new List<string>()); }
            set { _hourList = value; }
        }

        /// <summary>
        /// 构造时间
        /// </summary>
        private void MakeDate()
        {
            // Hour strings are two digits so they match the "00" format Init uses for SelectHour.
            // A template with Id 5 gets 10 to 21 (12 entries); every other template gets 00 to 23
            // (24 entries).
            HourList.Clear();
            //从10-21
            if (TsTemplet.Id == 5)
            {
                for (int i = 10; i <= 21; i++)
                {
                    if (i < 10) HourList.Add('0' + i.ToString());
                    else
                        HourList.Add(i.ToString());
                }
            }
            else
            {
                for (int i = 0; i <= 23; i++)
                {
                    if (i < 10) HourList.Add('0' + i.ToString());
                    else
                        HourList.Add(i.ToString());
                }
            }
        }


        public string SelectHour
        {
            get { return _selectHour; }
            set
            {
                _selectHour = value;
                RaisePropertyChanged("SelectHour");
            }
        }

        public bool IsSendType
        {
            get { return _isSendType; }
            set
            {
                _isSendType = value;
                RaisePropertyChanged("IsSendType");

                if (_isSendType)
                {
                    MakeDate();
                    // Turning the fixed-hour mode on resets the selection to the first hour, e.g.
                    // "10" for Id 5 or "00" otherwise. Setting it to false leaves HourList and
                    // SelectHour unchanged.
                    SelectHour = HourList[0];
                }
            }
        }

        public bool IsTimingSend
        {
            get { return _isTimingSend; }
            set
            {
                // IsTimingSend is not tied to IsSendType here; Init sets both, while Save reads
                // only IsTimingSend.
                _isTimingSend = value;
                RaisePropertyChanged("IsTimingSend");
                
            }
        }

        public bool CanEdit
        {
            get { return _canEdit; }
            set
            {
                _canEdit = value;
                RaisePropertyChanged("CanEdit");
            }
        }
    }
}

/*
 * Backs the business settings page, which lists one SMS template per TempletType value and lets
 * each be switched on or off. Fifter builds that list from the enum, swapping in the hotel's
 * stored template and its content text where one exists. It then narrows the list by the IsSend
 * value of the chosen EnableStatus. The SelectEnableStatus setter calls Fifter, and the first read
 * of EnableStatusList sets it, so that read loads the list. Open and Close set IsSend to 1 or 0
 * and push the template to the service.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.ViewModelBase;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Sms;
using Microsoft.Practices.Prism.Commands;
using SmsManagement.Bussiness;
using System;
using Model;
using Common.Command;
using System.Windows;
using MELREVIO.Server.Models.Hotel;
using Common.Event;
using Model.SmsModels;

namespace SmsManagement.ViewModel
{
    /// <summary>
    /// 业务设置
    /// </summary>
    public class SmsBussinessVm : BaseViewModel
    {
       
        /// <summary>
        /// Unfiltered snapshot of the list from the last Fifter run; the filter step picks its rows
        /// from it.
        /// </summary>
        List<Templet>  alltemplet=new List<Templet>();
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SmsBussinessVm"/> class.
        /// </summary>
        public SmsBussinessVm()
        {
            DisPlayName = "业务设置";
            // SmsMainViewModel calls Refsher again when this tab is first added.
            Refsher();
        }

        /// <summary>
        /// 刷新页面数据
        /// </summary>
        public void Refsher()
        {
            // Fetches all template contents with an empty query object and keeps them in
            // _templetcontents; Fifter makes its own fetch.
            _templetcontents = ServiceConnect.SmsConnect.SearchSTempletContent(
                new TSTempletcontent());
        }

        /// <summary>
        /// 对模板进行筛选
        /// </summary>
        public void Fifter()
        {
            // The current user is cast to THUser to get the hotel code that scopes the template
            // query.
            var hotelCode = ((MELREVIO.Server.Models.Hotel.THUser)User.GetUser()).HotelCode;
       
            TsTempletObc.Clear();

            var templetObc = ServiceConnect.SmsConnect.SearchSTemplet(new TSTemplet() { HotelCode = hotelCode });

            var templetcontents = ServiceConnect.SmsConnect.SearchSTempletContent(new TSTempletcontent());
            
            // The enum names drive the list, so every TempletType gets a row even when the hotel
            // has no stored template. If the hotel stored only one template, that row shows the
            // stored template and its content. Every other row shows a default with IsSend 0 and
            // no content.
            Enum.GetNames(typeof(TempletType)).ToList().ForEach(x =>
                {
                    
                    var templet = new Templet();
                    templet.TsTemplet = new TSTemplet { TempletType = x,IsSend=0,TempletCode=(int)Enum.Parse(typeof(TempletType),x)};
                    var hoteltemplet =  templetObc.ToList().FirstOrDefault(y=>y.TempletCode==templet.TsTemplet.TempletCode);
                    if (hoteltemplet!=null)
                    {
                        templet.TsTemplet = hoteltemplet;
                        
                        // First throws if no content has this template's ContentId, and nothing
                        // here catches that.
                        templet.Content = templetcontents.First(z => z.Id == hoteltemplet.ContentId).Content;
                    }
                    TsTempletObc.Add(templet);
                });
            alltemplet = TsTempletObc.ToList();
            // A null EnableId means no filter; 1 or 0 keeps only templates whose IsSend matches
            // it.
            if (SelectEnableStatus.EnableId != null)
            {
                TsTempletObc.Clear();
                alltemplet.Where(x => x.TsTemplet.IsSend == SelectEnableStatus.EnableId).ToList().ForEach(z=>TsTempletObc.Add(z));
            }
           
        }

        #region 提供的属性

        private ObservableCollection<TSTempletcontent> _templetcontents;
        private Templet _selectTsTemplet;
        private ObservableCollection<Templet> _tsTempletObc;
        private List<EnableStatus> _enableStatusList;
        private EnableStatus _selecEnableStatus;

        /// <summary>
        /// 选择的短信模板
        /// </summary>
        /// <value>The select ts templet.</value>
        public Templet SelectTsTemplet
        {
            get { return _selectTsTemplet ?? (_selectTsTemplet = new Templet()); }
            set { _selectTsTemplet = value; RaisePropertyChanged("SelectTsTemplet"); }
        }

        /// <value>The ts templet obc.</value>
        public ObservableCollection<Templet> TsTempletObc
        {
            get { return _tsTempletObc ?? (_tsTempletObc = new ObservableCollection<Templet>()); }
            set { _tsTempletObc = value; RaisePropertyChanged("TsTempletObc");}
        }
        public List<EnableStatus> EnableStatusList
        {
            get
            {
                // Three options are built: EnableId null, 1 and 0. Assigning the first one through
                // the property setter runs Fifter, so this first read triggers the service calls.
                if (_enableStatusList == null)
                {
                    _enableStatusList = new List<EnableStatus>();
                    _enableStatusList.Add(new EnableStatus { EnableName = Constants.Orderdate7, EnableId =null });
                    _enableStatusList.Add(new EnableStatus { EnableName = Constants.SMSQY, EnableId = 1 });
                    _enableStatusList.Add(new EnableStatus { EnableName =Constants.SMSTY, EnableId = 0});
                    SelectEnableStatus = EnableStatusList[0];
                }
                return _enableStatusList;
            }
            set { _enableStatusList = value; RaisePropertyChanged("EnableStatusList"); }
        }
        public EnableStatus SelectEnableStatus
        {
            get { return _selecEnableStatus; }
            // Every assignment, even of the same option, reruns Fifter and rebuilds the list from
            // the service.
            set { _selecEnableStatus = value; RaisePropertyChanged("SelectEnableStatus"); Fifter();}
        } 
        #endregion

        #region 提供的方法
        public void Open(Templet selectTsTemplet)
        {
            try
            {
                // IsSend is changed on the passed object before the call, so it keeps the new
                // value even if the update fails or throws. The shown list is not re-filtered
                // afterwards.
                selectTsTemplet.TsTemplet.IsSend = 1;
                var issuccess = ServiceConnect.SmsConnect.UpdateSTemplet(selectTsTemplet.TsTemplet);
                if (issuccess)
                {


                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
                }
            }
            catch (Exception e)
            {
                // Exceptions show their own message rather than a constant.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = e.Message });
            }
        }
        public void Close(Templet selectTsTemplet)
        {
            try
            {
                // Mirrors Open with IsSend 0; the same early change to the object and the same
                // error reporting apply.
                selectTsTemplet.TsTemplet.IsSend = 0;
                var issuccess = ServiceConnect.SmsConnect.UpdateSTemplet(selectTsTemplet.TsTemplet);
                if (issuccess)
                {

                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
                }
            }
            catch (Exception e)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = e.Message });
            }

        } 
        #endregion
    }
}

/*
 * Searches the protocol units a bill can be put on, one page at a time, and exposes the current
 * page, its list and the unit the view selects. The constructor and SelectProComm both call
 * Refresh with Constants.PageIndex, so every new search restarts from the first page. Refresh
 * replaces Page first and then copies that page's List into ProUnitList, which the view binds to.
 */
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.Generic;
using ALMERO.SvcModel.User;
using System.Collections.ObjectModel;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using System.Windows.Input;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.Thread;

namespace ALMERO.FrontManage.ViewModel
{
    public class SelectProtocolUnitVM : BaseViewModel
    {
        private RelayCommand _SelectProComm;
        private string _SearchText;
        private SelectProtocolUnitModel _selectProUnit;
        private ObservableCollection<SelectProtocolUnitModel> _ProUnitList;
        private DataPage<SelectProtocolUnitModel> _page;

        public SelectProtocolUnitVM() {
            Refresh(Constants.PageIndex);
        }
        
        /// <summary>
        /// Builds the query from the trimmed search text, the current time as ContractEnd, and the
        /// IsDisable, IsCanGua and IsAuditing enum values. It asks for page pageindex with
        /// Constants.PageSize rows.
        /// </summary>
        public void Refresh(int pageindex)
        {
            // Whitespace-only text becomes null rather than an empty string. For example, "  "
            // sends no name, while " abc " sends "abc".
            string SearchN = null;
            if (SearchText != null && !string.IsNullOrWhiteSpace(SearchText.Trim()))
                SearchN = SearchText.Trim();
            
            // Stays null when the UNIT-BILL link control is on, so no hotel code is sent.
            // Otherwise the logged-in user's hotel code limits the search.
            string hotelCode = null;
            //如果跨酒店，传入酒店编码为空的
            if (!ServiceConnect.SysConnect.GetLinkSystemControl("UNIT-BILL"))
            {
                hotelCode = User.GetUser().HotelCode;
            }
            //获取单位列表
            Page = ServiceConnect.UserConnect.SearchBaseProtocolUnit(new SvcModel.User.SelectProtocolUnitModel { Name = SearchN, HotelCode = hotelCode, ContractEnd = DateTime.Now, IsDisable = (short)IsDisableEnum.IsEnable, IsCanGua = (short)IsCanGuaEnum.IsEnable, IsAuditing=(short)IsBusinessEnum.IsSureed }, new SvcModel.PageSplit.PageUtil(1) { PageIndex = pageindex, Pagesize = Constants.PageSize });
            
            ProUnitList = Page.List;
        }
        public ICommand SelectProComm
        {
            get
            {
                // The command is created on first read and then reused. Its parameter is ignored.
                return _SelectProComm ?? (_SelectProComm = new RelayCommand(param =>
                   {
                       SelectPro();
                   }));
            }
        }
        public void SelectPro()
        {
            Refresh(Constants.PageIndex);
        }

        public string SearchText
        {
            get { return _SearchText; }
            set
            {
                _SearchText = value;
                RaisePropertyChanged("SearchText");
            }
        }
        public SelectProtocolUnitModel SelectProUnit
        {
            get { return _selectProUnit; }
            set
            {
                _selectProUnit = value;
                RaisePropertyChanged("SelectProUnit");
            }
        }
        /// <summary>
        /// 单位列表
        /// </summary>
        public ObservableCollection<SelectProtocolUnitModel> ProUnitList
        {
            // Lazy getter: before any Refresh, and after a null List is assigned, bindings get an
            // empty collection rather than null.
            get { return _ProUnitList = _ProUnitList ?? new ObservableCollection<SelectProtocolUnitModel>(); }
            set
            {
                _ProUnitList = value;
                RaisePropertyChanged("ProUnitList");
            }
        }
        public DataPage<SelectProtocolUnitModel> Page
        {
            // Returns a fresh empty page when none is stored, and keeps that instance.
            get { return _page = _page ?? new DataPage<SelectProtocolUnitModel>(); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
    }
}

/*
 * Loads one page of consumption records for a member, identified by archives number, within the
 * current user's hotel. The constructor loads the first page using the Constants page index and
 * size. Refresh runs the query through AsyncLoadData and sets IsBusy while it runs.
 */
using System;
using Common;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Utils;
using Model.Common;
using MELREVIO.Server.NewModel.User;

namespace CheckIn.ViewModel
{
    public class ConsumeRecordVm : BaseViewModel
    {
        private String HotelCode;
        private String ArchivesNo;

        public ConsumeRecordVm(string archivesNo)
        {
            // The hotel is read once here, so every later page uses the same hotel code.
            HotelCode=((MELREVIO.Server.Models.Hotel.THUser)User.GetUser()).HotelCode;
            ArchivesNo = archivesNo;
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        public void Refresh(Int32 pageIndex, Int32 pageSize)
        {
            IsBusy = true;
            // The query runs first and the second callback clears IsBusy afterwards.
            new AsyncLoadData().LoadData(() =>
            {
                Page = ServiceConnect.UserConnect.SearchConsumptionRecordByPage(new MELREVIO.Server.Models.User.TUHistoryOrder
                {
                    MemberCode = ArchivesNo,
                    Hotelcode = HotelCode
                }, new PageUtil(1){PageIndex = pageIndex,Pagesize = pageSize});
            }, () => { IsBusy = false; });
        }

        private DataPage<UConsumptionRecord> _page;

        public DataPage<UConsumptionRecord> Page
        {
            // Never returns null; an empty page is created on first read.
            get { return _page ?? (_page = new DataPage<UConsumptionRecord>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
    }
}

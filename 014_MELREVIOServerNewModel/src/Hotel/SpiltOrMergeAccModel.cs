// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Hotel.SpiltOrMergeAccModel，拆账/并账明细报表的一行），按调用方（022 IHAccounts.SelectSplitOrMergeAccDetailsRpt、041 HotelConnect、
// 052 MergeAccDetailsReport）写出，只含调用方读的成员。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 拆账/并账明细: one row of the split or merged account details report.
    /// </summary>
    [Serializable]
    public class SpiltOrMergeAccModel : BaseViewModel
    {
        private string _business_detail;

        /// <summary>业务明细</summary>
        public string BusinessDetail
        {
            get { return _business_detail; }
            set
            {
                _business_detail = value;
                RaisePropertyChanged("BusinessDetail");
            }
        }
    }
}

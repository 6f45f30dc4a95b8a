// 补写：首次提交缺少此类（MELREVIO.Server.Models.Hotel.THPrintHistory，打印记录），按调用方（022 IHPrintHistoryService、
// 041 HotelConnect.SaveBillPrintInfo、023、042、044、050 的打印流程）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// 打印记录: which bill (BillType, BillNo) a hotel printed, and the customer's e-signature image (base64)
    /// when one was taken. Saved together with its THBillRelated rows. Setters record changes in _isChanged.
    /// </summary>
    [Serializable]
    public class THPrintHistory : BaseViewModel
    {
        /// <summary>
        /// Starts false and is raised only by the property setters below. Once true it stays true,
        /// even if a property is later set back to its first value, because nothing in this class
        /// sets it back to false.
        /// </summary>
        private bool _isChanged;
        private string _hotel_code;
        private string _bill_type;
        private string _bill_no;
        private string _e_sign_img_path;

        /// <summary>
        /// Assigns the backing fields directly rather than through the setters, so a new record
        /// reports IsChanged as false and raises no change notifications.
        /// </summary>
        public THPrintHistory()
        {
            _hotel_code = null;
            _bill_type = null;
            _bill_no = null;
            _e_sign_img_path = null;
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // The comparison has to run before the assignment, because afterwards both sides
                // would always be equal. String != compares contents, so setting "A" over "A"
                // leaves the flag as it was, while the notification below is raised either way.
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string BillType
        {
            get { return _bill_type; }
            set
            {
                _isChanged |= _bill_type != value;
                _bill_type = value;
                RaisePropertyChanged("BillType");
            }
        }

        public string BillNo
        {
            get { return _bill_no; }
            set
            {
                _isChanged |= _bill_no != value;
                _bill_no = value;
                RaisePropertyChanged("BillNo");
            }
        }

        public string ESignImgPath
        {
            get { return _e_sign_img_path; }
            set
            {
                _isChanged |= _e_sign_img_path != value;
                _e_sign_img_path = value;
                RaisePropertyChanged("ESignImgPath");
            }
        }

        /// <summary>
        /// Reports whether any setter has ever received a value different from the one it held.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}

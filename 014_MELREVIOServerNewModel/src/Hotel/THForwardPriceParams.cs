using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 预定同步价格查询参数
    /// </summary>
    public class THForwardPriceParams
    {
         /// <summary>
        ///开始日期
        /// </summary>
        private DateTime _Begindate;
        /// <summary>
        ///开始日期
        /// </summary>
        public DateTime Begindate
        {
            // Both dates default to DateTime.MinValue. Nothing here checks that Begindate is on or
            // before Enddate.
            get { return _Begindate; }
            set{_Begindate = value;}
        }

        /// <summary>
        ///结束日期
        /// </summary>
        private DateTime _Enddate;

        /// <summary>
        ///结束日期
        /// </summary>
        public DateTime Enddate
        {
            get { return _Enddate; }
            set{_Enddate = value;}
        }

        /// <summary>
        ///标志 1-当前;2-历史
        /// </summary>
        private int _Flag;

        /// <summary>
        ///标志
        /// </summary>
        public int Flag
        {
            // By the field comment, 1 means current and 2 means history. Any other int is
            // accepted, including the default 0.
            get { return _Flag; }
            set{_Flag = value;}
        }
        /// <summary>
        ///PageSize
        /// </summary>
        private int _PageSize;

        /// <summary>
        ///PageSize
        /// </summary>
        public int PageSize
        {
            // The paging fields are plain ints with no range check. PageSize and PageIndex default
            // to 0, so callers must set them before a paged query.
            get { return _PageSize; }
            set{_PageSize = value;}
        }
        /// <summary>
        ///PageIndex
        /// </summary>
        private int _PageIndex;

        /// <summary>
        ///PageIndex
        /// </summary>
        public int PageIndex
        {
            get { return _PageIndex; }
            set{_PageIndex = value;}
        }
        /// <summary>
        ///PageCount
        /// </summary>
        private int _PageCount;

        /// <summary>
        ///PageCount
        /// </summary>
        public int PageCount
        {
            // PageCount and RecordCount look like result values filled in after a query rather
            // than inputs. Nothing here derives one from the other.
            get { return _PageCount; }
            set{_PageCount = value;}
        }
        /// <summary>
        ///RecordCount
        /// </summary>
        private int _RecordCount;

        /// <summary>
        ///RecordCount
        /// </summary>
        public int RecordCount
        {
            get { return _RecordCount; }
            set{_RecordCount = value;}
        }


        /// <summary>
        ///HotelCode
        /// </summary>
        private string _HotelCode;

        /// <summary>
        ///HotelCode
        /// </summary>
        public string HotelCode
        {
            get { return _HotelCode; }
            set{_HotelCode = value;}
        }

        /// <summary>
        ///Code
        /// </summary>
        private string _Code;

        /// <summary>
        ///Code
        /// </summary>
        public string Code
        {
            get { return _Code; }
            set{_Code = value;}
        }
        /// <summary>
        ///Name
        /// </summary>
        private string _Name;

        /// <summary>
        ///Name
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set{_Name = value;}
        }

        /// <summary>
        ///ClassifyCode
        /// </summary>
        private string _ClassifyCode;

        /// <summary>
        ///ClassifyCode
        /// </summary>
        public string ClassifyCode
        {
            get { return _ClassifyCode; }
            set{_ClassifyCode = value;}
        }
    }
}

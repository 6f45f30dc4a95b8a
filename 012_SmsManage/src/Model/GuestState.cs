/*
 * Plain holder of guest query criteria: state, account number, code, consumed amount, a state
 * list, a flag, a list selection mode and a hotel code. It raises no change notifications.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace SmsManage.Model
{
    public class GuestState
    {
        public int State { get; set; }

        public string AccNo { get; set; }

        public string Code { get; set; }

        public decimal ComsumeMoney { get; set; }

        /// <summary>
        /// Starts as an empty list, so StateList is never null unless a caller assigns null.
        /// </summary>
        private List<int> _StateList = new List<int>();
        public bool IsGz { get; set; }

        public SelectionMode SelectionMode{get;set;}
        public List<int> StateList
        {
            get { return _StateList; }
            set { _StateList = value; }
        } 

        public string HotelCode { get;set;}
    }
}

/*
 * Summarises one order within a shift: room number, guest name and source, order and shift
 * numbers, and a list of account rows. It also holds money figures split two ways, by charge kind
 * (room, product, other) and by payment kind (cash, savings card, member card, bill, other). Every
 * property raises a change notification under its own name when set. All amounts are nullable and
 * stored independently, and none is derived from the list or from the others.
 */
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Hotel;

namespace Model.HotelModels
{
    public class QueryShiftByOrderModel : ModelsBase
    {
       private string _roomNo;
          public string RoomNo
          {
              get { return _roomNo; }
              set
              {
                  _roomNo = value;
                  RaisePropertyChanged("RoomNo");
              }
          }
          private string _guestName;
          public string GuestName
          {
              get { return _guestName; }
              set
              {
                  _guestName = value;
                  RaisePropertyChanged("GuestName");
              }
          }
          private string _guestSource;
          public string GuestSource
          {
              get { return _guestSource; }
              set
              {
                  _guestSource = value;
                  RaisePropertyChanged("GuestSource");
              }
          }

          private string _orderNo;
          public string OrderNo
          {
              get { return _orderNo; }
              set
              {
                  _orderNo = value;
                  RaisePropertyChanged("OrderNo");
              }
          }
          private string _shiftNo;

          public string ShiftNo
          {
              get { return _shiftNo; }
              set
              {
                  _shiftNo = value;
                  RaisePropertyChanged("ShiftNo");
              }
          }

          private decimal? _totalMoney;
          /// <summary>
          /// Not a sum: setting RoomAmount to 100 and ProductAmount to 20 leaves TotalMoney at
          /// whatever was last assigned, which is null on a new instance.
          /// </summary>
          public decimal? TotalMoney
          {
              get { return _totalMoney; }
              set
              {
                  _totalMoney = value;
                  RaisePropertyChanged("TotalMoney");
              }
          }

          /// <summary>
          /// Created with the instance so rows can be added at once; the setter still accepts null.
          /// </summary>
          private ObservableCollection<Accounts> _accountDetailList = new ObservableCollection<Accounts>();
          public ObservableCollection<Accounts> AccountDetailList
          {
              get { return _accountDetailList; }
              set
              {
                  _accountDetailList = value;
                  RaisePropertyChanged("AccountDetailList");
              }
          }

          /// <summary>
          /// The three charge-kind amounts keep null distinct from 0, so any total over them must
          /// decide how to treat a missing part: in C#, 100 + null on decimal? gives null.
          /// </summary>
          private decimal? _roomAmount;

          public decimal? RoomAmount
          {
              get { return _roomAmount; }
              set
              {
                  _roomAmount = value;
                  RaisePropertyChanged("RoomAmount");
              }
          }
          private decimal? _productAmount;

          public decimal? ProductAmount
          {
              get { return _productAmount; }
              set
              {
                  _productAmount = value;
                  RaisePropertyChanged("ProductAmount");
              }
          }
          private decimal? _otherAmount;

          public decimal? OtherAmount
          {
              get { return _otherAmount; }
              set
              {
                  _otherAmount = value;
                  RaisePropertyChanged("OtherAmount");
              }
          }
          private decimal? _cashTotal;

          /// <summary>
          /// The payment-kind totals; nothing checks that they add up to TotalMoney or to the
          /// charge-kind amounts.
          /// </summary>
          public decimal? CashTotal
          {
              get { return _cashTotal; }
              set { _cashTotal = value; RaisePropertyChanged("CashTotal"); }
          }
          private decimal? _savingsCardTotal;

          public decimal? SavingsCardTotal
          {
              get { return _savingsCardTotal; }
              set { _savingsCardTotal = value; RaisePropertyChanged("SavingsCardTotal"); }
          }
          private decimal? _memberCardTotal;

          public decimal? MemberCardTotal
          {
              get { return _memberCardTotal; }
              set { _memberCardTotal = value; RaisePropertyChanged("MemberCardTotal"); }
          }
          private decimal? _billTotal;

          public decimal? BillTotal
          {
              get { return _billTotal; }
              set { _billTotal = value; RaisePropertyChanged("BillTotal"); }
          }
          private decimal? _otherTotal;

          public decimal? OtherTotal
          {
              get { return _otherTotal; }
              set { _otherTotal = value; RaisePropertyChanged("OtherTotal"); }
          }
    }
}

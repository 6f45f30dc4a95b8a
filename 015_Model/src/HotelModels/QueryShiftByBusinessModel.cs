/*
 * Groups one business type's figures within a shift: code, name, shift number and total, a list of
 * account rows, a list of member-card consumption rows, and visibility and selection flags. Every
 * property except CreaterName raises a change notification under its own name when set. TotalMoney
 * is stored, not computed from either list, so whoever fills the lists must set it too.
 */
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;

namespace Model.HotelModels
{
    public class QueryShiftByBusinessModel : ModelsBase
    {
          private string _businessTypeCode;
          public string BusinessTypeCode
          {
              get { return _businessTypeCode; }
              set
              {
                  _businessTypeCode = value;
                  RaisePropertyChanged("BusinessTypeCode");
              }
          }
            private string _businessTypeName;
          public string BusinessTypeName
          {
              get { return _businessTypeName; }
              set
              {
                  _businessTypeName = value;
                  RaisePropertyChanged("BusinessTypeName");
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
          /// Created with the instance, so AccountDetailList is non-null until someone assigns null
          /// through the setter, which accepts it.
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
          private System.Collections.ObjectModel.ObservableCollection<MELREVIO.Server.Models.Member.TMemberCardConsume> _tMemberCardConsumeObc;
          /// <summary>
          /// 资料集合
          /// </summary>
          public System.Collections.ObjectModel.ObservableCollection<MELREVIO.Server.Models.Member.TMemberCardConsume> TMemberCardConsumes
          {
              get
              {
                  // Created on first read; after the setter assigns null, the next read makes a
                  // fresh empty collection without raising a notification.
                  if (_tMemberCardConsumeObc == null)
                  {
                      _tMemberCardConsumeObc = new ObservableCollection<TMemberCardConsume>();
                  }
                  return _tMemberCardConsumeObc;
              }
              set
              {
                  _tMemberCardConsumeObc = value;
                  RaisePropertyChanged("TMemberCardConsumes");
              }
          }
          /// <summary>
          /// Visibility defaults to Visible, so both ShowHyk and ShowNotHyk start visible until
          /// set.
          /// </summary>
          private System.Windows.Visibility _showHyk;
          public System.Windows.Visibility ShowHyk
          {
              get { return _showHyk; }
              set { _showHyk = value; RaisePropertyChanged("ShowHyk"); }
          }
          private bool _selectHyk;
          /// <summary>
          /// SelectHyk and SelectNotHyk are independent; nothing here stops both from being true or
          /// both false.
          /// </summary>
          public bool SelectHyk
          {
              get { return _selectHyk; }
              set { _selectHyk = value; RaisePropertyChanged("SelectHyk"); }
          }
          private System.Windows.Visibility _showNotHyk;
          public System.Windows.Visibility ShowNotHyk
          {
              get { return _showNotHyk; }
              set { _showNotHyk = value; RaisePropertyChanged("ShowNotHyk"); }
          }
          private bool _selectNotHyk;
          public bool SelectNotHyk
          {
              get { return _selectNotHyk; }
              set { _selectNotHyk = value; RaisePropertyChanged("SelectNotHyk"); }
          }
          /// <summary>
          /// An auto-property with no change notification, so a later assignment is not announced.
          /// </summary>
          public string CreaterName { get; set; }
    }
}

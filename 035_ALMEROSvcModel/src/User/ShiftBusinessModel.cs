/*
 * Holds one shift's business totals as nullable decimals, plus class, order, site and hotel codes
 * and a begin and end time, with change tracking. Each setter ORs into _isChanged whether the
 * value differs. The string setters first throw on values over 32 characters. The OrderNo and
 * money setters also pass their own property name to the base class's RaisePropertyChanged after
 * storing the value; ClassNo, SiteCode, HotelCode and the two times do not. Unlike the other
 * models shown, this class is neither sealed nor marked Serializable, and it does not override
 * Equals or GetHashCode itself.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    public class ShiftBusinessModel: BaseViewModel
    {
        /// <summary>
        /// Sticky: no member of this class clears it once a setter or MarkAsDeleted has set it.
        /// </summary>
        private bool _isChanged = false;
        private bool _isDeleted = false;
        private string _class_no=null;
        private string _order_no=null;
        /// <summary>
        /// Every amount starts as null, not zero. In C#, adding a null decimal? yields null, so 10m
        /// + DishConsume is null until DishConsume is assigned.
        /// </summary>
        private Decimal? _dish_consume=null;
        private Decimal? _roomCharge = null;
        private Decimal? _service_charge=null;
        private Decimal? _balance_min_charge = null; 
        private Decimal? _system_discount=null;            
        private Decimal? _giving_money=null;
        private Decimal? _discount_money=null;
        private Decimal? _discount_total=null;
        private Decimal? _receivable_total=null;
        private Decimal? _consume_others=null;
        private Decimal? _box_fee_money = null;
        private Decimal? _packagefee_money = null;
        private Decimal? _dispatchfee_money = null;
        private string _site_code=null;
        private DateTime? _begin_time=null;
        private DateTime? _end_time=null;
        private string _hotel_code=null;
        
        public ShiftBusinessModel()
        {
          
        }

         public string ClassNo 
         {
            get { return _class_no; }
            set 
              {  
                  // Inclusive limit: 32 characters pass, and 33 throw before the field or the flag
                  // changes.
                  if (!(value == null) && value.Length > 32)
                  {
                      throw new ArgumentOutOfRangeException("Invalid value for ClassNo", value, value.ToString());
                  }
                  // No RaisePropertyChanged call here, unlike OrderNo, so ClassNo updates are not
                  // announced through the base class.
                  _isChanged |= (_class_no != value);
                     _class_no = value;
              }
         }

         public string OrderNo
         {
             get { return _order_no; }
             set
             {
                 if (!(value == null) && value.Length > 32)
                 {
                     throw new ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString());
                 }
                 _isChanged |= (_order_no != value);
                 _order_no = value;
                 // Raised after the field is stored, so anything reading OrderNo during the call
                 // sees the new value. It fires even when the value did not change.
                 RaisePropertyChanged("OrderNo");
             }
         }

       public Decimal? DishConsume
        {
            get { return _dish_consume; }
            set
            {
                // decimal? comparison: 0 and null differ, so replacing null with 0 marks the shift
                // changed. 1.0 and 1.00 compare equal as decimals, so swapping one for the other
                // does not.
                _isChanged |= (_dish_consume != value);
                _dish_consume = value;
                RaisePropertyChanged("DishConsume");
            }
       }

       public Decimal? ServiceCharge
       {
           get { return _service_charge; }
           set
           {
               _isChanged |= (_service_charge != value);
               _service_charge = value;
               RaisePropertyChanged("ServiceCharge");
           }
       }

       public Decimal? RoomCharge
       {
           get { return _roomCharge; }
           set
           {
               _isChanged |= (_roomCharge != value);
               _roomCharge = value;
               RaisePropertyChanged("RoomCharge");
           }
       }

       public Decimal? BalanceMinCharge
       {
           get { return _balance_min_charge; }
           set
           {
               _isChanged |= (_balance_min_charge != value);
               _balance_min_charge = value;
               RaisePropertyChanged("BalanceMinCharge");
           }
       }
       
       public Decimal? SystemDiscount
       {
           get { return _system_discount; }
           set
           {
               _isChanged |= (_system_discount != value);
               _system_discount = value;
               RaisePropertyChanged("SystemDiscount");
           }
       }

       public Decimal? GivingMoney
       {
           get { return _giving_money; }
           set
           {
               _isChanged |= (_giving_money != value);
               _giving_money = value;
               RaisePropertyChanged("GivingMoney");
           }
       }

       public Decimal? DiscountMoney
       {
           get { return _discount_money; }
           set
           {
               _isChanged |= (_discount_money != value);
               _discount_money = value;
               RaisePropertyChanged("DiscountMoney");
           }
       }

       public Decimal? DiscountTotal
       {
           get { return _discount_total; }
           set
           {
               _isChanged |= (_discount_total != value);
               _discount_total = value;
               RaisePropertyChanged("DiscountTotal");
           }
       }
       
       public Decimal? ReceivableTotal
       {
           get { return _receivable_total; }
           set
           {
               // Stored as given: no setter in this class derives it from the other amounts, so
               // each total is set on its own.
               _isChanged |= (_receivable_total != value);
               _receivable_total = value;
               RaisePropertyChanged("ReceivableTotal");
           }
       }
       
       public Decimal? ConsumeOthers
       {
           get { return _consume_others; }
           set
           {
               _isChanged |= (_consume_others != value);
               _consume_others = value;
               RaisePropertyChanged("ConsumeOthers");
           }
       }

       public Decimal? BoxFeeMoney
       {
           get { return _box_fee_money; }
           set
           {
               _isChanged |= (_box_fee_money != value);
               _box_fee_money = value;
               RaisePropertyChanged("BoxFeeMoney");
           }
       }

       public Decimal? PackageFeeMoney
       {
           get { return _packagefee_money; }
           set
           {
               _isChanged |= (_packagefee_money != value);
               _packagefee_money = value;
               RaisePropertyChanged("PackageFeeMoney");
           }
       }

       public Decimal? DispatchFeeMoney
       {
           get { return _dispatchfee_money; }
           set
           {
               _isChanged |= (_dispatchfee_money != value);
               _dispatchfee_money = value;
               RaisePropertyChanged("DispatchFeeMoney");
           }
       }

       public string SiteCode
        {
           get { return _site_code; }
           set 
              {  
                  if (!(value == null) && value.Length > 32)
                  {
                      throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
                  }
                  // SiteCode and HotelCode update the change flag but raise no notification.
                  _isChanged |= (_site_code != value);
                  _site_code = value;
              }
        }

       public string HotelCode
         {
             get { return _hotel_code; }
             set  
              {
                  if (!(value == null) && value.Length > 32)
                  {
                      throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                  }
                  _isChanged |= (_hotel_code != value);
                  _hotel_code = value;
              }
         }


       public DateTime? BeginTime
        {
          get { return _begin_time; }
          set{
               // A nullable time going from null to a value marks the shift changed. The two times
               // are set independently, and no order between them is enforced here.
               _isChanged |= (_begin_time != value );
               _begin_time = value;
            }
        }

        public DateTime? EndTime
        {
           get { return _end_time; }
           set{
                _isChanged |= (_end_time != value );
                _end_time = value;
             }
        }

         public bool IsChanged
     {
         get { return _isChanged; }
     }

     public bool IsDeleted
     {
         get { return _isDeleted; }
     }

     public void MarkAsDeleted()
     {
         // Setting IsChanged too makes the deletion visible to code that only looks at changed
         // records; IsDeleted has no way back to false.
         _isDeleted = true;
         _isChanged = true;
     }
       
        
    }
}

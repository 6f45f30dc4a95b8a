/*
 * Holds one dish line (dish and type codes and names, amount, price and discounted price) tied to
 * a hotel, site and begin/end time window, as a serializable view model. Every setter stores its
 * value and then calls RaisePropertyChanged with the property name. Only Bgtime, Endtime,
 * HotelCode and SiteCode feed IsChanged, and only when the new value differs from the old one.
 */
using System;

using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
   [Serializable]
  public class OrderDishListModel: BaseViewModel
  {
      /// <summary>
      /// Amount is decimal? while Price and DiscountPrice are long?. All start null rather than
      /// zero, so a missing figure can be told apart from 0.
      /// </summary>
      public OrderDishListModel()
      {
         _endtime=default(DateTime?);
          _bgtime=default(DateTime?);
          _hotel_code=null;
          _site_code=null;
          _dish_code=null;
          _type_code=null;
          _type_name=null;
          _dish_name=null;
          _amount=default(decimal?);
          _price = default(long?);
          _discount_price = default(long?);
      }
       private DateTime? _endtime;
       private DateTime? _bgtime;
       private string _hotel_code;
       private string _site_code;
       private bool _isChanged;
       private bool _isDeleted;
       private string _dish_code;
       private string _type_code;
       private string _type_name;
       private string _dish_name;
       private decimal? _amount;
       private long? _price;
       private long? _discount_price;
       
       public long? DiscountPrice
       {
           get { return _discount_price; }
           // Dish-related setters like this one skip the IsChanged update, so filling in dish
           // figures alone leaves IsChanged false.
           set { _discount_price = value; RaisePropertyChanged("DiscountPrice"); }
       }
       public long? Price
       {
           get { return _price; }
           set { _price = value; RaisePropertyChanged("Price"); }
       
       }
       public decimal? Amount
       {
           get { return _amount; }
           set { _amount = value; RaisePropertyChanged("Amount"); }
       
       }
       public string DishCode
       {
           get { return _dish_code; }
           set { _dish_code = value; RaisePropertyChanged("DishCode"); }
       
       }
       public string TypeCode
       {
           get { return _type_code; }
           set { _type_code = value; RaisePropertyChanged("TypeCode"); }
       
       }
       public string TypeName
       {
           get { return _type_name; }
           set { _type_name = value; RaisePropertyChanged("TypeName"); }
       
       }
       public string DishName
       {
           get { return _dish_name; }
           set { _dish_name = value; RaisePropertyChanged("DishName"); }
       
       }
       
       
       public DateTime? Endtime
       {
           get { return _endtime; }
           set { _isChanged |= _endtime != value; _endtime = value; RaisePropertyChanged("Endtime"); }
       
       }
       public DateTime? Bgtime
       {
           get { return _bgtime; }
           set { _isChanged |= _bgtime != value; _bgtime = value; RaisePropertyChanged("Bgtime");}
       
       }
       public string HotelCode
       {
           get { return _hotel_code; }
           // String != compares content. Assigning "H01" over an existing "H01" leaves IsChanged
           // untouched, while "H01" to "H02" sets it.
           set { _isChanged |= _hotel_code != value; _hotel_code = value; RaisePropertyChanged("HotelCode");}
       
       }
       public string SiteCode
       {
           get { return _site_code; }
           set { _isChanged |= _site_code != value; _site_code = value; RaisePropertyChanged("SiteCode");}
       
       }
       /// <summary>
       /// No setter or method here assigns false to this flag, so once set it stays true for the
       /// life of the object.
       /// </summary>
       public bool IsChanged
       {
           get { return _isChanged; }
       }
       
       public bool IsDeleted
       {
           get { return _isDeleted; }
       }
       
    
  }
}

/*
 * Identifies one dish by hotel, site and dish code, with change and delete flags but no
 * property-change notifications. Each setter rejects strings longer than 32 characters with
 * ArgumentOutOfRangeException before touching any state, so a failed set leaves both the value and
 * IsChanged as they were. Null and shorter strings are accepted. MarkAsDeleted sets IsDeleted and
 * IsChanged together, and nothing in the class clears either flag.
 */
using System;

using MELREVIO.Shared.BaseModel;



namespace ALMERO.SvcModel.User
{
   	public class NoAccountOrderDishModel 
   {
   
       
       public NoAccountOrderDishModel()
       {
           _dish_code=null;
           _site_code=null;
           _hotel_code=null;
       
       }
       
       
       private bool _isChanged;
       private bool _isDeleted;
       private string _dish_code;
       private string _site_code;
       private string _hotel_code;
       
       
       public string SiteCode
       { 
           get{ return _site_code; }
           // Example: a 33-character code throws here, while a 32-character or null code passes
           // through and is stored.
           set { if(value != null && value.Length > 32)
           	{  
           		throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value,value.ToString()); 
           	} 
           	  // Runs only after the length check passes. It marks a change only when the stored
           	  // value actually differs, and the flag stays true afterwards.
           	  _isChanged |= _site_code != value;
           	 _site_code = value;
           	}
       }
       public string HotelCode
       { 
           get{ return _hotel_code; }
           set { if(value != null && value.Length > 32)
           	{  
           		throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value,value.ToString()); 
           	} 
           	  _isChanged |= _hotel_code != value;  
           	 _hotel_code = value;
           	}
       }
       public string DishCode
       { 
           get{ return _dish_code; }
           set { if(value != null && value.Length > 32)
           	{  
           		throw new ArgumentOutOfRangeException("Invalid value for DishCode", value,value.ToString()); 
           	} 
           	  _isChanged |= _dish_code != value;  
           	 _dish_code = value;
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
       
       /// <summary>
       /// Sets IsChanged as well as IsDeleted, so code that checks only IsChanged still picks up a
       /// deletion.
       /// </summary>
       public void MarkAsDeleted()
       {
           _isDeleted = true;
           _isChanged = true;
       }
       
   }
}

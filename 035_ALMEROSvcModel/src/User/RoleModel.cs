/*
 * Holds one role's codes, name, creation details and selection state, plus its list of
 * RolePermModel entries, tracking edits through a sticky change flag. String setters check their
 * length limit first and throw ArgumentOutOfRangeException without touching state. They then OR
 * the inequality of the new and old value into _isChanged. MarkAsDeleted sets both the delete and
 * change flags, and equality and hashing depend only on Id.
 */
using System;
using System.Collections.Generic;

namespace ALMERO.SvcModel.User
{ 
     [Serializable]
     public sealed class RoleModel
     {
         private bool _isChanged = false;
         private bool _isDeleted = false;
         private long? _id=null;
	     private string _hotel_code=null;
         private string _role_code = null;
	     private string _role_name=null;
	     private DateTime? _create_time=null;
	     private string _creater=null;
	     private string _remark=null;
         private short? _is_link_role = null;
         /// <summary>
         /// Starts as false rather than null, so an untouched role reads as not selected;
         /// RolePermModel starts its own IsSelected at null instead.
         /// </summary>
         private bool? _isSelected = false;
         /// <summary>
         /// Stays null until first read; the RolePermList getter creates the list on demand.
         /// </summary>
         private List<RolePermModel> _rolePermList = null;

         public long? Id
         {
             get { return _id; }
             set
             {
                 _isChanged |= (_id != value);
                 _id = value;
             }
         }

         public short? IsLinkRole
         {
             get { return _is_link_role; }
             set
             {
                 _isChanged |= (_is_link_role != value);
                 _is_link_role = value;
             }
         }

         public string HotelCode
         {
             get { return _hotel_code; }
             set
             {
                 // HotelCode allows 32 characters here, while RolePermModel.HotelCode accepts 64.
                 // A 40-character code stored on a permission entry therefore throws if copied
                 // onto a role.
                 if (!(value == null) && value.Length > 32)
                 {
                     throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                 }
                 _isChanged |= (_hotel_code != value);
                 _hotel_code = value;
             }
         }

          public List<RolePermModel> RolePermList
          {
              // Lazy creation: the first get stores a new empty list and returns it, so callers
              // never receive null, and creating it does not mark the role changed.
              get { return _rolePermList ?? (_rolePermList = new List<RolePermModel>()); }
              // Compares references, not contents: reassigning the same list leaves the flag
              // alone, while any other list or null marks the role changed. After null is
              // assigned, the next get creates a fresh empty list. Adding or removing entries in
              // the list never sets the flag.
              set { _isChanged |= (!ReferenceEquals(_rolePermList, value)); _rolePermList = value; }
          }

          public string RoleCode
          {
              get { return _role_code; }
              set
              {
                  if (!(value == null) && value.Length > 32)
                  {
                      throw new ArgumentOutOfRangeException("Invalid value for RoleCode", value, value.ToString());
                  }
                  _isChanged |= (_role_code != value);
                  _role_code = value;
              }
          }

          public string RoleName
          {
              get { return _role_name; }
              set
              {
                  if (!(value == null) && value.Length > 128)
                  {
                      throw new ArgumentOutOfRangeException("Invalid value for RoleName", value, value.ToString());
                  }
                  _isChanged |= (_role_name != value);
                  _role_name = value;
              }
          }

          public DateTime? CreateTime
          {
              get { return _create_time; }
              set
              {
                  _isChanged |= (_create_time != value);
                  _create_time = value;
              }
          }

          public string Creater
          {
              get { return _creater; }
              set
              {
                  if (!(value == null) && value.Length > 32)
                  {
                      throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                  }
                  _isChanged |= (_creater != value);
                  _creater = value;
              }
          }

          public string Remark
          {
              get { return _remark; }
              set
              {
                  if (!(value == null) && value.Length > 512)
                  {
                      throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                  }
                  _isChanged |= (_remark != value);
                  _remark = value;
              }
          }

         public bool? IsSelected {
             get { return _isSelected; }
             // Selection counts as an edit: toggling IsSelected marks the role changed just as a
             // data field would.
             set { _isChanged |= (_isSelected != value); _isSelected = value; }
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
              // Also sets IsChanged, so a deleted role appears among changed ones; field values
              // and RolePermList are left as they are.
              _isDeleted = true;
              _isChanged = true;
          }
       
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
    
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }
            RoleModel other = (RoleModel)obj;
            if(other != null)
            {
                // Id-only comparison: two roles with the same Id are equal even if their codes or
                // names differ, and two roles with a null Id are equal too.
                return (_id == other.Id);
            }
            return false;
        }
      
        public override int GetHashCode()
        {
            // Same formula as the other models: 1539 times the Id's hash, so a null Id gives 0.
            int result = 57;
            result = 27 * result * _id.GetHashCode();
            return result;
        }
     }
}

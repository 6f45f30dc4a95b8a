/*
 * Holds one permission entry that ties together role, permission, hotel and user codes, along with
 * creation details, a Run value and a selection state. Setters follow one pattern: a length check
 * that throws before any state changes, then a sticky change flag set whenever the assigned value
 * differs. MarkAsDeleted sets both the delete and change flags. Equals and GetHashCode use Id
 * alone.
 */
using System;

namespace ALMERO.SvcModel.User
{ 
     [Serializable]
     public sealed class RolePermModel
     {
         private bool _isChanged = false;
         private bool _isDeleted = false;
         private long? _id=null;
         private string _hotel_code = null;
	     private string _role_code=null;
         private string _perm_code = null;
	     private DateTime? _create_time=null;
	     private string _creater=null; 
         private int? _run = null;
	     private string _remark=null;
         private string _userid = null;
         private short? _is_link_role = null;
         /// <summary>
         /// default(bool?) is null, so selection starts unknown, unlike RoleModel, whose selection
         /// starts at false.
         /// </summary>
         private bool? _isSelected = default(bool?);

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

          public int? Run
          {
              get { return _run; }
              set
              {
                  // No range check: any int or null is stored, and only a different value marks
                  // the entry changed.
                  _isChanged |= (_run != value);
                  _run = value;
              }
          }

          public string HotelCode
          {
              get { return _hotel_code; }
              set
              {
                  // The limit is 64 here, wider than the 32 that RoleModel.HotelCode accepts.
                  if (!(value == null) && value.Length > 64)
                  {
                      throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                  }
                  _isChanged |= (_hotel_code != value);
                  _hotel_code = value;
              }
          }

          public string UserId
          {
              get { return _userid; }
              set
              {
                  if (!(value == null) && value.Length > 64)
                  {
                      throw new ArgumentOutOfRangeException("Invalid value for UserId", value, value.ToString());
                  }
                  _isChanged |= (_userid != value);
                  _userid = value;
              }
          }

		public string RoleCode
		{
			 get { return _role_code; }
			 set
			 {
				// Same 32-character limit as RoleModel.RoleCode, so a role code accepted by one
				// passes the other.
				if (!(value == null) && value.Length > 32)
				{
				   throw new ArgumentOutOfRangeException("Invalid value for RoleCode", value, value.ToString());
				}
				_isChanged |= (_role_code != value);
				_role_code = value;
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

        public bool? IsSelected
        {
            get { return _isSelected; }
            set
            {
                // bool? comparison: null against false counts as a difference, so the first
                // explicit assignment of false still marks the entry changed.
                _isChanged |= (_isSelected != value);
                _isSelected = value;
            }
        }


		public string PermCode
		{
			 get { return _perm_code; }
			 set
			 {
				if (!(value == null) && value.Length > 32)
				{
				   throw new ArgumentOutOfRangeException("Invalid value for PermCode", value, value.ToString());
				}
				_isChanged |= (_perm_code != value);
				_perm_code = value;
			}
		}

		public DateTime? CreateTime
		{
			 get { return _create_time; }
			 set
			 {
				 // Nullable DateTime comparison: going from null to a value, or from a value to
				 // null, marks the entry changed.
				 _isChanged |= (_create_time != value ); 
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
                // Sets IsChanged as well, so a deleted entry shows up among changed ones; nothing
                // here can clear IsDeleted again.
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
            RolePermModel other = (RolePermModel)obj;
            if(other != null)
            {
                // Id-only equality: entries with different role or permission codes but the same
                // Id are equal, and so are two entries with a null Id.
                return (_id == other.Id);
            }
            return false;
        }
      
        public override int GetHashCode()
        {
            // 1539 times the Id's hash; a null Id yields 0.
            int result = 57;
            result = 27 * result * _id.GetHashCode();
            return result;
        }
     }
}

/*
 * Holds one record's nullable id, activity id, present mode and ratio, and tracks whether it was
 * modified or flagged for deletion. Each setter ORs a difference test into the changed flag, so
 * once true it stays true.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using MELREVIO.Server.Models;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Member
{
    [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
	[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    [Serializable]
    public sealed class StoreValueMode:BaseViewModel
	{
		#region 声明变量

		private bool _isChanged = false;

		private bool _isDeleted = false;
		private Nullable<long> _id = null;
		private Nullable<long> _activitiesid = null;
		private Nullable<short> _present_mode = null;
		private Nullable<double> _ratio = null;
		#endregion

		#region 构造函数

		/// <summary>
		/// Constructor, assigns default values
		/// </summary>
		public StoreValueMode()
		{

		}

		#endregion

		#region 实现属性

		public Nullable<long> Id
		{
			set
			{
				// Lifted != treats two nulls as equal, so assigning null over null or 5 over 5
				// leaves the flag as it was.
				_isChanged |= _id != value; _id = value;
			}
			get
			{
				return _id;
			}
		}

		public Nullable<long> Activitiesid
		{
			set
			{
				_isChanged |= _activitiesid != value; _activitiesid = value;
			}
			get
			{
				return _activitiesid;
			}
		}

		public Nullable<short> PresentMode
		{
			set
			{
				_isChanged |= _present_mode != value; _present_mode = value;
			}
			get
			{
				return _present_mode;
			}
		}

		public Nullable<double> Ratio
		{
			set
			{
				_isChanged |= _ratio != value; _ratio = value;
				// Raised on every set, even when the value is unchanged.
				RaisePropertyChanged("Ratio");
			}
			get
			{
				return _ratio;
			}
		}
		#endregion

		#region Modification tracking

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
			// Deleting also counts as a change; no member clears either flag.
			_isDeleted = _isChanged = true;
		}

		#endregion

	}
}

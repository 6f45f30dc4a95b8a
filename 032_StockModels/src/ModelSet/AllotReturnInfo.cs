/*
 * Holds three nullable integers, Price, ReturnNumber and TotalMoney, each starting at 0, with
 * sticky change tracking: a setter sets the private flag when the new value differs, and no member
 * clears it. It has no base class and raises no change notifications.
 */
namespace StockModels.ModelSet
{
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using MELREVIO.Shared.BaseModel;

	[global::System.Serializable]
	public sealed class AllotReturnInfo
	{
		#region Raw Values
		private bool _isChanged;
		private bool _isDeleted;

		/// <summary>
		/// Because all three start at 0, setting any of them to 0 on a new object leaves IsChanged
		/// false.
		/// </summary>
		private int? _price = new int?(0);
		private int? _out_number = new int?(0);
		private int? _total_money = new int?(0);
		#endregion
		#region Properties
		/// <summary>
		/// 账面单价
		/// </summary>
		public int? Price
		{
			get { return _price; }
			set { _isChanged |= (_price != value); _price = value; }
		}
		/// <summary>
		/// 归还数量
		/// </summary>
		public int? ReturnNumber
		{
			// ReturnNumber reads and writes _out_number.
			get { return _out_number; }
			set { _isChanged |= (_out_number != value); _out_number = value; }
		}
		/// <summary>
		/// 账面金额
		/// </summary>
		public int? TotalMoney
		{
			// Stored as given. Nothing here multiplies Price by ReturnNumber, so keeping the three
			// values consistent is up to the caller.
			get { return _total_money; }
			set { _isChanged |= (_total_money != value); _total_money = value; }
		}
		#endregion
		#region Object Overrides
		#region IEditableObject Members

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
			_isDeleted = true;
			_isChanged = true;
		}
		#endregion
		#endregion
	}
}

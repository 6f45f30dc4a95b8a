/*
 * Carries one third-party authorization row: company name, type, code, site name and result. Every
 * setter just stores its value and passes the property name to the inherited RaisePropertyChanged.
 * There is no length check, no change tracking and no deletion flag.
 */
using System;

using MELREVIO.Shared.BaseModel;
namespace MELREVIO.Server.Models.Hotel
{
    public  class THAuthorizationThird : BaseViewModel
    {
        #region 构造函数
        public THAuthorizationThird()
        {
             // All six fields start as null, so a fresh instance returns null from every property
             // until it is assigned.
             this._Id= null;this._Companyname= null;this._Type= null;this._Code= null;this._Result= null;this._SiteName=null;
            

        }
        #endregion
        
		#region 基础属性声明

		private Nullable<Int64> _Id; 
		private string _Companyname; 
		private string _Type; 
		private string _Code;
		private string _SiteName;
		private string _Result;

        #endregion

        #region 扩展属性
		/// <summary>
		/// ID
		/// </summary>		
		public Nullable<Int64> Id
		{
			get
			{
				return _Id;
			}
			set
			{
				// Unlike the tracked hotel models, assigning an equal Id here still raises a
				// notification.
				_Id = value;
				RaisePropertyChanged("Id");
			}
		}
		/// <summary>
		/// 公司名
		/// </summary>		
		public string Companyname
		{
			get
			{
				return _Companyname;
			}
			set
			{
				_Companyname = value;
				RaisePropertyChanged("Companyname");
			}
		}
		/// <summary>
		/// 类型
		/// </summary>		
		public string Type
		{
			get
			{
				return _Type;
			}
			set
			{
				_Type = value;
				RaisePropertyChanged("Type");
			}
		}
		/// <summary>
		/// 代码
		/// </summary>		
		public string Code
		{
			get
			{
				return _Code;
			}
			set
			{
				_Code = value;
				RaisePropertyChanged("Code");
			}
		}

        /// <summary>
        /// 站点名
        /// </summary>
        public string SiteName
        {
            get
            {
                return _SiteName;
            }
            set
            {
                _SiteName = value;
                RaisePropertyChanged("SiteName");
            }
        }
        /// <summary>
		/// 结果
		/// </summary>		
		public string Result
		{
			get
			{
				return _Result;
			}
			set
			{
				_Result = value;
				RaisePropertyChanged("Result");
			}
		}

        #endregion

       
    }
}

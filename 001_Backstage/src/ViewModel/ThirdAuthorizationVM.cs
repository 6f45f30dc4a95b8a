/*
 * Shows and submits a third-party authorization. init builds five fixed business types and asks
 * the hotel service for an existing authorization. If one exists, it fills the company name, code
 * and selected type from it; otherwise it selects the first type. The command sends those three
 * values back to the service and reports either success or a wrong-code message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Common;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System.Windows.Input;

namespace Backstage.ViewModel
{
    public class ThirdAuthorizationVM : BaseViewModel
    {


        #region 参数

        #endregion 参数

        #region 绑定
        public ThirdAuthorizationVM()
        {
            init();
        }

        public void init()
        {

            // Codes "1" to "5" are the values sent to the service and matched against the stored
            // Type. The list must be filled before the lookup, because the lookup takes its code
            // from it.
            Typelist = new List<Type>();
            Typelist.Add(new Type { Code = "1", Name = "酒店" });
            Typelist.Add(new Type { Code = "2", Name = "餐饮" });
            Typelist.Add(new Type { Code = "3", Name = "足浴" });
            Typelist.Add(new Type { Code = "4", Name = "自助机" });
            Typelist.Add(new Type { Code = "5", Name = "其他" });

            // The lookup always uses the first entry's code, "1", whatever type the user later
            // selects.
            var item = MELREVIO.Client.Services.ServiceConnect.HotelConnect.THAuthorizationThird(Typelist[0].Code);

            if (item != null)
            {
                this.Companyname = item.Companyname;
                this.AuthorizationCode = item.Code;
                // The stored Type must equal one of the five codes; First throws when none
                // matches.
                this.SelectType = Typelist.Where(p => p.Code == item.Type).First();
            }
            else
            {
                this.SelectType = Typelist[0];
            }
        }
        private string _companyname;

        public string Companyname
        {
            get { return _companyname; }
            set { _companyname = value; RaisePropertyChanged("Companyname"); }
        }

        private string _authorizationCode;

        public string AuthorizationCode
        {
            get { return _authorizationCode; }
            set { _authorizationCode = value; RaisePropertyChanged("AuthorizationCode"); }
        }
        private List<Type> _typelist;
        public List<Type> Typelist
        {
            get { return _typelist; }
            set { _typelist = value; this.RaisePropertyChanged("Typelist"); }
        }


        private Type _SelectType;
        public Type SelectType
        {
            get { return _SelectType; }
            set { _SelectType = value; RaisePropertyChanged("SelectType"); }
        }


        private RelayCommand _AuthorizationCommand;
        public ICommand AuthorizationCommand
        {
            get
            {

                return _AuthorizationCommand ?? (_AuthorizationCommand = new RelayCommand(
                    param =>
                    {
                        Authorization();
                    }));
            }
        }
        #endregion 绑定

        #region 方法

        #region 授权
        public void Authorization()
        {
            // SelectType.Code is sent as the type. A false result is reported as an incorrect
            // authorization code whatever the service's reason, and the bound fields are left
            // unchanged either way.
            if (ServiceConnect.HotelConnect.ThirdAuthorization(Companyname, SelectType.Code,
                AuthorizationCode))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "授权成功" });
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "授权码不正确，请联系供应商" });

            }
        }
        #endregion 

        #endregion
    }

    /// <summary>
    /// A plain name and code pair for the type picker. Within this namespace it hides System.Type,
    /// so Type here means this class.
    /// </summary>
    public class Type
    {
        public string Name { get; set; }
        public string Code { get; set; }
    }
}

/*
 * Holds the display switches for a guest-control settings screen. There are four boolean flags,
 * each starting true and raising a change notification on every set so that bound controls stay in
 * step. A set command routes to a private handler.
 */
using Common.Command;
using Common.ViewModelBase;
using Model;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Backstage.ViewModel
{
    public class GuestControlSettingVM : BaseViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        #region 配置参数

        #endregion

        private RelayCommand _SetCommand;

        public GuestControlSettingVM()
        {
            


        }


        #region 绑定

        #region 命令

        public ICommand SetCommand
        {
            get
            {
                // The command is built on first read and cached in the field, so every binding
                // gets the same instance. The parameter the view passes is ignored.
                return _SetCommand ?? (_SetCommand = new RelayCommand(
                    param =>
                    {
                       SetCom();
                    }));
            }
        }



        private void SetCom()
        {

        }

        private bool _IsDisplayDataName = true;

        public bool IsDisplayDataName
        {
            get { return _IsDisplayDataName; }
            // The setter raises the notification even when the new value equals the old one, so
            // bound views refresh on every assignment; the other three flags behave the same way.
            set { _IsDisplayDataName = value; RaisePropertyChanged("IsDisplayDataName"); }
        }

        

        private bool _IsUsername = true;

        public bool IsUsername
        {
            get { return _IsUsername; }
            set { _IsUsername = value; RaisePropertyChanged("IsUsername"); }
        }

         private bool _IsPassword = true;

        public bool IsPassword
        {
            get { return _IsPassword; }
            set { _IsPassword = value; RaisePropertyChanged("IsPassword"); }
        }

         private bool _IsPort = true;

         public bool IsPort
        {
            get { return _IsPort; }
            set { _IsPort = value; RaisePropertyChanged("IsPort"); }
        }

         

        #endregion

        #region 事件

        #endregion


    }
        #endregion //绑定
}

/*
 * Backs a small dialog that asks for a reason before a confirmation is reversed or cancelled.
 * Comfirm, run through SaveComm, accepts only a non-empty Remark. It then sets Flag to 1 and
 * broadcasts "AgainConfirmVMClose", so the caller can read Flag and Remark after the dialog
 * closes. Without a remark it shows a warning, choosing the wording from lblTitlStr.
 */
using System;
using System.Linq;
using MELREVIO.Shared.BaseModel;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using StockModels.ModelSet;
using ALMERO.StockManage.ChildWindow;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 反确认和取消确认的VM
    /// </summary>
    public class AgainConfirmVM : BaseViewModel
    {

        #region 字段

        private RelayCommand _SaveComm;
        private string _remark;
        /// <summary>
        /// Stays 0 until Comfirm accepts a remark and sets it to 1.
        /// </summary>
        private int _flag;

        #endregion

        #region 构造函数
        
        /// <summary>
        /// Set by the caller. Only whether it contains "撤销" matters here, and that only picks the
        /// warning text.
        /// </summary>
        public string lblTitlStr { get; set; }

        public AgainConfirmVM()
        {
        }
        
        #endregion

        #region 属性

        

        public ICommand SaveComm
        {
            get
            {
                return _SaveComm ?? (_SaveComm = new RelayCommand((param) => Comfirm()));
            }
        }
        public void Comfirm()
        {
            // IsNullOrEmpty accepts a remark made only of spaces.
            if (!string.IsNullOrEmpty(Remark))
            {
                Flag = 1;
                Messenger.Default.Send<string>("AgainConfirmVMClose");
            }
            else
            {
                // A null title gives null through ?., which is not true, so the reverse-confirm
                // warning is shown.
                if (lblTitlStr?.Contains("撤销") == true)
                { NotificationShow.ShowWarningBox("请输入撤销原因!"); }
                else
                { NotificationShow.ShowWarningBox("请输入反确认原因!"); }
            }
        }

        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        public int Flag
        {
            get { return _flag; }
            set { _flag = value; RaisePropertyChanged("Flag"); }
        }
        #endregion
    }
}

/*
 * Lets the user move a team to a different male-pay template. The constructor finds the team by
 * its relation code, loads the team's current template into OldMalePay, and fills MalePayList with
 * every template after passing the current one to Remove. Choosing an entry in SelectedMalePay
 * turns OkBtnIsEnable on. ExecOk then sends the relation code and the chosen code to the server
 * and shows a result message; on success it also sends a close notice to ChangeMalePayWindow.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;
using Microsoft.Practices.Prism.Commands;
using GalaSoft.MvvmLight.Messaging;
using Common.ViewModelBase;
using static Common.Event.CustomShowMessage;
using Common;

namespace RoomManager.ViewModel
{
    public class ChangeMalePayViewModel : BaseViewModel
    {
        /// <summary>
        /// Set once in the constructor and read again in ExecOk to tell the server which team to
        /// change.
        /// </summary>
        private string _rela_Code;
        /// <summary>
        /// The team's template when the window opened, held apart from the choices in MalePayList.
        /// </summary>
        private TUMaleModel _OldMalePay;
        private ObservableCollection<TUMaleModel> _MalePayList;
        /// <summary>
        /// Stays null until the user picks an entry; ExecOk reads its Code.
        /// </summary>
        private TUMaleModel _SelectedMalePay;
        private bool _OkBtnIsEnable;

        /// <summary>
        /// 构造类 出入关系主码
        /// </summary>
        /// <param name="rela_Code"></param>
        public ChangeMalePayViewModel(String rela_Code)
        {
            // Kept because ExecOk needs the same relation code long after the constructor has
            // finished.
            _rela_Code = rela_Code;
            //团队
            string maleCode = ServiceConnect.UserConnect.SearchUTeam(new TUTeam() { RelaCode = rela_Code }).FirstOrDefault().MaleCode;
            //查询旧公付模板
            OldMalePay = ServiceConnect.UserConnect.SearchUMaleModel(new TUMaleModel() { Code = maleCode }).FirstOrDefault();
            //查询所有公付模板
            ObservableCollection<TUMaleModel> models = ServiceConnect.UserConnect.SearchUMaleModel(new TUMaleModel());
            //除去旧公付模板
            models.Remove(OldMalePay);
            // The list is assigned after the removal so the bound view receives the filtered
            // collection through one change notice.
            MalePayList = models;
        }

        #region  属性
        /// <summary>
        /// 旧公付模板
        /// </summary>
        public TUMaleModel OldMalePay
        {
            get
            {
                return _OldMalePay;
            }
            set
            {
                _OldMalePay = value;
                this.RaisePropertyChanged("OldMalePay");
            }
        }
        /// <summary>
        /// 所有公付模板列表
        /// </summary>
        public ObservableCollection<TUMaleModel> MalePayList
        {
            get
            {
                return _MalePayList;
            }
            set
            {
                _MalePayList = value;
                this.RaisePropertyChanged("MalePayList");
            }
        }
        /// <summary>
        /// 选中公付模板
        /// </summary>
        public TUMaleModel SelectedMalePay
        {
            get
            {
                return _SelectedMalePay;
            }
            set
            {
                //选中非空 启用确认按钮
                if (value != null)
                {
                    // The button is enabled once a template is chosen and disabled again
                    // here if the selection is cleared.
                    OkBtnIsEnable = true;
                }
                else
                {
                    OkBtnIsEnable = false;
                }
                // OkBtnIsEnable is raised before the selection itself, so the button state and the
                // selection change together on one set.
                _SelectedMalePay = value;
                this.RaisePropertyChanged("SelectedMalePay");
            }
        }
        /// <summary>
        /// 确认按钮是否可用
        /// </summary>
        public bool OkBtnIsEnable
        {
            get
            {
                return _OkBtnIsEnable;
            }
            set
            {
                _OkBtnIsEnable = value;
                this.RaisePropertyChanged("OkBtnIsEnable");
            }
        }

        #endregion
        /// <summary>
        /// 确定按钮绑定Command
        /// </summary>
        public DelegateCommand OkCommand
        {
            // A new command is built on each read; since CanExecOk is constant, the command never
            // disables the button on its own.
            get { return new DelegateCommand(ExecOk, CanExecOk); }
        }
        /// <summary>
        /// 确认执行函数
        /// </summary>
        private void ExecOk()
        {
            // SelectedMalePay is read here without a null check; the OK button is enabled only
            // while a template is selected (OkBtnIsEnable).
            if (ServiceConnect.UserConnect.ChangeMalePay(new TUTeam()
            {
                RelaCode = _rela_Code,
                MaleCode = this.SelectedMalePay.Code

            }).Equals(Constants.SUCCESS))
            {
                ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs() { Message = "更新公付模板成功！" });
            }
            else
            {
                ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs() { Message = "更新公付模板失败！" });
                // Returning early skips the close message, so the window stays open after a failed
                // change and the user can pick again.
                return;
            }
            // The second type argument makes the messenger deliver this notice only to recipients
            // registered as ChangeMalePayWindow.
            Messenger.Default.Send<NotificationMessage, ChildWindow.ChangeMalePayWindow>(new NotificationMessage("关闭改变公付模板窗口"));

        }
        /// <summary>
        /// 确认执行方法是否可用
        /// </summary>
        /// <returns></returns>
        private bool CanExecOk()
        {
            // Returns true in every case, so the OkBtnIsEnable binding alone controls whether OK
            // can be pressed.
            return true;
        }
    }
}

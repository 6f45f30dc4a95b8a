/*
 * Drives the dialog that completes or cancels one repair plan. The constructor flag only selects
 * the Title. ExecOk writes the entered result, the current user as EndOp, the current time as
 * EndTime and the new state onto the plan passed in, then sends it to the server. It reports the
 * outcome through MVVM Light messages addressed to RepairResultWnd, and ExecCancel uses the same
 * channel to send its close request.
 */
using System;
using Common.ViewModelBase;
using MELREVIO.Client.Services;

using MELREVIO.Server.Models.Room;

using Microsoft.Practices.Prism.Commands;
using MELREVIO.Server.Models.Hotel;
using Common;
using RoomManager.ChildWindow;
using GalaSoft.MvvmLight.Messaging;

namespace RoomManager.ViewModel
{
    public class RepairResultViewModel : BaseViewModel
    {
        #region Pros
        private TRRepairPlan _rRepairPlan;
        /// <summary>
        /// 是否取消
        /// </summary>
        private bool _isCancelRepairPlan;

        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; RaisePropertyChanged("Title"); }
        }

        private string _RepairResult;
        public string RepairResult
        {
            get { return _RepairResult; }
            set { _RepairResult = value; RaisePropertyChanged("RepairResult"); }
        }

        #endregion

        #region 构造函数
        public RepairResultViewModel(TRRepairPlan rRepairPlan, bool isCancelRepairPlan)
        {
            _rRepairPlan = rRepairPlan;
            _isCancelRepairPlan = isCancelRepairPlan;
            this.Init();
        }

        #endregion

        #region 初始化方法
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Only the Title depends on the flag; ExecOk later reads Title, not the flag, to
            // choose the state.
            if (_isCancelRepairPlan)
            {
                Title = "取消维修";
            }
            else
            {
                Title = "完成维修";
            }
        }
        #endregion

        #region 命令
        /// <summary>
        /// 确认Command
        /// </summary>
        public DelegateCommand OkCommand
        {
            get
            {
                // A new command object is created on every read of this property.
                return new DelegateCommand(ExecOk, CanExecOk);
            }
        }

        /// <summary>
        /// 执行确认
        /// </summary>
        private void ExecOk()
        {
            _rRepairPlan.RepairResult = RepairResult;
            _rRepairPlan.EndOp = ((THUser)User.GetUser()).UserId;
            _rRepairPlan.EndTime = System.DateTime.Now;
            // State 1 is written first and replaced by 2 only when Title equals the cancel text
            // set by Init. The choice therefore depends on that exact string matching in both
            // places.
            _rRepairPlan.State = 1;//完成维修状态
            if (Title.Equals("取消维修"))
            {
                _rRepairPlan.State = 2;//取消维修状态
            }
            // 更新维修计划
            if (ServiceConnect.RoomConnect.UpdateRRepairPlan(_rRepairPlan).Equals(Constants.SUCCESS))
            {
                Messenger.Default.Send<NotificationMessage, RepairResultWnd>(new NotificationMessage("更新维修计划成功"));
                Common.MessageEx.RefreshRoomStateEx(_rRepairPlan.RoomCode);
            }
            else
            {
                Messenger.Default.Send<NotificationMessage, RepairResultWnd>(new NotificationMessage("更新维修计划失败"));
            }
        }

        /// <summary>
        /// 能否执行确认
        /// </summary>
        /// <returns></returns>
        private bool CanExecOk()
        {
            return true;
        }

        /// <summary>
        /// 取消Command
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get
            {
                return new DelegateCommand(ExecCancel, CanExecCancel);
            }
        }

        /// <summary>
        /// 执行取消
        /// </summary>
        private void ExecCancel()
        {
            // 关闭窗口
            Messenger.Default.Send<NotificationMessage, RepairResultWnd>(new NotificationMessage("关闭窗口"));
        }

        /// <summary>
        /// 能否执行取消
        /// </summary>
        /// <returns></returns>
        private bool CanExecCancel()
        {
            return true;
        }
        #endregion
    }
}

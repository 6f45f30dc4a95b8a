/*
 * Lists the required dishes of the current hotel and site and lets the user add, edit, delete,
 * enable and disable them. Refresh is the only reload path. The constructor calls it, and it runs
 * again after a dialog reports a true result, after a successful delete and after a successful
 * state change. Add and edit both open the AddRequiredDishManage dialog and differ in the model
 * and flag they pass. Delete and the state toggle ask for confirmation and then call SysConnect
 * directly. RequiredDishItem is the row that delete and edit act on.
 */
using ALMERO.Common;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.ObjectModel;
using ALMERO.Services.ServiceConnect;
using ALMERO.SysConfig.ChildWindow;
using MELREVIO.Controls.CustomControls;
using System.Windows.Input;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 网店必选菜维护ViewModel
    /// </summary>
    public class RequiredDishManageVM : BaseViewModel
    {
        #region 字段

        /// <summary>
        /// Each command is built on first access to its property and then reused.
        /// </summary>
        private RelayCommand _addCommand;
        private RelayCommand _delCommand;
        private RelayCommand _modifyCommand;
        private RequiredDishModel _requiredDishItem;
        private ObservableCollection<RequiredDishModel> _requiredDishList;

        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        public RequiredDishManageVM()
        {
            Refresh();
        }

        #region 方法

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            // Sends IsHitShelve 1 and leaves IsEnable null. The site code comes from GetSiteCode
            // and the hotel code from GetUser.
            RequiredDishList = SysConnect.SearchRequiredDish(new RequiredDishModel
            {
                IsHitShelve = 1,
                IsEnable = null,
                SiteCode = User.GetSiteCode().SiteCode,
                HotelCode = User.GetUser().HotelCode
            });
        }

        /// <summary>
        /// 新增命令
        /// </summary>
        public ICommand AddCommand
        {
            get
            {
                return _addCommand ?? (_addCommand = new RelayCommand(param => AddCom()));
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        public void AddCom()
        {
            // The add path passes a new empty model with true. The list reloads only when the
            // dialog sets result to true.
            AddRequiredDishManage childWindow = new AddRequiredDishManage(new RequiredDishModel(), true);
            childWindow.ShowDialog();
            if (childWindow.result)
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// 删除命令
        /// </summary>
        public ICommand DelCommand
        {
            get
            {
                return _delCommand ?? (_delCommand = new RelayCommand(param => DelCom()));
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void DelCom()
        {
            try
            {
                // Only an explicit true from the confirmation box continues.
                var q = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL);
                if (q != true)
                {
                    return;
                }
 
                // Deletes by the selected row's Id and DishCode. If nothing was selected, the
                // getter supplies a new empty model, so the request carries its default values. A
                // false reply reloads nothing and shows no message.
                if (SysConnect.DeleteRequiredDish(new RequiredDishModel { Id = RequiredDishItem.Id,DishCode=RequiredDishItem.DishCode }))
                {
                    this.Refresh();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 修改命令
        /// </summary>
        public ICommand ModifyCommand
        {
            get
            {
                return _modifyCommand ?? (_modifyCommand = new RelayCommand(param => ModifyCom()));
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void ModifyCom()
        {
            // The edit path passes the selected row itself with false. The list reloads only when
            // the dialog's result is true.
            AddRequiredDishManage childWindow=new AddRequiredDishManage(RequiredDishItem,false);
            childWindow.ShowDialog();
            if (childWindow.result)
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// 启用、禁用命令
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<RequiredDishModel> EnableCommand
        {
            get
            {
                // Unlike the other commands, a new command object is created on every read of this
                // property.
                return new GalaSoft.MvvmLight.Command.RelayCommand<RequiredDishModel>(this.EnableComm);
            }
        }

        /// <summary>
        /// 启用、禁用
        /// </summary>
        /// <param name="obj"></param>
        private void EnableComm(RequiredDishModel obj)
        {
            string tmpName;
            // The request model carries only Id and the target IsEnable value.
            RequiredDishModel tmpModel = new RequiredDishModel()
            {
                Id = obj.Id
            };
            // IsEnable 1 becomes 0 (disable); any other value becomes 1 (enable). For example, a
            // row with IsEnable 0 gets enabled.
            if (obj.IsEnable == 1)
            {
                tmpModel.IsEnable = 0;
                tmpName = "禁用";
            }
            else
            {
                tmpModel.IsEnable = 1;
                tmpName = "启用";
            }
            var q = UMessageBox.Show(Constants.TOOLTIPTITLE, "确定" + tmpName + "当前选中项?");
            if (q != true)
            {
                return;
            }
            try
            {
                // A false reply shows the failure text and leaves the list unchanged; success
                // shows a message and reloads.
                if (!SysConnect.UpdateDishByIsEnable(tmpModel))
                {
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowErrorBox(tmpName + "失败！");
                    return;
                }
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox(tmpName + "成功！");
                Refresh();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 属性

        /// <summary>
        /// 必选菜
        /// </summary>
        /// <returns></returns>
        public RequiredDishModel RequiredDishItem
        {
            get
            {
                // Created empty on first access, so delete and edit always receive a model here,
                // even when nothing is selected.
                return _requiredDishItem ?? (_requiredDishItem = new RequiredDishModel());
            }
            set
            {
                this._requiredDishItem = value;
                RaisePropertyChanged("RequiredDishItem");
            }
        }

        /// <summary>
        /// 必选菜列表
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<RequiredDishModel> RequiredDishList
        {
            get
            {
                return _requiredDishList ?? (_requiredDishList = new ObservableCollection<RequiredDishModel>());
            }
            set
            {
                this._requiredDishList = value;
                RaisePropertyChanged("RequiredDishList");
            }
        }
        #endregion
    }
}

/*
 * Searches home owner records one page at a time and lets the user edit or delete a row from the
 * grid. Refresh first copies NameText and TelText into one shared query object. It then passes a
 * paged service search to AsyncLoadData, with IsBusy set until the second callback runs. Page and
 * OwnerList are replaced from the result. The edit and delete commands both finish by calling
 * Refresh again with Constants.PageIndex and Constants.Pagesize.
 */
namespace RoomManager.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;

    using Common;
    using Common.ViewModelBase;
    using MELREVIO.Client.Services;
    using MELREVIO.Server.Models.Utils;
    using Microsoft.Practices.Prism.Commands;
    using Model.Common;
    using RoomManager.View;
    using MELREVIO.Server.NewModel.User;

    public class HomeOwnerVm : BaseViewModel
    {
        #region 内部属性

        /// <summary>
        /// Bound to the name search box; it is only read when GetSearchCondition runs, so typing
        /// alone never starts a search.
        /// </summary>
        private string nameText;
        private string telText;
        private DataPage<TUOwner> page;
        private ObservableCollection<TUOwner> ownerList;
        #endregion

        #region 外部属性

        /// <summary>
        /// One query instance is reused by every Refresh; only Name and Mobile are overwritten each
        /// time, and all other fields keep their initial values.
        /// </summary>
        private TUOwner query = new TUOwner();

        public HomeOwnerVm()
        {
            // Loads data as soon as the view model is built, while both search fields are still
            // null.
            this.Refresh(Constants.PageIndex, Constants.Pagesize);
            
        }

        #endregion

        #region 方法

        /// <summary>
        /// Refresh calls this before the service call, so the search always uses the text as it is
        /// at that moment.
        /// </summary>
        public void GetSearchCondition()
        {
            this.query.Name = this.NameText;
            this.query.Mobile = this.TelText;
        }

        /// <summary>
        /// Method_刷新
        /// </summary>
        /// <param name="pageindex">
        /// 页码
        /// </param>
        /// <param name="pagesize">
        /// 每页展示数据
        /// </param>
        public void Refresh(int pageindex, int pagesize)
        {
            this.GetSearchCondition();

            // Set before the load starts; only the completion callback below clears it.
            this.IsBusy = true;
            AsyncLoadData helper = new AsyncLoadData();
            helper.LoadData(() =>
                {
                    // The requested page index and page size are set on the PageUtil that goes to
                    // the service.
                    this.Page = ServiceConnect.UserConnect.SearchUOwnerPage(this.query, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
                    // The grid gets the page's own list as a new collection; the setter raises the
                    // change so the binding picks it up.
                    this.OwnerList = this.Page.List;
                }, () =>
                {
                    this.IsBusy = false;
                });
        }

        #endregion

        #region 属性

        public string NameText
        {
            get { return this.nameText; }
            set
            {
                this.nameText = value;
                this.RaisePropertyChanged("NameText");
            }
        }

        public string TelText
        {
            get { return this.telText; }
            set
            {
                this.telText = value;
                this.RaisePropertyChanged("TelText");
            }
        }

        /// <summary>
        /// 分页对象
        /// </summary>
        public DataPage<TUOwner> Page
        {
            get
            {
                // Created on first read so bindings never see null before the first load finishes.
                if (this.page == null)
                {
                    this.page = new DataPage<TUOwner>();
                }

                return this.page;
            }

            set
            {
                this.page = value;
                this.RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// 数据集合（绑定到前台表格）
        /// </summary>
        public ObservableCollection<TUOwner> OwnerList
        {
            get
            {
                if (this.ownerList == null)
                {
                    this.ownerList = new ObservableCollection<TUOwner>();
                }

                return this.ownerList;
            }

            set
            {
                this.ownerList = value;
                this.RaisePropertyChanged("OwnerList");
            }
        }

        #endregion

        #region 绑定方法
        //查询按钮
        public System.Windows.Input.ICommand SearchCommand
        {
            get
            {
                // Each read returns a new DelegateCommand, and every one of them wraps the same
                // handler.
                return new DelegateCommand(ExcuteSearchCommand);
            }
        }

        private void ExcuteSearchCommand()
        {
            this.Refresh(Constants.PageIndex, Constants.Pagesize);
        }
        //编辑按钮
        public System.Windows.Input.ICommand ModifyCommand
        {
            get
            {
                return new DelegateCommand<TUOwner>(ExcuteModifyCommand);
            }
        }

        private void ExcuteModifyCommand(TUOwner modle)
        {
            

            // The dialog receives modle.Copy() rather than the bound row itself.
            EditHomeOwner win = new EditHomeOwner(modle.Copy(),false);
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();

            // The grid is reloaded only when the dialog sets IsRef.
            if (!win.IsRef) return;

            this.Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        //删除按钮
        public System.Windows.Input.ICommand DeleteCommand
        {
            get
            {
                return new DelegateCommand<TUOwner>(ExcuteDeleteCommand);
            }
        }

        private void ExcuteDeleteCommand(TUOwner modle)
        {
            // The returned value is not checked; the list reloads either way.
            ServiceConnect.UserConnect.DeleteUOwner(modle);
            this.Refresh(Constants.PageIndex, Constants.Pagesize);
        }
        #endregion
    }
}

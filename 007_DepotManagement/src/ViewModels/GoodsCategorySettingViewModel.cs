/*
 * Backs a paged list of commodity categories, with commands to flip a category's deleted flag and
 * to edit a category in a dialog. Refresh builds a query from ChkChecked, fetches one page from
 * the warehouse service and exposes that page's List as CommodityCategoryList. IsBusy is set
 * before the load and cleared in the second delegate. Both commands write through the service or a
 * child window and then call Refresh again, so the grid shows server data after each change.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Commands;
using Model.Common;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Client.Services;
using Common.Event;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.Hotel;

namespace DepotManagement.ViewModels
{
    public class GoodsCategorySettingViewModel : BaseViewModel
    {
        /// <summary>
        /// Set to true just before the edit dialog opens and never reset in this class.
        /// </summary>
        public bool isEdit = false;

        #region 公共变量
        ObservableCollection<MELREVIO.Server.Models.Depot.TWCommodityCategory> _CommodityCategoryList;

        /// <summary>
        /// 商品类别
        /// </summary>
        public ObservableCollection<TWCommodityCategory> CommodityCategoryList
        {
            get { return _CommodityCategoryList; }
            set
            {
                _CommodityCategoryList = value;
                this.RaisePropertyChanged("CommodityCategoryList");
            }
        }
        TWCommodityCategory _SelectedCommodityCategory;

        /// <summary>
        /// 选中类别
        /// </summary>
        public TWCommodityCategory SelectedCommodityCategory
        {
            get { return _SelectedCommodityCategory; }
            set
            {
                _SelectedCommodityCategory = value;
                this.RaisePropertyChanged("SelectedCommodityCategory");
            }
        }

        /// <summary>
        /// The getter creates an empty DataPage when none is set, so reading Page never returns
        /// null before the first load.
        /// </summary>
        DataPage<MELREVIO.Server.Models.Depot.TWCommodityCategory> _page;
        /// <summary>
        /// 分页数据
        /// </summary>
        public DataPage<MELREVIO.Server.Models.Depot.TWCommodityCategory> Page
        {
            get
            {
                if (_page == null)
                {
                    _page = new DataPage<MELREVIO.Server.Models.Depot.TWCommodityCategory>();
                }
                return _page;
            }
            set
            {
                _page = value;
                this.RaisePropertyChanged("Page");
            }
        }
        /// <summary>
        /// Filter switch for the list. 1 drops the IsDelete filter so all categories load. Any
        /// other value, including the initial 0, is sent as the IsDelete value to match.
        /// </summary>
        System.Nullable<short> _ChkChecked = 0;
        /// <summary>
        /// 是否有效
        /// </summary>
        public System.Nullable<short> ChkChecked
        {
            get
            {
                return _ChkChecked;
            }
            set
            {
                _ChkChecked = value;
                this.RaisePropertyChanged("ChkChecked");
            }
        }
        #endregion

        public GoodsCategorySettingViewModel()
        {
            // The backing field is never set before this point, so a new instance always loads the
            // first page.
            if (this.CommodityCategoryList == null)
            {
                this.Refresh(Constants.PageIndex, Constants.Pagesize);
            }
        }
        public void Refresh(int pageindex, int pagesize)
        {
            IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                // Example: ChkChecked 1 gives IsDelete null, so there is no filter; ChkChecked 0
                // gives IsDelete 0, which under the convention noted below means not deleted.
                var queryCondition = new TWCommodityCategory() { IsDelete = (ChkChecked == 1) ? null : ChkChecked };
                Page = ServiceConnect.WareHouseConnect.SearchWCommodityCategoryByPage(queryCondition, new PageUtil(pageindex) { Pagesize = pagesize });
                // Both properties are replaced together on each refresh, so the grid and the
                // paging data always describe the same page.
                CommodityCategoryList = Page.List;

            }, () =>
            {
                IsBusy = false;
            });

        }

        #region 命令和方法

        /// <summary>
        /// 删除
        /// </summary>
        public DelegateCommand<object> DeleteOrRecoverCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecDeleteOrRecover, CanExecDeleteOrRecover);
            }
        }

        private bool CanExecDeleteOrRecover(object o)
        {
            return true;
        }

        private void ExecDeleteOrRecover(object o)
        {
            // The parameter must be a TWCommodityCategory. The request object carries only Id and
            // the flipped flag: 1 becomes 0 and any other value becomes 1.
            var cc = o as TWCommodityCategory;
            //删除为1
            var obj = new TWCommodityCategory()
            {
                IsDelete = (cc.IsDelete == 1) ? (short)0 : (short)1,
                Id = cc.Id
            };
            // The commodity check runs only when the flag is currently 0, that is, when it is
            // about to become 1. If any commodity uses this CategoryCode, a message is shown and
            // nothing is written.
            if (cc.IsDelete == 0)
            {
                if (ServiceConnect.WareHouseConnect.SearchWCommodity(new MELREVIO.Server.Models.Depot.TWCommodity() { CategoryCode = cc.CategoryCode }).Count > 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该分类下存在设置的商品，不允许禁用" });
                    return;
                }
            }
            // The service result only chooses which message is shown; the list reloads in both
            // cases.
            if (ServiceConnect.WareHouseConnect.UpdateWCommodityCategory(obj))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
            }
            // Reloads the page the user was on, but with the default page size rather than the
            // size last requested.
            this.Refresh(Page.PageUtil.PageIndex, Constants.Pagesize);

        }
        /// <summary>
        /// 修改
        /// </summary>
        public DelegateCommand<object> UpdateCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecUpdate, CanExecUpdate);
            }
        }

        private bool CanExecUpdate(object o)
        {
            return true;
        }

        private void ExecUpdate(object o)
        {
            var addgoodcatewin = new ChildWindow.AddGoodCategory(o as TWCommodityCategory);
            isEdit = true;
            addgoodcatewin.ShowDialog();
            // Runs after ShowDialog returns and reloads the current page.
            this.Refresh(Page.PageUtil.PageIndex, Constants.Pagesize);
        }
        #endregion
    }
}

/*
 * Opens, switches and closes module views in a Prism region layout backed by Unity containers.
 * Each module supplies an enum whose members name its views, and the members with values 1 to 4
 * become the top bar, the second-level tab bar, the bottom status bar and the home page. InitModel
 * runs first for a module: it creates a child container and registers each view type under its
 * member name, and AddTabItem, CloseTabItem and SetLeftNavModelCode then work on that state.
 * Content views are stored under the member name followed by the enum type name, while tab headers
 * keep only the member name in ModelCode, so each Content lookup appends the type name again. The
 * left navigation's Workspaces list records which modules are open and which view each one last
 * showed.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ALMERO.SvcModel.SpecialModel;
using Microsoft.Practices.Unity;
using Common;
using Microsoft.Practices.Prism.Regions;
using Backstage.View;
using MELREVIO.Client.Main.ViewModel;
using Common.Event;
using MELREVIO.Client.Main.View;
using GlobalParametersSetting.View;
using Telerik.Windows.Controls;


namespace MELREVIO.Client.Main
{
    /// <summary>
    /// Holds the enum values that pick a module's fixed views, plus static helpers that add,
    /// activate and remove views by string key.
    /// </summary>
    public class ViewKey
    {
        /// <summary>
        /// 顶部导航TAb键值(用数值来判断哪个是增加哪个tab的项)
        /// </summary>
        public const int TopNavKey = 1;
        /// <summary>
        /// 顶部二级导航TAb键值
        /// </summary>
        public const int TopTwoNavKey = 2;
        /// <summary>
        /// 底部状态菜单tab键值
        /// </summary>
        public const int BottomStatusBarKey = 3;
        /// <summary>
        /// 内容加载键值
        /// </summary>
        public const int HomePageViewKey = 4;

        /// <summary>
        /// 根据枚举名称获取枚举项描述名称
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="enumItemName"></param>
        /// <returns></returns>
        public static string GetDescriptionByName<T>(T enumItemName) where T : struct,IComparable, IFormattable, IConvertible
        {
            var typeString = enumItemName.GetType();
            // The enum value's name is used to find its public static field, because attributes
            // are attached to the field and not to the value.
            var enumInfo = typeString.GetField(enumItemName.ToString()); //通过反射 获取描述特性

            DescriptionAttribute[] attr = (DescriptionAttribute[])enumInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            // Falls back to the member name itself, so an enum member without a Description still
            // yields a usable label.
            if (attr != null && attr.Length > 0)
            {
                return attr[0].Description; //返回描述属性的值
            }
            else
                return enumItemName.ToString();
        }

        /// <summary>
        /// Loads or re-activates one view in the Content region, and reports success by setting
        /// navigation.ModelCode to the bare member name.
        /// </summary>
        private static void NavigateToContent<TModelViews>(NavigtionHeaderModel navigation, TModelViews viewName, IUnityContainer container, IRegionManager regionManager, params ResolverOverride[] exParams)
            where TModelViews : struct,IComparable, IFormattable, IConvertible//必须是枚举类型,且必须含有描述
        {
            // If the view was never registered, the method returns with ModelCode still empty, and
            // AddTabItem reads that as a feature that is not available yet.
            if (!container.IsRegistered<object>(viewName.ToString())) return;
            var viewKey = viewName.ToString();
            // For example, member "Orders" of enum type "SalesViews" gives the region key
            // "OrdersSalesViews", so two modules with the same member name do not clash.
            viewKey += typeof(TModelViews).Name;
            //判断该模块是否已加载(不用VIEW库，直接生成字符串名称来判断是否存在)，否则增加该模块到models(模块单一名称+模块名称的枚举名称,防止命名不一致)
            var obj = regionManager.Regions[RegionsName.Content.ToString()].GetView(viewKey);
            if (obj == null)
            {
                //生成 单一名称+模块名称的枚举名称 的模块
                regionManager.Regions[RegionsName.Content.ToString()]
                .Add(container.Resolve<object>(viewName.ToString(), exParams), viewKey);

                // A new view is added under the composed key and then navigated to by that same
                // key as a relative Uri.
                regionManager.RequestNavigate(RegionsName.Content.ToString(), new Uri(viewKey, UriKind.Relative));

            }
            else
            {
                //如果之前加载过，则直接激活
                regionManager.Regions[RegionsName.Content.ToString()].Activate(obj);
            }
            // The bare member name is stored here, so callers must append typeof(TModelViews).Name
            // before they look the view up in Content.
            navigation.ModelCode = viewName.ToString();
        }
        /// <summary>
        /// 添加菜单模块（顶部菜单）
        /// </summary>
        /// <typeparam name="TModelViews">模块视图枚举</typeparam>
        /// <param name="name">模块名称</param>
        /// <param name="container">unity容器</param>
        /// <param name="regionManager">模块区域管理</param>
        /// <param name="PopWndAction">不是菜单项时的处理</param>
        /// <param name="exParams">unity的额外参数</param>
        /// <returns></returns>
        public static void AddTabItem<TModelViews>(string name, IUnityContainer container, IRegionManager regionManager, Action<string> PopWndAction, params ResolverOverride[] exParams)
            where TModelViews : struct,IComparable, IFormattable, IConvertible//必须是枚举类型,且必须含有描述
        {
            bool bFind = false;
            int viewKey = -1;
            // Scans the enum in declaration order for the first member whose description equals
            // the menu text, and keeps its numeric value.
            foreach (TModelViews f in Enum.GetValues(typeof(TModelViews)))
            {
                if (name == GetDescriptionByName<TModelViews>(f))
                {
                    bFind = true;
                    viewKey = Convert.ToInt32(f);
                    break;
                }
            }

            // Text that matches no member is not a view of this module, so it goes to the caller's
            // popup handler.
            if (!bFind) { PopWndAction(name); return; }

            #region 后台弹出窗口
            // This dialog entry still reaches the return below after the dialog closes, so no tab
            // is opened for it.
            if (name == "客控设置")
            {
                GuestControlSetting wnd = new GuestControlSetting();
                wnd.ShowDialog();
            }

            if (name == "PmsApi授权")
            {
                ThirdAuthorization wnd = new ThirdAuthorization();
                wnd.ShowDialog();
                return;
            }
            //不是菜单，是弹出框
            if (!string.IsNullOrEmpty(name) && (name.Equals("客控设置")))
            {
                return;
            }

            #endregion
            // The tab bar view was added under the bare name of the member with value 2, without
            // the type suffix that Content keys carry.
            var value2 = ((TModelViews)Enum.ToObject(typeof(TModelViews), TopTwoNavKey)).ToString();
            ITopTwoNav topTwoNav = (ITopTwoNav)regionManager.Regions[RegionsName.TopTwoNav.ToString()].GetView(value2);
            // An existing tab is found by its display name, which is the enum description matched
            // above.
            NavigtionHeaderModel topTwoHeaderModel = topTwoNav.FirstOrDefaultTopTwoView(name);
            #region 如果已有TAB项，则直接激活
            if (topTwoHeaderModel != null)
            {
                // The stored ModelCode is the bare member name, so the enum type name is appended
                // to get the key the Content view was added under.
                regionManager.RequestNavigate(RegionsName.Content.ToString(), new Uri(topTwoHeaderModel.ModelCode + typeof(TModelViews).Name, UriKind.Relative));
                topTwoNav.SetSelectedTopTwoView(topTwoHeaderModel);
            }
            #endregion
            #region 没有TAB项，则新建激活
            else
            {
                NavigtionHeaderModel model = new NavigtionHeaderModel();
                // The value found in the loop is turned back into the enum member, so
                // NavigateToContent can build its key from the member name.
                var enumKey = (TModelViews)Enum.ToObject(typeof(TModelViews), viewKey);

                NavigateToContent<TModelViews>(model, enumKey, container, regionManager, exParams);
                // An empty ModelCode means NavigateToContent found no registration and added
                // nothing, so no tab header is created.
                if (string.IsNullOrEmpty(model.ModelCode))
                {
                    //如果尚未打开 则代表该功能正在开发
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "功能待开发" });
                    return;
                }
                // The tab header stores the display name next to the ModelCode that
                // NavigateToContent set.
                model.ModelName = name;
                topTwoNav.AddNewItem(model);
            }
            #endregion
        }
        /// <summary>
        /// 设置左侧导航modelcode值
        /// </summary>
        /// <param name="regionManager"></param>
        /// <param name="moduleName">模块名称</param>
        /// <param name="selectedTabItem">选中项</param>
        public static void SetLeftNavModelCode(IRegionManager regionManager, string moduleName, NavigtionHeaderModel selectedTabItem)
        {
            // Assumes the left navigation view is already in its region; the cast gives access to
            // its view model's Workspaces.
            var leftNav = (LeftNavView)regionManager.Regions[RegionsName.LeftNav.ToString()]
                .GetView(MainViews.LeftNavView.ToString());

            // The module's entry is matched by name, and it receives the selected tab's view code
            // so that reopening the module returns to that view.
            var tabitem = leftNav._vm.Workspaces
                .FirstOrDefault(x => x.ModelName == moduleName);
            if (tabitem != null)
                tabitem.ModelCode = selectedTabItem.ModelCode;

        }
        /// <summary>
        /// 关闭菜单模块
        /// </summary>
        /// <typeparam name="TModelViews">模块视图枚举</typeparam>
        /// <param name="nav">要关闭的项</param>
        /// <param name="selectedTabItem">选中项</param>
        /// <param name="TabItemList">选项卡列表</param>
        /// <param name="regionManager">模块区域管理</param>
        /// <returns></returns>
        public static NavigtionHeaderModel CloseTabItem<TModelViews>(NavigtionHeaderModel nav, NavigtionHeaderModel selectedTabItem, 
            ObservableCollection<NavigtionHeaderModel> TabItemList, IRegionManager regionManager)
            where TModelViews : struct,IComparable, IFormattable, IConvertible//必须是枚举类型,且必须含有描述
        {
            //删除选项卡项
            var index = TabItemList.IndexOf(nav);
            // If the tab is not in the list, nothing is removed and the given selection is
            // returned unchanged.
            if (index >= 0)
            {
                if (nav.Equals(selectedTabItem))
                {
                    // Closing the selected tab moves the selection to the tab on its left. When
                    // the first tab is closed there is no left neighbour, so the returned
                    // selection is still the closed tab.
                    var selected = index > 0 ? TabItemList[index - 1] : null;
                    if (selected != null)
                    {
                        selectedTabItem = selected;
                        regionManager.RequestNavigate(RegionsName.Content.ToString(), new Uri(selected.ModelCode + typeof(TModelViews).Name, UriKind.Relative));
                    }
                }
                // The header is removed after the neighbour was read, because reading it later
                // would shift the indexes.
                TabItemList.Remove(nav);

                // The Content view is removed from the region too, so reopening the tab builds a
                // fresh view instead of activating a stale one.
                var obj = regionManager.Regions[RegionsName.Content.ToString()].GetView(nav.ModelCode + typeof(TModelViews).Name);
                if (obj != null)
                {
                    regionManager.Regions[RegionsName.Content.ToString()].Remove(obj);
                }
                //及时GC回收内存
                System.GC.Collect();
            }
            // Callers should take this return value as the new selection, since the parameter
            // itself is only a local copy.
            return selectedTabItem;
        }
        /// <summary>
        /// 导航到一个内容右侧页面
        /// </summary>
        /// <param name="childContainer">容器</param>
        /// <param name="regionName">区域名称</param>
        /// <param name="viewName">页面名称</param>
        /// <param name="regionManager"></param>
        /// <param name="modeuleName">模块名称</param>
        public static void NavigateTo(ref IUnityContainer childContainer,
            RegionsName regionName, string viewName, ref IRegionManager regionManager, string modeuleName = null)
        {
            var key = viewName;
            // Only Content keys get the module suffix. The top bar, tab bar and status bar keep
            // the bare view name, and AddTabItem depends on that.
            if (regionName == RegionsName.Content)
                key = viewName + modeuleName;

            var obj = regionManager.Regions[regionName.ToString()].GetView(key);
            if (obj == null)
            {
                // The view is always resolved by its bare registration name; the suffixed key is
                // only the name it has inside the region.
                regionManager.Regions[regionName.ToString()]
                    .Add(childContainer.Resolve<object>(viewName), key);
                regionManager.RequestNavigate(regionName.ToString(), new Uri(key, UriKind.Relative));
            }
            else
            {
                // A view that already exists is only activated, so it keeps its state between
                // visits.
                regionManager.Regions[regionName.ToString()].Activate(obj);
            }
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="childContainer">页面加载，内部添加</param>
        /// <param name="viewPairList">页面加载，内部添加</param>
        /// <param name="moduleName">模块名称</param>
        /// <param name="mainContainer">母容器</param>
        /// <param name="regionManager">区域管理器</param>
        public static void InitModel<TModelViews>(ref IUnityContainer childContainer, Dictionary<TModelViews, Type> viewPairList, string moduleName, ref IUnityContainer mainContainer, ref IRegionManager regionManager)
                  where TModelViews : struct,IComparable, IFormattable, IConvertible//必须是枚举类型,且必须含有描述
        {
            // The generic constraints allow any struct, so enum-ness is checked here, at run time.
            if (!typeof(TModelViews).IsEnum) throw new ArgumentException("TModelViews 必须是一个枚举类型");

            //获得所有已加载的模块
            var leftNav = (LeftNavView)regionManager.Regions[RegionsName.LeftNav.ToString()].GetView(MainViews.LeftNavView.ToString());
            // A missing workspace entry means this module is opened for the first time; its
            // presence means it is being reopened.
            var tabitem = leftNav._vm.Workspaces.FirstOrDefault(x => x.ModelName.Equals(moduleName));
            //把状态都设置为false
            foreach (NavigtionHeaderModel nav in leftNav._vm.Workspaces)
            {
                // Clears every check mark so that only the module opened here ends up marked.
                nav.IsCheck = false;
            }
            //判断该模块是否已加载(不用VIEW库，直接生成字符串名称来判断是否存在)
            //模块没有加载
            if (tabitem == null)
            {
                //为其生成子容器
                childContainer = mainContainer.CreateChildContainer();
                //库添加所有子页面和模块
                foreach (var childView in viewPairList)
                {
                    // Each view type is registered under the name of its enum member, and those
                    // names are later passed to Resolve.
                    childContainer.RegisterType(typeof(object), childView.Value, childView.Key.ToString());
                }
            }

            #region 默认加载视图


            //顶部
            var value = ((TModelViews)Enum.ToObject(typeof(TModelViews), TopNavKey)).ToString();
            // The top bar, the tab bar and the status bar are added on first use and simply
            // activated after that, because NavigateTo skips views that already exist.
            NavigateTo(ref childContainer, RegionsName.TopNav, value, ref regionManager);


            //右侧二级菜单
            var value2 = ((TModelViews)Enum.ToObject(typeof(TModelViews), TopTwoNavKey)).ToString();
            NavigateTo(ref childContainer, RegionsName.TopTwoNav, value2, ref regionManager);


            //底部状态栏菜单管理
            var value3 = ((TModelViews)Enum.ToObject(typeof(TModelViews), BottomStatusBarKey)).ToString();
            NavigateTo(ref childContainer, RegionsName.BottomStatusBar, value3, ref regionManager);


            //模块首次加载时，默认打开首页
            if (tabitem == null)
            {
                // The home page is the member with value 4, the same value as HomePageViewKey.
                var homeKey = (TModelViews)Enum.ToObject(typeof(TModelViews), 4);
                var value4 = homeKey.ToString();
                NavigateTo(ref childContainer, RegionsName.Content, value4, ref regionManager, typeof(TModelViews).Name);


                (regionManager.Regions[RegionsName.TopTwoNav.ToString()].GetView(value2) as ITopTwoNav).AddNewItem(new NavigtionHeaderModel() { ModelCode = value4, ModelName = GetDescriptionByName(homeKey) });
                // This entry marks the module as loaded for later calls and stores the home view
                // as its current view.
                leftNav._vm.Workspaces.Add(new NavigtionHeaderModel()
                {ModelCode = value4, ModelName = moduleName, IsCheck = true});//IRegionManager获取左侧导航列表，添加这个匹配的数据
            }
            #endregion
            else
            {
                // On reopening, the child container is not rebuilt, so the childContainer passed
                // in must be the one created when the module was first opened.
                tabitem.IsCheck = true;//获取已经打开，那么就显示他的tab项-- 左侧导航列表
                
                // The form hosted by this view is hidden first and made visible again only when
                // the module's current view is WisdomWulian.
                var temp = (WisdomWulian)regionManager.Regions[RegionsName.Content.ToString()].GetView("WisdomWulianHTViews");
                if (temp != null)
                {
                    temp.wboWF._form.Visible = false;
                    if (tabitem.ModelCode == "WisdomWulian")
                        temp.wboWF._form.Visible = true;
                }
                // Returns to the view the module last showed, as recorded in its workspace
                // ModelCode, using the suffixed Content key.
                regionManager.RequestNavigate(RegionsName.Content.ToString(), new Uri(tabitem.ModelCode + typeof(TModelViews).Name, UriKind.Relative));

            }
        }
    }
}

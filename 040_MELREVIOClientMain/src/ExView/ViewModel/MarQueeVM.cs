/*
 * Backs a rotating set of advert pages. The constructor builds a fixed list of SitePage entries,
 * each naming a XAML page by relative pack URI. It removes entries whose ValidTime has passed,
 * then selects and checks the first one. CheckCommand switches the selection by matching its
 * string parameter against PageName. SitePage carries the name, URI, checked flag and optional
 * expiry, and each raises change notification so the view can follow selection and navigation.
 */
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace MELREVIO.Client.Main.ExView.ViewModel
{
    public class MarQueeVM : BaseViewModel
    {
        /// <summary>
        /// Replaced wholesale in the constructor, so this initial empty collection is not what the
        /// view ends up binding to.
        /// </summary>
        private ObservableCollection<SitePage> _Pages = new ObservableCollection<SitePage>();
        /// <summary>
        /// 站点模块组
        /// </summary>
        public ObservableCollection<SitePage> Pages
        {
            get { return _Pages; }
            set
            {
                _Pages = value;
                RaisePropertyChanged("Pages");
            }
        }

        private SitePage _SelectedPage = new SitePage();
        /// <summary>
        /// 当前选择的里面元素
        /// </summary>
        public SitePage SelectedPage
        {
            get { return _SelectedPage; }
            set
            {
                _SelectedPage = value;
                RaisePropertyChanged("SelectedPage");
            }
        }

        public MarQueeVM()
        {
            Pages = new ObservableCollection<SitePage>() { 
                new SitePage(){ 
                    PageName = "阿里当面付",
                    PageUri=new Uri("/MELREVIO.Client.Main;component/ExView/Views/AdAliPay.xaml", UriKind.Relative),
                    ValidTime=new DateTime(2016,11,11,23,59,59)
                },
                new SitePage(){ 
                    PageName = "去哪儿",
                    PageUri=new Uri("/MELREVIO.Client.Main;component/ExView/Views/AdQunaer.xaml", UriKind.Relative)
                }
            };
            
            //去除限时广告的页面
            for (var i = 0; i < Pages.Count; i++)
            {
                // Entries without ValidTime are kept. For an entry with one, the page is removed
                // once the current time is later than it. For example, the first entry is dropped
                // after its fixed expiry, while the second has none and is kept.
                if (Pages[i].ValidTime.HasValue)
                {
                    if (DateTime.Now.CompareTo(Pages[i].ValidTime) > 0)
                    {
                        Pages.RemoveAt(i);
                    }
                }
            }

            // Selection is set through the property so the view is notified, then IsChecked is set
            // on that same object so its item shows as checked.
            SelectedPage = Pages[0];
            SelectedPage.IsChecked = true;
        }
        /// <summary>
        /// 选择元素
        /// </summary>
        public RelayCommand<object> CheckCommand { get { return new RelayCommand<object>(ExecCheck, CanExecCheck); } }

        /// <summary>
        /// The command parameter is expected to be a page name string. A non-string parameter
        /// becomes null through the as cast and can match only a page whose PageName is null.
        /// </summary>
        private void ExecCheck(object oo)
        {
            string selectedPageName = oo as string;
            SelectedPage = Pages.FirstOrDefault(x => x.PageName == selectedPageName);
            SelectedPage.IsChecked = true;
        }

        private bool CanExecCheck(object oo)
        {
            return true;
        }
    }
    /// <summary>
    /// 站点底部S模块
    /// </summary>
    public class SitePage : BaseViewModel
    {
        private string _PageName;
        /// <summary>
        /// 显示的元素名称
        /// </summary>
        public string PageName
        {
            get { return _PageName; }
            set
            {
                _PageName = value;
                RaisePropertyChanged("PageName");
            }
        }
        private Uri _PageUri;
        /// <summary>
        /// 元素要显示的页面
        /// </summary>
        public Uri PageUri
        {
            get { return _PageUri; }
            set
            {
                _PageUri = value;
                RaisePropertyChanged("PageUri");
            }
        }

        private bool _IsChecked;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                _IsChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }
        /// <summary>
        /// Optional expiry; null means the constructor's filter keeps the page.
        /// </summary>
        private DateTime? _ValidTime;
        /// <summary>
        /// 有效时间
        /// </summary>
        public DateTime? ValidTime
        {
            get { return _ValidTime; }
            set
            {
                _ValidTime = value;
                RaisePropertyChanged("ValidTime");
            }
        }
    }
}

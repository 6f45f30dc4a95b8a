// 补写：首次提交缺少此类（Model.Common.DataPage<T>），按调用方（041 各 Connect，003、006、007、008、019、039、040、046、049、051、052、053、054 的视图模型）写出。
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.BaseModel;

namespace Model.Common
{
    /// <summary>
    /// 分页类（原文件缺失，按调用方补写；与 016、012 等部件各自的 DataPage 同形）：
    /// PageUtil 为分页信息，List 为当前页的数据
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DataPage<T> : BaseViewModel
    {
        private PageUtil _pageUtil;

        /// <summary>
        ///     split page util
        /// </summary>
        public PageUtil PageUtil
        {
            get { return _pageUtil; }
            set
            {
                _pageUtil = value;
                RaisePropertyChanged("PageUtil");
            }
        }

        private ObservableCollection<T> _list;

        /// <summary>
        ///     return sql list
        /// </summary>
        public ObservableCollection<T> List
        {
            get { return _list ?? (_list = new ObservableCollection<T>()); }
            set
            {
                _list = value;
                RaisePropertyChanged("List");
            }
        }
    }
}

/*
 * Category tree node built on TWGoodsCategory: each node holds child WGoodsCategory nodes, flags
 * for visibility, selection and adding, and an Old_Cate_Title string. Setters store the value and
 * raise the inherited change notice by name.
 */
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Depot;

namespace Model
{
    /// <summary>
    /// 商品栏目类.。
    /// </summary>
    public class WGoodsCategory : TWGoodsCategory
    {
        #region 变量
        private bool _isvisibility;
        private bool _isselected;
        private bool _isaddflag;
        private string _old_cate_title;
        #endregion

        #region 构造函数
        public WGoodsCategory()
        {
            // Children start as an empty collection, so a new node can take children without a
            // null check.
            TwGoodsCategories = new ObservableCollection<WGoodsCategory>();
            // Every new node starts with ParentCateCode "-1" instead of the base default, so code
            // reading this value sees "-1" until something assigns another code.
            this.ParentCateCode = "-1";
        }

        #endregion

        #region 属性
        public ObservableCollection<WGoodsCategory> TwGoodsCategories { get; set; }

        public bool IsVisibility
        {
            get
            {
                return _isvisibility;
            }
            set
            {
                _isvisibility = value;
                this.RaisePropertyChanged("IsVisibility");
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isselected;
            }
            set
            {
                _isselected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }

        public bool IsAddFlag
        {
            get
            {
                return _isaddflag;
            }
            set
            {
                _isaddflag = value;
                this.RaisePropertyChanged("IsAddFlag");
            }
        }

        public string Old_Cate_Title {
            get
            {
                return _old_cate_title;
            }
            set
            {
                _old_cate_title = value;
                this.RaisePropertyChanged("Old_Cate_Title");
            }
        }
        #endregion
    }
}

/*
 * Backs the batch table dialog. The constructor loads the areas of the current hotel and site
 * behind a "please select" placeholder and preselects one of them. Save turns a numeric range into
 * one TableModel per number and sends all of them in a single AddBatchTable call. Only the area,
 * prefix, range and seat count come from the dialog; creator, site and hotel come from the
 * logged-in user. The returned result code becomes a warning, success or error notification.
 */
using System;
using System.Linq;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using MELREVIO.Controls.NotificationShowMessage;
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;
using ALMERO.Services.ServiceConnect;
using System.Collections.Generic;

namespace ALMERO.SysConfig.ViewModel
{
    public class BatchAddTableManageVM : BaseViewModel
    {
        #region
        private TableModel _YDTableModelItem;

        /// <summary>
        /// Only PeopleNum of this item is read; it supplies the seat count shared by every
        /// generated table.
        /// </summary>
        public TableModel TableModelItem
        {
            get { return _YDTableModelItem ?? (_YDTableModelItem = new TableModel()); }
            set
            {
                _YDTableModelItem = value;
                base.RaisePropertyChanged("TableModelItem");
            }
        }

        private ObservableCollection<TableAreaModel> _YDTableAreaModelList;

        public ObservableCollection<TableAreaModel> YDTableAreaModelList
        {
            get
            {
                if (_YDTableAreaModelList == null)
                {
                    _YDTableAreaModelList = new ObservableCollection<TableAreaModel>();
                }
                return _YDTableAreaModelList;
            }
            set
            {
                _YDTableAreaModelList = value;
                base.RaisePropertyChanged("YDTableAreaModelList");
            }
        }

        private TableAreaModel _SelectYDTableAreaModel;

        public TableAreaModel SelectYDTableAreaModel
        {
            // Unlike the single-table dialog, this getter has no fallback object, so the value
            // stays null until the constructor sets it.
            get { return _SelectYDTableAreaModel; }
            set
            {
                _SelectYDTableAreaModel = value;
                base.RaisePropertyChanged("SelectYDTableAreaModel");
            }
        }

        /// <summary>
        /// Put in front of each number to form TableName. When it is null the name is just the
        /// number, because string concatenation treats null as empty.
        /// </summary>
        private string prefixName;
        /// <summary>
        /// 添加的前缀
        /// </summary>
        public string PrefixName
        {
            get { return prefixName; }
            set
            {
                prefixName = value;
                base.RaisePropertyChanged("PrefixName");
            }
        }

        private int tableNumBegin;
        /// <summary>
        /// 桌台编号开始
        /// </summary>
        public int TableNumBegin
        {
            get { return tableNumBegin; }
            set
            {
                tableNumBegin = value;
                base.RaisePropertyChanged("TableNumBegin");
            }
        }

        private int tableNumEnd;
        /// <summary>
        /// 桌台编号结束
        /// </summary>
        public int TableNumEnd
        {
            get { return tableNumEnd; }
            set
            {
                tableNumEnd = value;
                base.RaisePropertyChanged("TableNumEnd");
            }
        }

        #endregion

        /// <summary>
        /// The area, when not null, takes precedence; otherwise the TableAreaCode of the given
        /// table picks the initial area.
        /// </summary>
        public BatchAddTableManageVM(TableModel tableModel,TableAreaModel tableArea)
        {
            // Like the other screens this query filters on the current hotel and site.
            YDTableAreaModelList = SysConnect.SearchTableAreaForList(new TableAreaModel() { IsDelete = 0, HotelCode = User.GetUser().HotelCode, SiteCode = User.GetSiteCode().SiteCode });
            // The placeholder with a null AreaCode goes first, so Save can recognise an unchosen
            // area by that null code.
            YDTableAreaModelList.Insert(0, new TableAreaModel()
            {
                AreaName = "请选择",
                AreaCode = null
            });

            if (YDTableAreaModelList.Any())
            {
                var areaCode = "";

                if (tableArea != null)
                {
                    areaCode = tableArea.AreaCode;
                }
                else {
                    areaCode = tableModel.TableAreaCode;
                }
                // With no matching code, e.g. an area of another site, the placeholder is
                // selected, so Save asks for an area.
                SelectYDTableAreaModel = YDTableAreaModelList.Where(x => x.AreaCode == areaCode).FirstOrDefault() ?? YDTableAreaModelList.First();
            }

        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            try
            {
                List<TableModel> TableModelList = new List<TableModel>();
                // Checks run in the order area, range, seat count. The first failure shows a
                // warning and returns false before anything is sent.
                if (SelectYDTableAreaModel.AreaCode == null)
                {
                    NotificationShow.ShowWarningBox("区域不能为空！请选择区域！");
                    return false;
                }
                if (TableNumBegin > TableNumEnd)
                {
                    NotificationShow.ShowWarningBox("桌台开始编号不能大于结束编号！");
                    return false;
                }
                // A seat count of zero passes; only a negative or unset value is rejected.
                if (TableModelItem.PeopleNum < 0 || TableModelItem.PeopleNum == null)
                {
                    NotificationShow.ShowWarningBox("桌台座位数不能为空或者座位数不能小于零！");
                    return false;
                }

                // The range is inclusive. Begin 3, End 5 and prefix "A" give tableCount 2 and
                // three tables named A3, A4 and A5 with numbers "3", "4" and "5"; Begin equal to
                // End gives a single table.
                int tableCount = TableNumEnd - TableNumBegin;
                if (tableCount >= 0)
                {
                    for (int i = 0; i < tableCount + 1; i++)
                    {
                        TableModelList.Add(new TableModel()
                        {
                            TableName = PrefixName + (TableNumBegin + i),
                            TableNumber = (TableNumBegin + i).ToString(),
                            TableAreaCode = SelectYDTableAreaModel.AreaCode,
                            PeopleNum = TableModelItem.PeopleNum,
                            Creater=User.GetUser().UserId,
                            SiteCode = User.GetSiteCode().SiteCode,
                            HotelCode = User.GetUser().HotelCode
                        });
                    }

                }

                
                // The reply is handled like the single-table Save: a code ending in ERROR2 gives a
                // warning, an exact SUCCESS returns true, and anything else is shown as an error.
                var resultCode = SysConnect.AddBatchTable(TableModelList);

                if (resultCode.EndsWith(Constants.ERROR2))
                {
                    NotificationShow.ShowWarningBox(resultCode);
                    return false;
                }
                if (resultCode.Equals(Constants.SUCCESS))
                {
                    NotificationShow.ShowSuccessBox(resultCode);
                    return true;
                }
                NotificationShow.ShowErrorBox(resultCode);
                return false;
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}

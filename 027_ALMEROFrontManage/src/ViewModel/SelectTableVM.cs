/*
 * Supplies the table-picking dialog with the site's table areas and a table list that is filtered
 * and sorted by TableNo, and reports the chosen tables back on confirm. The constructor's type
 * sets the filtering and confirm rules. Type 0 drops tables whose IsWipe is 1, type 1 drops tables
 * whose TableState is 1, and type 2 applies no filter and confirms a single SelectedItem.
 * SelectTableComm reruns Search with the current area and TableName. ConfirmComm copies the
 * multi-selection into RetItemList, sets Flag to 1 and sends CloseSelectTable through the default
 * Messenger.
 */
using ALMERO.Common;
using ALMERO.FrontManage.ReserveChildView;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    public class SelectTableVM : BaseViewModel
    {
        //添加桌位类型 0-选择餐桌  1-更换餐桌  2-单选
        int _type = 0;
        private object seletedItem;
        private TableAreaModel _SelectedAreaItem = new TableAreaModel();
        private ObservableCollection<TableAreaModel> _AreaList = new ObservableCollection<TableAreaModel>();
        private ObservableCollection<TableModel> _TableList = new ObservableCollection<TableModel>();
        /// <summary>
        /// Holds the multi-selection as plain objects; each item must be a TableModel, because
        /// ComfirmCom casts every one.
        /// </summary>
        private ObservableCollection<object> _SelectTable = new ObservableCollection<object>();
        private ObservableCollection<TableModel> _RetItemList = new ObservableCollection<TableModel>();
        private string _TableName;
        /// <summary>
        /// Starts at 0, and only ComfirmCom changes it, setting it to 1.
        /// </summary>
        private int flag = 0;
        private RelayCommand  _SelectTableComm;
        private RelayCommand _ConfirmComm;

        public SelectTableVM(int type)
        {
            this._type = type;
            Init();
            Search();
        }

        private void Init()
        {
            AreaList = ServiceConnect.SysConnect.SearchTableAreaForList(new TableAreaModel { HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode });
            // The inserted 全部 entry sets only AreaName, so choosing it makes Search send an unset
            // AreaCode, just as the initial SelectedAreaItem does.
            AreaList.Insert(0, new TableAreaModel { AreaName = "全部" });
        }

        public void Search()
        {
            // The server query combines IsDelete 0 with the selected area, the name filter and the
            // current hotel and site codes; the result passes through the TableList setter, which
            // sorts it by TableNo.
            TableList = ServiceConnect.SysConnect.SearchTableForList(new TableModel() { IsDelete = 0, TableAreaCode = SelectedAreaItem.AreaCode, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode, TableName = TableName }).ToList().ToObservableCollection();
            // Each reassignment below also goes through the setter, so the filtered list stays
            // sorted; type 2 keeps the full result.
            if (_type == 1)//更换餐桌 需要去掉当前餐桌
            {
                TableList = TableList.Where(x => x.TableState != 1).ToObservableCollection();
            }
            if (_type == 0)//选择普通餐桌 需要去掉赠送餐桌
            {
                TableList = TableList.Where(x => x.IsWipe != 1).ToObservableCollection();
            }

        }


        public TableAreaModel SelectedAreaItem
        {
            get { return _SelectedAreaItem; }
            set
            {
                _SelectedAreaItem = value;
                RaisePropertyChanged("SelectedAreaItem");

            }
        }


        public ObservableCollection<TableAreaModel> AreaList
        {
            get { return _AreaList; }
            set { _AreaList = value; RaisePropertyChanged("AreaList"); }
        }

        public ObservableCollection<TableModel> TableList
        {
            get { return _TableList; }
            set
            {

                // A null list is stored as is; any other list is replaced by a new collection
                // ordered by TableNo, so the caller's instance is not kept.
                if (value == null)
                {
                    _TableList = value;
                }
                else
                {
                    _TableList = value.OrderBy(p => p.TableNo).ToObservableCollection();
                }
                RaisePropertyChanged("TableList");
            }
        }


        public ObservableCollection<object> SelectTable
        {
            get { return _SelectTable; }
            set
            {
                _SelectTable = value;

                RaisePropertyChanged("SelectTable");
            }
        }

        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; RaisePropertyChanged("TableName"); }
        }


        public ObservableCollection<TableModel> RetItemList
        {
            get { return _RetItemList; }
            set { _RetItemList = value; RaisePropertyChanged("RetItemList"); }
        }

        public object SelectedItem
        {
            get
            {
                // When nothing is selected, the getter creates an empty TableModel so the cast in
                // ComfirmCom always has an object to read; in type 2 that object's unset
                // TableNumber then blocks confirmation.
                return seletedItem ?? (seletedItem = new TableModel());
            } 
            set
            {
                seletedItem = value;
                RaisePropertyChanged("SelectedItem");
            }
        }

        public int Flag
        {
            get { return flag; }
            set
            {
                flag = value;
                RaisePropertyChanged("Flag");
            }
        }


        public ICommand SelectTableComm
        {
            get
            {
                // The command is created on first access and reused after that, and its parameter
                // is ignored.
                return _SelectTableComm ??
                     (_SelectTableComm = new RelayCommand((param) =>
                     {
                         SelectCom(); ;
                     }));
            }
        }

        public void SelectCom()
        {
            Search();
        }

        public ICommand ConfirmComm
        {
            get
            {
                return _ConfirmComm ??
                     (_ConfirmComm = new RelayCommand((param) =>
                     {
                         ComfirmCom(); ;
                     }));
            }
        }

        public void ComfirmCom()
        {
            // In type 2, confirmation needs a selected table with a TableNumber, and RetItemList
            // is left untouched.
            if (_type == 2)
            {
                if (((TableModel)SelectedItem).TableNumber == null) return;
            }
            else
            {
                // Other types append each selected item to RetItemList without clearing earlier
                // entries.
                if (SelectTable != null)
                    SelectTable.ToList().ForEach(c =>     RetItemList.Add((TableModel)c));
            }
            // Flag is set before the close message is sent, so a listener that handles
            // CloseSelectTable already sees Flag at 1.
            Flag = 1;
            Messenger.Default.Send<string>("CloseSelectTable");
        }
    }
}

/*
 * Keeps the list of tables chosen for table wiping and adds to it through a modal table picker.
 * SelectTable shows the picker and, if it closes with Flag 1, merges the returned tables into
 * YUTableList.
 */
using ALMERO.SvcModel.Dining;
using MELREVIO.Shared.BaseModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    public class WipeTableVM:BaseViewModel
    {
        /// <summary>
        /// Starts empty and is only appended to here; new picks never clear earlier entries.
        /// </summary>
        private ObservableCollection<TableModel> _YUTableList = new ObservableCollection<TableModel>();
        /// <summary>
        /// 桌号列表
        /// </summary>
        public ObservableCollection<TableModel> YUTableList
        {
            get { return _YUTableList; }
            set
            {
                _YUTableList = value;
                this.RaisePropertyChanged("YUTableList");
            }
        }
        /// <summary>
        /// 桌台
        /// </summary>
        private TableModel _YUTable;

        public TableModel YUTable
        {
            get { return _YUTable = _YUTable ?? new TableModel(); }
            set
            {
                _YUTable = value;
                this.RaisePropertyChanged("YUTable");
            }
        }



        private RelayCommand _SelectTableComm;
        /// <summary>
        /// 选择桌位
        /// </summary>
        public ICommand SelectTableComm
        {
            get
            {
                // The command is created on first use and reused after that.
                return _SelectTableComm ?? (_SelectTableComm = new RelayCommand((param) =>
                {
                    SelectTable();
                }));
            }
        }
        /// <summary>
        /// 选择桌位
        /// </summary>
        public void SelectTable()
        {
            ChildView.SelectTable win = new ChildView.SelectTable(0);
            win.Title = "选择要进行抹台的桌台";
            win.Owner = System.Windows.Application.Current.MainWindow;
            // ShowDialog blocks until the picker closes, so its view model is read only after the
            // user is done.
            win.ShowDialog();
            // Other Flag values leave the list untouched.
            if (win._VM.Flag == 1)
            {
                if (win._VM.RetItemList.Count > 0)
                {
                    foreach (TableModel item in win._VM.RetItemList)
                    {
                        // A table is added only if no entry matches both its code and its name, so
                        // picking the same table twice keeps one copy.
                        if (!this.YUTableList.Any(x => x.TableCode == item.TableCode && x.TableName == item.TableName))
                        {
                            this.YUTableList.Add(item);
                        }
                    }
                }
            }
        }
    }
}

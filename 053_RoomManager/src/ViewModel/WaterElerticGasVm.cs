/*
 * Manages water, electricity and gas records for the hotel of the current user. InitData runs once
 * and makes one building/floor service call. It splits the result into a building list and a
 * master floor list, then hooks ChangeBuilding so that choosing a building narrows the floors.
 * Refresh copies the filters into one shared query and loads a page through AsyncLoadData. Edit,
 * delete and export commands act on grid rows, and export writes the rows of the loaded page using
 * a header map and a value transform.
 */
namespace RoomManager.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;

    using Common;
    using Common.Event;
    using Common.ShowWindow;
    using Common.ViewModelBase;

    using Microsoft.Practices.Prism.Commands;

    using Model;
    using Model.Common;

    using MELREVIO.Client.Services;

    using MELREVIO.Server.Models;
    using MELREVIO.Server.Models.Hotel;
    using MELREVIO.Server.Models.Room;
    using MELREVIO.Server.Models.Utils;

    using MELREVIO.Shared.Utils;

    using RoomManager.ChildWindow;

    /// <summary>
    /// 水电气管理viewmodel
    /// </summary>
    public class WaterElerticGasVm : BaseViewModel
    {
        #region 内部属性

        /// <summary>
        /// Holds the top-level buildings, plus an "all" entry whose Code is null.
        /// </summary>
        private List<BuildingCategory> _BuildingList; 
        private BuildingCategory _SelectBuilding;
        /// <summary>
        /// A null selection or the "all" entry both mean no floor filter.
        /// </summary>
        private BuildingCategory _SelectFloor;
        private List<BuildingCategory> _FloorList;
        private string _roomNoText;
        private DataPage<TRWaterElectricGas> page;
        private ObservableCollection<TRWaterElectricGas> _waterEleGasList;

        /// <summary>
        /// Null until a date is picked; the value is copied into the query as it is.
        /// </summary>
        private DateTime? _stTime = null;

        private DateTime? _edTime = null;

        #endregion

        #region 外部属性

        /// <summary>
        /// Reused by every Refresh; IsDelete is set to 0 here only and is never reassigned.
        /// </summary>
        private TRWaterElectricGas query = new TRWaterElectricGas
        {
            IsDelete = 0
        };

        /// <summary>
        /// Field initializers run before the constructor body, so the hotel code is read from
        /// User.GetUser() as soon as the object is created.
        /// </summary>
        private string _hotelCode = ((THUser)User.GetUser()).HotelCode;

        public WaterElerticGasVm()
        {
            // InitData must run before Refresh, so the default building and floor selections exist
            // when GetSearchCondition reads them.
            this.InitData();

            this.Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        #endregion

        #region 方法

        public void GetSearchCondition()
        {
            this.query.HotelCode = this._hotelCode;
            this.query.RoomNoLike = this.RoomNoText;
            // A null selection and the "all" entry both give a null BuildingCode.
            this.query.BuildingCode = this.SelectBuilding == null ? null : this.SelectBuilding.Code;
            this.query.FloorCode = this.SelectFloor == null ? null : this.SelectFloor.Code;
            this.query.StartTime = this.StartTime;
            this.query.EndTime = this.EndTime;
        }

        private void InitData()
        {
            TRBuilding building = new TRBuilding();

            // 初始化楼栋
            building.HotelCode = this._hotelCode;

            // One call returns buildings and floors together; they are told apart by ParentCode.
            var BuildingSource = ServiceConnect.RoomConnect.SearchRBuilding(building);

            var objSource = BuildingSource.ToList();

            // Entries whose ParentCode is "0" are buildings. An entry whose ParentCode is "B1" is
            // a floor of the building whose Code is "B1".
            this.BuildingList = objSource.Where(x => x.ParentCode == "0").ToList();

            // It is inserted at index 0 so that FirstOrDefault on the next line selects "all" by
            // default.
            this.BuildingList.Insert(0, new BuildingCategory { Code = null, Title = "全部" });

            this.SelectBuilding = this.BuildingList.FirstOrDefault();

            // FloorCopyList keeps every floor of every building; FloorList is only ever a filtered
            // view of it.
            this.FloorCopyList = objSource.Where(x => x.ParentCode != "0").ToList();

            this.FloorCopyList.Insert(0, new BuildingCategory { Code = null, Title = "全部" });

            // 初始化楼层
            this.FloorList = this.FloorCopyList.Where(x => x.Title == "全部").ToList();

            this.SelectFloor = this.FloorList.FirstOrDefault();

            // Subscribing after the defaults are set means ChangeBuilding reacts only to later
            // building choices.
            this.PropertyChanged += this.ChangeBuilding;
        }

        private void ChangeBuilding(object sender, PropertyChangedEventArgs e)
        {
            // Every property change reaches this handler; only SelectBuilding changes are acted
            // on.
            if (e.PropertyName == "SelectBuilding")
            {
                string buildingCode = this.SelectBuilding.Code;

                if (string.IsNullOrEmpty(buildingCode))
                {
                    // 初始化楼层
                    this.FloorList = this.FloorCopyList.Where(x => x.Title == "全部").ToList();
                    this.SelectFloor = this.FloorList.FirstOrDefault();
                }
                else
                {
                    // 初始化楼层
                    this.FloorList = this.FloorCopyList.Where(x => x.ParentCode == buildingCode || x.Title == "全部").ToList();

                    this.SelectFloor = this.FloorList.FirstOrDefault();
                }
            }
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

            this.IsBusy = true;
            AsyncLoadData helper = new AsyncLoadData();
            helper.LoadData(() =>
                {
                    // The requested page index and page size are set on the PageUtil; the result
                    // replaces Page.
                    this.Page = ServiceConnect.RoomConnect.SearchTRWaterElectricGasPage(this.query, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });

                    // The grid gets the page's own list as a new collection through the notifying
                    // setter.
                    this.WaterEleGasList = this.Page.List;
                }, () =>
                {
                    this.IsBusy = false;
                });
        }

        #endregion

        #region 属性
        /// <summary>
        /// A plain property with no change notice; it is only read inside this class after InitData
        /// fills it.
        /// </summary>
        public List<BuildingCategory> FloorCopyList { get; set; } 

        public List<BuildingCategory> BuildingList
        {
            get
            {
                return this._BuildingList;
            }

            set
            {
                this._BuildingList = value;
                this.RaisePropertyChanged("BuildingList");
            }
        }

        public BuildingCategory SelectBuilding
        {
            get
            {
                return this._SelectBuilding;
            }

            set
            {
                this._SelectBuilding = value;
                this.RaisePropertyChanged("SelectBuilding");
            }
        }
        public BuildingCategory SelectFloor
        {
            get
            {
                return this._SelectFloor;
            }

            set
            {
                this._SelectFloor = value;
                this.RaisePropertyChanged("SelectFloor");
            }
        }

        public List<BuildingCategory> FloorList
        {
            get
            {
                return this._FloorList;
            }

            set
            {
                this._FloorList = value;
                this.RaisePropertyChanged("FloorList");
            }
        }
        
        /// <summary>
        /// 房号
        /// </summary>
        public string RoomNoText
        {
            get
            {
                return this._roomNoText;
            }

            set
            {
                this._roomNoText = value;
                this.RaisePropertyChanged("RoomNoText");
            }
        }
        /// <summary>
        /// 分页对象
        /// </summary>
        public DataPage<TRWaterElectricGas> Page
        {
            get
            {
                if (this.page == null)
                {
                    this.page = new DataPage<TRWaterElectricGas>();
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
        public ObservableCollection<TRWaterElectricGas> WaterEleGasList
        {
            get
            {
                if (this._waterEleGasList == null)
                {
                    this._waterEleGasList = new ObservableCollection<TRWaterElectricGas>();
                }

                return this._waterEleGasList;
            }

            set
            {
                this._waterEleGasList = value;
                this.RaisePropertyChanged("WaterEleGasList");
            }
        }

        /// <summary>
        /// 盘查时间（时间筛选）
        /// </summary>
        public DateTime? StartTime
        {
            get
            {
                return this._stTime;
            }

            set
            {
                this._stTime = value;
                this.RaisePropertyChanged("StartTime");
            }
        }

        /// <summary>
        /// 盘查时间（时间筛选）
        /// </summary>
        public DateTime? EndTime
        {
            get
            {
                return this._edTime;
            }

            set
            {
                this._edTime = value;
                this.RaisePropertyChanged("EndTime");
            }
        }

        #endregion

        #region 绑定方法
        //查询按钮
        public ICommand SearchCommand
        {
            get
            {
                // Each read returns a new DelegateCommand that wraps the same handler.
                return new DelegateCommand(ExcuteSearchCommand);
            }
        }

        private void ExcuteSearchCommand()
        {
            this.Refresh(Constants.PageIndex, Constants.Pagesize);
        }
        //编辑按钮
        public ICommand ModifyCommand
        {
            get
            {
                return new DelegateCommand<TRWaterElectricGas>(ExcuteModifyCommand);
            }
        }

        private void ExcuteModifyCommand(TRWaterElectricGas modle)
        {
            // The dialog gets modle.Copy() instead of the bound row.
            TRWaterElectricGas item = modle.Copy();
            EditWaterEleGas win = new EditWaterEleGas(false, item);
            win.Owner = Application.Current.MainWindow;
            win.Header = "修改水电气费";
            win.ShowDialog();
            // The grid is reloaded only when the dialog ends with a DialogResult of true.
            if(win.DialogResult!= true)
            {
                return;
            }
            this.Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        //删除按钮
        public ICommand DeleteCommand
        {
            get
            {
                return new DelegateCommand<TRWaterElectricGas>(ExcuteDeleteCommand);
            }
        }

        private void ExcuteDeleteCommand(TRWaterElectricGas modle)
        {
            // Only an explicit false answer cancels; any other answer goes on to the delete.
            if (UMessageBox.Show("提示", "确定删除当前选中项？") == false)
            {
                return;
            }
            // The service returns a bool; the list reloads only on success, and a failure just
            // shows a message.
            if (ServiceConnect.RoomConnect.DeleteTRWaterElectricGas(modle))
            {
                this.ShowMsg("成功");
                this.Refresh(Constants.PageIndex, Constants.Pagesize);
            }
            else
            {
                this.ShowMsg("失败");
            }
        }

        /// <summary>
        /// 导出excel
        /// </summary>
        public ICommand ExportCommand
        {
            get
            {
                return new DelegateCommand<TRWaterElectricGas>(ExcuteExportCommand);
            }
        }

        private void ExcuteExportCommand(TRWaterElectricGas modle)
        {
            ExportToExcelByNPOI<TRWaterElectricGas, List<TRWaterElectricGas>> ex = new ExportToExcelByNPOI<TRWaterElectricGas, List<TRWaterElectricGas>>();

            // The export continues only when SetSavePath returns true.
            if (ex.SetSavePath("水电气费维护信息"))
            {
                // Only the rows of the page that is currently loaded are exported, not every
                // record that matches the filter.
                ex.dataToExport = this.CreateExportDataSoure();
                // Maps property names to the column headers used in the sheet.
                ex.customExportData = this.CreateDic_Guest();
                ex.GenerateExcel(this.DataTransformFunc_Guest);
            }
        }

        /// <summary>
        /// Called for each cell: a State of 0 becomes the "初始" label, any other State becomes an
        /// empty string, and every other field passes through unchanged. The value must be a boxed
        /// short to unbox.
        /// </summary>
        private object DataTransformFunc_Guest(string name, object value)
        {
            object retValue = null;

            if (name == "State")
            {
                retValue = (short)value == 0 ? "初始" : string.Empty;
            }
            else
            {
                retValue = value;
            }

            return retValue;

        }

        private Dictionary<string, string> CreateDic_Guest()
        {
            return new Dictionary<string, string>
                {
                    { "BuildingTitle", "楼栋" },
                    { "FloorTitle", "楼层" },
                    { "RoomNo", "房号" },
                    { "CheckTime", "盘查时间" },
                    { "TotalUsageWater", "水量" },
                    { "UsageWater", "用量（水）" },
                    { "MoneyWater", "金额（水）" },
                    { "TotalUsageElectric", "电量" },
                    { "UsageElectric", "用量（电）" },
                    { "MoneyElectric", "金额（电）" },
                    { "TotalUsageGas", "气量" },
                    { "UsageGas", "用量（气）" },
                    { "MoneyGas", "金额（气）" },
                    { "State", "标识" },
                    { "CreaterName", "操作人" }
                };
        }

        private List<TRWaterElectricGas> CreateExportDataSoure()
        {
            // Page is never null here because its getter creates an empty one; ToList hands the
            // export its own list.
            return this.Page.List.ToList();
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// Shows a message through the shared CustomShowMessage channel with no sender.
        /// </summary>
        private void ShowMsg(string content)
        {
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = content });
        }
        #endregion
    }
}

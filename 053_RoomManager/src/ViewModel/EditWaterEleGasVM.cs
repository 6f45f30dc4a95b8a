/*
 * Records a room's water, electricity and gas meter readings, then adds them as new records or
 * edits existing ones through the room service. The constructor loads the hotel's buildings and
 * subscribes Update to this object's own PropertyChanged. It then fills the baseline readings and
 * unit prices from earlier records. From then on Update reacts by property name. A new total
 * reading recomputes usage and money, a unit price change recomputes money, and a room number
 * change looks up the room, its building and floor. CheckData is meant to run before
 * ExcuteSaveCommand, which builds the record from the current properties and saves or updates it.
 */
namespace RoomManager.ViewModel
{
    using Common.ViewModelBase;
    using MELREVIO.Client.Services;
    using MELREVIO.Server.Models.Room;
    using Model;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// Each utility keeps four linked values. The previous total (the *0 property) is the baseline.
    /// The current total minus the baseline gives usage, and usage times the unit price, rounded to
    /// two places, gives money.
    /// </summary>
    public class EditWaterEleGasVM : BaseViewModel
    {
        #region allCoution
        /// <summary>
        /// 假数据
        /// </summary>
        TRWaterElectricGas _fakeModel;
        /// <summary>
        /// 最后一次记录详细
        /// </summary>
        TRWaterElectricGas LastTimeInfo;

        /// <summary>
        /// Holds both buildings and floors in one list, loaded once in Init; the RoomNoTxt handling
        /// tells them apart by ParentCode.
        /// </summary>
        public List<BuildingCategory> allBuildings;

        /// <summary>
        /// Evaluated on every read, so it returns the current time each time it is read.
        /// </summary>
        public DateTime Today { get { return DateTime.Now; } }

        public EditWaterEleGasVM(bool isAdd, TRWaterElectricGas fakeModel = null)
        {
            _fakeModel = fakeModel;
            this.IsAdd = isAdd;
            // Init must run after IsAdd and _fakeModel are set, because InitLastInfo branches on
            // both.
            Init();
        }

        private void Init()
        {
            var hotelCode = Common.User.GetUser().HotelCode;
            TRBuilding searchModel = new TRBuilding
            {
                HotelCode = hotelCode
            };

            allBuildings = ServiceConnect.RoomConnect.SearchRBuilding(searchModel).ToList();

            // Subscribing before InitLastInfo matters. The property assignments made there already
            // run through Update, so unit prices recompute money, and setting RoomNoTxt looks up
            // the room and fills CurrentRoom, which saving needs.
            base.PropertyChanged += Update;
            //获取最后一行数据，为的是把单价等数据获取,需要计算精度
            InitLastInfo();
        }

        private void InitLastInfo()
        {
            // Edit mode takes its baseline from an earlier record of the same room, while add mode
            // only takes unit prices from the most recent record. Add mode gets its baseline
            // later, when a room number is entered.
            if (!_isAdd)
            {
                if (_fakeModel != null)
                {
                    var roomCode = _fakeModel.RoomCode;
                    var list = GetWEGinfo(roomCode);
                    if (list.Any())
                    {
                        // Picks the last record, in the order the service returns them, whose Id
                        // is lower than the edited record's Id; its totals become the baseline.
                        // With none, the baseline stays 0.
                        var lastOne = list.LastOrDefault(x => _fakeModel.Id > x.Id);
                        if (lastOne != null)
                        {
                            LastTimeInfo = lastOne;
                            TotalUsageWater0 = lastOne.TotalUsageWater.Value;
                            TotalUsageEle0 = lastOne.TotalUsageElectric.Value;
                            TotalUsageGas0 = lastOne.TotalUsageGas.Value;
                        }
                        // Setting the room number runs the lookup in Update. That lookup sets
                        // CurrentRoom and a building and floor, which the next two lines then
                        // replace with the values stored on the record. Because IsAdd is false, it
                        // does not reload the baseline.
                        RoomNoTxt = _fakeModel.RoomNo;
                        CurrentBuild = new ThisComboxItem { Code = _fakeModel.BuildingCode, Name = _fakeModel.BuildingTitle };
                        CurrentFloor = new ThisComboxItem { Code = _fakeModel.FloorCode, Name = _fakeModel.FloorTitle };
                        SelectedTime = _fakeModel.CheckTime;

                        // Each total is set before its usage and money. Setting the total fires
                        // Update, which recomputes usage and money from the baseline and default
                        // price. The stored values assigned next then overwrite those results, so
                        // swapping the order would lose the stored figures.
                        TotalUsageWater = _fakeModel.TotalUsageWater.Value;
                        UsageWater = _fakeModel.UsageWater.Value;
                        MoneyWater = _fakeModel.MoneyWater.Value;

                        TotalUsageEle = _fakeModel.TotalUsageElectric.Value;
                        UsageEle = _fakeModel.UsageElectric.Value;
                        MoneyEle = _fakeModel.MoneyElectric.Value;

                        TotalUsageGas = _fakeModel.TotalUsageGas.Value;
                        UsageGas = _fakeModel.UsageGas.Value;
                        MoneyGas = _fakeModel.MoneyGas.Value;

                        // Unit price is derived back from stored money divided by usage, e.g.
                        // 35.00 / 10 = 3.5. Zero usage keeps the default price. Setting a price
                        // also re-runs Update, recomputing money from the usage already loaded.
                        if (UsageGas != 0) GasUnitPrice = Division(MoneyGas, UsageGas);
                        if (UsageWater != 0) WaterUnitPrice = Division(MoneyWater, UsageWater);
                        if (UsageEle != 0) EleUnitPrice = Division(MoneyEle, UsageEle);
                    }
                }
            }
            else
            {
                // The search is sent with no room code, and the last returned record supplies the
                // unit prices. Zero usage on a utility leaves its default price (water 3.5,
                // electricity and gas 1.0).
                var list = GetWEGinfo(null);
                if (list.Any())
                {
                    var lastOne = list.LastOrDefault();
                    if (lastOne.UsageGas.Value != 0) GasUnitPrice = Division(lastOne.MoneyGas.Value, lastOne.UsageGas.Value);
                    if (lastOne.UsageWater.Value != 0) WaterUnitPrice = Division(lastOne.MoneyWater.Value, lastOne.UsageWater.Value);
                    if (lastOne.UsageElectric.Value != 0) EleUnitPrice = Division(lastOne.MoneyElectric.Value, lastOne.UsageElectric.Value);
                }
            }
        }

        /// <summary>
        /// 除法运算
        /// </summary>
        /// <param name="numerator"></param>
        /// <param name="denominator"></param>
        /// <returns></returns>
        private decimal Division(decimal numerator, decimal denominator)
        {
            try
            {
                // Returns 0 for a zero denominator instead of throwing, e.g. Division(35, 0) is 0
                // and Division(35, 10) is 3.5. The catch only rethrows.
                return denominator == 0 ? 0 : numerator / denominator;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Update(object sender, PropertyChangedEventArgs e)
        {
            // Usage is the current total minus the baseline, e.g. with a baseline of 100 and a
            // total of 120, UsageWater is 20 and MoneyWater is 20 × 3.5 = 70.00. A total below the
            // baseline gives negative usage here; CheckData reports that case before saving.
            if (e.PropertyName == "TotalUsageWater")
            {
                UsageWater = TotalUsageWater - TotalUsageWater0;
                //计算金额
                MoneyWater = Round2decimal(UsageWater, WaterUnitPrice);

            }
            if (e.PropertyName == "TotalUsageEle")
            {
                UsageEle = TotalUsageEle - TotalUsageEle0;
                MoneyEle = Round2decimal(UsageEle, EleUnitPrice);
            }
            if (e.PropertyName == "TotalUsageGas")
            {
                UsageGas = TotalUsageGas - TotalUsageGas0;
                MoneyGas = Round2decimal(UsageGas, GasUnitPrice);
            }
            if (e.PropertyName == "RoomNoTxt")
            {
                // A blank room number clears building and floor; the lookup below still runs with
                // the blank number.
                if (string.IsNullOrWhiteSpace(RoomNoTxt))
                {
                    CurrentBuild = new ThisComboxItem { Code = string.Empty, Name = string.Empty };
                    CurrentFloor = new ThisComboxItem { Code = string.Empty, Name = string.Empty };
                }
                TRRoom searchModel = new TRRoom
                {
                    HotelCode = Common.User.GetUser().HotelCode,
                    RoomNo = RoomNoTxt,
                };

                // Only the first room matching the hotel and room number is used.
                var room = ServiceConnect.RoomConnect.SearchRRoom(searchModel).FirstOrDefault();
                if (room != null)
                {
                    CurrentRoom = new ThisComboxItem { Code = room.RoomCode, Name = room.RoomNo };
                    //寻找楼栋
                    var allB = allBuildings.Where(x => x.ParentCode == "0").ToList();
                    var allF = allBuildings.Where(x => x.ParentCode != "0").ToList();
                    var b = allB.FirstOrDefault(x => x.Code == room.Building);
                    var f = allF.FirstOrDefault(x => x.Code == room.Floor);
                    if (b != null)
                    {
                        CurrentBuild = new ThisComboxItem { Code = b.Code, Name = b.Title };
                    }
                    if (f != null)
                    {
                        CurrentFloor = new ThisComboxItem { Code = f.Code, Name = f.Title };
                    }
                    // Only add mode reloads the baseline when the room changes; edit mode keeps
                    // the baseline chosen in InitLastInfo.
                    if (IsAdd)
                    {
                        var list = GetWEGinfo(room.RoomCode);
                        if (list.Any())
                        {
                            var lastOne = list.LastOrDefault();
                            if (lastOne != null)
                            {
                                LastTimeInfo = lastOne;
                                TotalUsageWater0 = lastOne.TotalUsageWater.Value;
                                TotalUsageEle0 = lastOne.TotalUsageElectric.Value;
                                TotalUsageGas0 = lastOne.TotalUsageGas.Value;
                                // Assigning each total to itself fires Update again, so usage and
                                // money are recomputed against the new baseline without changing
                                // the entered reading.
                                TotalUsageWater = TotalUsageWater;
                                TotalUsageEle = TotalUsageEle;
                                TotalUsageGas = TotalUsageGas;
                            }
                        }
                        else
                        {
                            // A room with no earlier records starts from a zero baseline and zero
                            // readings.
                            TotalUsageWater0 = 0;
                            TotalUsageEle0 = 0;
                            TotalUsageGas0 = 0;
                            TotalUsageWater = 0;
                            TotalUsageEle = 0;
                            TotalUsageGas = 0;
                        }
                    }
                }
                else
                {
                    // An unknown room clears the number, location and all readings. Clearing
                    // RoomNoTxt itself raises another RoomNoTxt change.
                    ShowMsg("房间不存在");
                    RoomNoTxt = string.Empty;
                    CurrentBuild = new ThisComboxItem { Code = string.Empty, Name = string.Empty };
                    CurrentFloor = new ThisComboxItem { Code = string.Empty, Name = string.Empty };
                    TotalUsageWater0 = 0;
                    TotalUsageEle0 = 0;
                    TotalUsageGas0 = 0;
                    TotalUsageWater = 0;
                    TotalUsageEle = 0;
                    TotalUsageGas = 0;
                }
            }
            // A price change recomputes money from the usage already held, without touching totals
            // or usage.
            if (e.PropertyName == "GasUnitPrice")
            {
                MoneyGas = Round2decimal(UsageGas, GasUnitPrice);
            }
            if (e.PropertyName == "WaterUnitPrice")
            {
                MoneyWater = Round2decimal(UsageWater, WaterUnitPrice);
            }
            if (e.PropertyName == "EleUnitPrice")
            {
                MoneyEle = Round2decimal(UsageEle, EleUnitPrice);
            }
        }

        /// <summary>
        /// 保留两位小数
        /// </summary>
        private decimal Round2decimal(decimal x, decimal y)
        {
            // Math.Round with no mode uses banker's rounding, e.g. 12.5 × 3.5 = 43.75 stays 43.75,
            // while a raw 2.345 rounds to 2.34.
            return Math.Round(x * y, 2);
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        public TipsType CheckData()
        {
            // Checks run in a fixed order and stop at the first failure. The method shows a
            // message and returns the TipsType of the field to return to; TipsType.None means
            // every check passed.
            if (string.IsNullOrEmpty(RoomNoTxt))
            {
                ShowMsg("请输入房号");
                return TipsType.RoomNo;
            }

            if (!SelectedTime.HasValue)
            {
                ShowMsg("请输入盘查时间");
                return TipsType.CheckTime;
            }

            // Missing building or floor shows a message and points back to the room number.
            if (CurrentBuild == null)
            {
                ShowMsg("楼栋不能为空");
                return TipsType.RoomNo;
            }

            if (CurrentFloor == null)
            {
                ShowMsg("楼层不能为空");
                return TipsType.RoomNo;
            }
            // Equal readings pass, giving zero usage; only a reading below the baseline is
            // rejected.
            if (this.TotalUsageWater < this.TotalUsageWater0)
            {
                ShowMsg("本次水量需上次数量");
                return TipsType.Water;
            }
            if (this.TotalUsageEle < this.TotalUsageEle0)
            {
                ShowMsg("本次电量需大于上次电量");
                return TipsType.Eletric;
            }
            if (this.TotalUsageGas < this.TotalUsageGas0)
            {
                ShowMsg("本次气量需大于上次气量");
                return TipsType.Gas;
            }
            // The check-time ordering is enforced only when an earlier record was found. In add
            // mode that requires a room lookup with history.
            if (LastTimeInfo != null)
            {
                if (SelectedTime < LastTimeInfo.CheckTime)
                {
                    ShowMsg("盘查时间不能小于上一次盘查时间");
                    return TipsType.CheckTime;
                }
            }
            return TipsType.None;
        }

        /// <summary>
        /// Asks the room service for the current hotel's records with the given room code and no
        /// paging argument, and returns the page's List as a new list.
        /// </summary>
        private List<TRWaterElectricGas> GetWEGinfo(string roomCode)
        {
            TRWaterElectricGas searchModel = new TRWaterElectricGas();
            searchModel.RoomCode = roomCode;
            searchModel.HotelCode = Common.User.GetUser().HotelCode;
            var list = ServiceConnect.RoomConnect.SearchTRWaterElectricGasPage(searchModel, null);
            return list.List.ToList();
        }

        private bool _isAdd;

        public bool IsAdd
        {
            get { return _isAdd; }
            set
            {
                _isAdd = value;
                RaisePropertyChanged("IsAdd");
            }
        }
        private ThisComboxItem _CurrentBuild;
        /// <summary>
        /// 当前楼栋
        /// </summary>
        public ThisComboxItem CurrentBuild
        {
            get { return _CurrentBuild; }
            set
            {
                _CurrentBuild = value;
                RaisePropertyChanged("CurrentBuild");
            }
        }

        private ThisComboxItem _CurrentFloor;
        /// <summary>
        /// 当前楼层
        /// </summary>
        public ThisComboxItem CurrentFloor
        {
            get { return _CurrentFloor; }
            set
            {
                _CurrentFloor = value;
                RaisePropertyChanged("CurrentFloor");
            }
        }

        private string _RoomNoTxt = "";

        /// <summary>
        /// 当前房间txt
        /// </summary>
        public string RoomNoTxt
        {
            get { return _RoomNoTxt; }
            set
            {
                // The change event, and therefore the room lookup in Update, fires only when the
                // text actually differs, so re-entering the same number does not search again.
                if (_RoomNoTxt != value)
                {
                    _RoomNoTxt = value;
                    RaisePropertyChanged("RoomNoTxt");
                }
            }
        }

        /// <summary>
        /// Set only by a successful room lookup in Update; ExcuteSaveCommand reads its Code and
        /// Name for the saved record.
        /// </summary>
        private ThisComboxItem _CurrentRoom;
        /// <summary>
        /// 当前房间
        /// </summary>
        public ThisComboxItem CurrentRoom
        {
            get { return _CurrentRoom; }
            set
            {
                _CurrentRoom = value;
                RaisePropertyChanged("CurrentRoom");
            }
        }

        private DateTime? _SelectedTime;
        /// <summary>
        /// 盘查时间
        /// </summary>
        public DateTime? SelectedTime
        {
            get { return _SelectedTime; }
            set
            {
                _SelectedTime = value;
                RaisePropertyChanged("SelectedTime");
            }
        }

        #endregion

        #region WATER

        /// <summary>
        /// Baseline total from the earlier record; Update subtracts it from TotalUsageWater and
        /// CheckData requires the new total to be at least this value.
        /// </summary>
        private decimal _totalusagewater0;
        /// <summary>
        /// 本次水量前一次记录
        /// </summary>
        public decimal TotalUsageWater0
        {
            get { return _totalusagewater0; }
            set
            {
                _totalusagewater0 = value;
                RaisePropertyChanged("TotalUsageWater0");
            }
        }

        private decimal _totalusagewater;
        /// <summary>
        /// 本次记录
        /// </summary>
        public decimal TotalUsageWater
        {
            get { return _totalusagewater; }
            set
            {
                _totalusagewater = value;
                RaisePropertyChanged("TotalUsageWater");
            }
        }

        private decimal _usagewater;
        /// <summary>
        /// 使用水量
        /// </summary>
        public decimal UsageWater
        {
            get { return _usagewater; }
            set
            {
                _usagewater = value;
                RaisePropertyChanged("UsageWater");
            }
        }

        private decimal _moneywater;
        /// <summary>
        /// 金额
        /// </summary>
        public decimal MoneyWater
        {
            get { return _moneywater; }
            set
            {
                _moneywater = value;
                RaisePropertyChanged("MoneyWater");
            }
        }

        /// <summary>
        /// Default water price, kept when no earlier record supplies one or its usage was zero.
        /// </summary>
        private decimal _waterUnitPrice = (decimal)3.5;
        /// <summary>
        /// 单价
        /// </summary>
        public decimal WaterUnitPrice
        {
            get { return _waterUnitPrice; }
            set
            {
                _waterUnitPrice = value;
                RaisePropertyChanged("WaterUnitPrice");
            }
        }

        #endregion
        #region ELE
        private decimal _totalusageele0;
        /// <summary>
        /// 本次电量前一次记录
        /// </summary>
        public decimal TotalUsageEle0
        {
            get { return _totalusageele0; }
            set
            {
                _totalusageele0 = value;
                RaisePropertyChanged("TotalUsageEle0");
            }
        }

        private decimal _totalusageele;
        /// <summary>
        /// 本次记录
        /// </summary>
        public decimal TotalUsageEle
        {
            get { return _totalusageele; }
            set
            {
                _totalusageele = value;
                RaisePropertyChanged("TotalUsageEle");
            }
        }

        private decimal _usageele;
        /// <summary>
        /// 使用电量
        /// </summary>
        public decimal UsageEle
        {
            get { return _usageele; }
            set
            {
                _usageele = value;
                RaisePropertyChanged("UsageEle");
            }
        }

        private decimal _moneyele;
        /// <summary>
        /// 金额
        /// </summary>
        public decimal MoneyEle
        {
            get { return _moneyele; }
            set
            {
                _moneyele = value;
                RaisePropertyChanged("MoneyEle");
            }
        }

        private decimal _EleUnitPrice=(decimal)1.0;
        /// <summary>
        /// 单价
        /// </summary>
        public decimal EleUnitPrice
        {
            get { return _EleUnitPrice; }
            set
            {
                _EleUnitPrice = value;
                RaisePropertyChanged("EleUnitPrice");
            }
        }

        #endregion
        #region GAS
        private decimal _totalusagegas0;
        /// <summary>
        /// 本次气量前一次记录
        /// </summary>
        public decimal TotalUsageGas0
        {
            get { return _totalusagegas0; }
            set
            {
                _totalusagegas0 = value;
                RaisePropertyChanged("TotalUsageGas0");
            }
        }

        private decimal _totalusagegas;
        /// <summary>
        /// 本次记录
        /// </summary>
        public decimal TotalUsageGas
        {
            get { return _totalusagegas; }
            set
            {
                _totalusagegas = value;
                RaisePropertyChanged("TotalUsageGas");
            }
        }

        private decimal _usagegas;
        /// <summary>
        /// 使用气量
        /// </summary>
        public decimal UsageGas
        {
            get { return _usagegas; }
            set
            {
                _usagegas = value;
                RaisePropertyChanged("UsageGas");
            }
        }

        private decimal _moneygas;
        /// <summary>
        /// 金额
        /// </summary>
        public decimal MoneyGas
        {
            get { return _moneygas; }
            set
            {
                _moneygas = value;
                RaisePropertyChanged("MoneyGas");
            }
        }

        private decimal _GasUnitPrice=(decimal)1.0;
        /// <summary>
        /// 单价
        /// </summary>
        public decimal GasUnitPrice
        {
            get { return _GasUnitPrice; }
            set
            {
                _GasUnitPrice = value;
                RaisePropertyChanged("GasUnitPrice");
            }
        }

        #endregion
        /// <summary>
        /// Reads CurrentBuild, CurrentFloor and CurrentRoom without null checks, so it expects
        /// CheckData to have passed and a room lookup to have succeeded. The argument is not used.
        /// Returns the service's success flag.
        /// </summary>
        public bool ExcuteSaveCommand(object modle)
        {
            TRWaterElectricGas writeModel = new TRWaterElectricGas();
            writeModel.HotelCode = Common.User.GetUser().HotelCode;
            writeModel.BuildingTitle = CurrentBuild.Name;
            writeModel.BuildingCode = CurrentBuild.Code;
            writeModel.FloorCode = CurrentFloor.Code;
            writeModel.FloorTitle = CurrentFloor.Name;
            writeModel.RoomCode = CurrentRoom.Code;
            writeModel.RoomNo = CurrentRoom.Name;
            // Falls back to the current time if no check time is set, although CheckData already
            // rejects that case.
            writeModel.CheckTime = SelectedTime ?? DateTime.Now;
            writeModel.TotalUsageWater = TotalUsageWater;
            writeModel.UsageWater = UsageWater;
            writeModel.MoneyWater = MoneyWater;
            writeModel.TotalUsageElectric = TotalUsageEle;
            writeModel.UsageElectric = UsageEle;
            writeModel.MoneyElectric = MoneyEle;
            writeModel.TotalUsageGas = TotalUsageGas;
            writeModel.UsageGas = UsageGas;
            writeModel.MoneyGas = MoneyGas;
            writeModel.Creater = Common.User.GetUser().UserId;

            if (IsAdd)
            {
                return ServiceConnect.RoomConnect.SaveTRWaterElectricGas(writeModel);
            }
            else
            {
                // Edit mode reuses the edited record's Id so the service updates that record
                // instead of adding one.
                writeModel.Id = _fakeModel.Id;
                return ServiceConnect.RoomConnect.UpdateTRWaterElectricGas(writeModel);
            }

        }

        private void ShowMsg(string content)
        {
            Common.Event.CustomShowMessage.ShowMessage(this, new Common.Event.EventHandlerArgs
            {
                Message = content
            });
        }
    }


    /// <summary>
    /// A code and display-name pair used for the current building, floor and room.
    /// </summary>
    public class ThisComboxItem
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}

/*
 * Backs a dialog for creating or editing a room price code. It holds the code record, the billing
 * standards offered for its stay type, and the scope list of guest, member, unit and media types
 * the code applies to. The constructor fixes new-or-edit mode, loads or defaults the record, then
 * calls init. init runs LoadStandard, which fills the standard choices and, when editing, pulls
 * the saved scope rows once. Commands reload the standards or open modal pickers that append scope
 * rows, and RemoveCommand drops rows. Save runs Validation, copies the chosen standard into the
 * record and sends the record and scope together to the hotel service.
 */
using Common.Event;
using Common.RoomPriceCode.BaseClass;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.User;
using MELREVIO.CommonWindows.View;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;


namespace Common.RoomPriceCode.ViewModel
{
    /// <summary>
    /// The lazily created properties never return null. Assigning null only makes the next read
    /// build a fresh empty object, so bindings and LoadStandard can read Code, Standard, Scope and
    /// SelectStandard without null checks.
    /// </summary>
    public class RoomPriceCodeSetVM : ViewModelBase.BaseViewModel, INotifyPropertyChanged
    {

        /// <summary>
        /// 编辑状态
        /// </summary>
        bool IsEdit;

        /// <summary>
        /// 作用域是否已从服务器加载
        /// </summary>
        bool _scopeLoaded;

        /// <summary>
        /// 价格码结束日期
        /// </summary>
        DateTime _dt;
        /// <summary>
        /// Set to today's date by LoadStandard each time it runs in new mode.
        /// </summary>
        public DateTime Dt
        {
            get { return _dt; }
            set { _dt = value; RaisePropertyChanged("Dt"); }
        }

        /// <summary>
        /// 选择的计费标准
        /// </summary>
        Selection _selectStandard;
        /// <summary>
        /// If the edit lookup in LoadStandard finds no standard matching Code.PriceStandard, null
        /// is stored here. The getter then supplies an empty Selection whose Code is null, which
        /// Validation rejects.
        /// </summary>
        public Selection SelectStandard
        {
            get { return _selectStandard ?? (_selectStandard = new Selection()); }
            set { _selectStandard = value; RaisePropertyChanged("SelectStandard"); }
        }


        /// <summary>
        /// 计费标准集合
        /// </summary>
        ObservableCollection<Selection> _standard;
        /// <summary>
        /// Cleared and refilled by LoadStandard on every run, from whichever standard table matches
        /// Code.CheckInWay.
        /// </summary>
        public ObservableCollection<Selection> Standard
        {
            get { return _standard ?? (_standard = new ObservableCollection<Selection>()); }
            set { _standard = value; RaisePropertyChanged("Standard"); }
        }

        /// <summary>
        /// 价格码
        /// </summary>
        THRoomPriceCode _code;
        /// <summary>
        /// In edit mode the constructor assigns the first server match. If the lookup finds
        /// nothing, null is stored and this getter replaces it with a blank record.
        /// </summary>
        public THRoomPriceCode Code
        {
            get { return _code ?? (_code = new THRoomPriceCode()); }
            set { _code = value; RaisePropertyChanged("Code"); }
        }


        /// <summary>
        /// 价格码作用域集合
        /// </summary>
        ObservableCollection<THRoomPriceScope> _scope;
        /// <summary>
        /// Holds rows of every scope type in one collection. TypeCode alone is the key used to skip
        /// duplicates and to find rows to remove, whatever their ScopeType.
        /// </summary>
        public ObservableCollection<THRoomPriceScope> Scope
        {
            get { return _scope ?? (_scope = new ObservableCollection<THRoomPriceScope>()); }
            set { _scope = value; RaisePropertyChanged("Scope"); }
        }

        /// <summary>
        /// 入住标准表集合
        /// </summary>
        ObservableCollection<THStandard> _standardList;
        public ObservableCollection<THStandard> StandardList
        {
            get { return _standardList ?? (_standardList = new ObservableCollection<THStandard>()); }
            set { _standardList = value; RaisePropertyChanged("StandardList"); }
        }


        /// <summary>
        /// 选择入住方式
        /// </summary>
        public DelegateCommand RadioCommand
        {
            get
            {
                // Each read builds a new command that can always execute. Executing it reloads the
                // standard choices for the current Code.CheckInWay.
                return new DelegateCommand(ExecSelectEventTarget, CanExecSelectEventTarget);
            }
        }

        private void ExecSelectEventTarget()
        {
            LoadStandard();
        }

        private bool CanExecSelectEventTarget()
        {
            return true;
        }

        /// <summary>
        /// 选择客户类型
        /// </summary>
        public DelegateCommand SelectMemberCommand
        {
            get
            {
                return new DelegateCommand(ExecSelectMember, CanExecSelectMember);
            }
        }

        private void ExecSelectMember()
        {
            // ShowDialog blocks until the picker closes, and rows are added only when it closes
            // with a true DialogResult.
            SelectMemberTypeView view = new SelectMemberTypeView(false,true);
            view.ShowDialog();
            if (view.DialogResult == true)
            {
                ObservableCollection<MemberTypeModel> models = view._VM.SelectedMemberTypeList;
                if (models.Count > 0)
                {
                    foreach (var item in models)
                    {
                        // Duplicates are checked by TypeCode across the whole Scope, not just
                        // member rows, so a type already present under any scope type is skipped.
                        // For example, picking codes A and B when Scope already holds A adds only
                        // B.
                        int count = Scope.Count(p => p.TypeCode == item.TypeCode);
                        if (count == 0)
                        {
                            // A picked type whose SystemDefault is "0" becomes a Guest row, and
                            // any other value makes a MemberType row. RoomPriceCode is copied from
                            // Code as it stands at this moment.
                            Scope.Add(new THRoomPriceScope
                            {
                                ScopeType = item.SystemDefault == "0" ? (short)(int)ScopeType.Guest : (short)(int)ScopeType.MemberType,
                                TypeCode = item.TypeCode,
                                Name = item.TypeName,
                                RoomPriceCode = Code.RoomPriceCode
                            });
                        }
                    }
                }
            }
            // 补写：视图按类型以 BindingConverter 取 Scope 的筛选副本，集合增删不会重算副本，故改动后通知 Scope 一次
            RaisePropertyChanged("Scope");
        }

        private bool CanExecSelectMember()
        {
            return true;
        }


        /// <summary>
        /// 选择单位类型
        /// </summary>
        public DelegateCommand SelectUnitCommand
        {
            get
            {
                return new DelegateCommand(ExecSelectUnit, CanExecSelectUnit);
            }
        }

        /// <summary>
        /// Follows the same flow as member selection, but every picked item becomes a UnitType row.
        /// </summary>
        private void ExecSelectUnit()
        {
            SelectUnitTypeView view = new SelectUnitTypeView();
            view.ShowDialog();
            if (view.DialogResult == true)
            {
                ObservableCollection<YUSubjectionClassify> models = view._VM.SelectedMemberTypeList;
                if (models.Count > 0)
                {
                    foreach (var item in models)
                    {
                        int count = Scope.Count(p => p.TypeCode == item.TypeCode);
                        if (count == 0)
                        {
                            Scope.Add(new THRoomPriceScope
                            {
                                ScopeType = (short)(int)ScopeType.UnitType,
                                TypeCode = item.TypeCode,
                                Name = item.TypeName ,
                                RoomPriceCode = Code.RoomPriceCode
                            });
                        }
                    }
                }
            }
            // 补写：视图按类型以 BindingConverter 取 Scope 的筛选副本，集合增删不会重算副本，故改动后通知 Scope 一次
            RaisePropertyChanged("Scope");
        }

        private bool CanExecSelectUnit()
        {
            return true;
        }


        /// <summary>
        /// 选择媒体类型
        /// </summary>
        public DelegateCommand SelectMediCommand
        {
            get
            {
                return new DelegateCommand(ExecSelectMedi, CanExecSelectMedi);
            }
        }

        /// <summary>
        /// Follows the same flow again, but media items are read through their Code and Name fields
        /// and become MediType rows.
        /// </summary>
        private void ExecSelectMedi()
        {
            SelectMediTypeView view = new SelectMediTypeView();
            view.ShowDialog();
            if (view.DialogResult == true)
            {
                ObservableCollection<TUUnitMediType> models = view._VM.SelectedMemberTypeList;
                if (models.Count > 0)
                {
                    foreach (var item in models)
                    {
                        int count = Scope.Count(p => p.TypeCode == item.Code);
                        if (count == 0)
                        {
                            Scope.Add(new THRoomPriceScope
                            {
                                ScopeType = (short)(int)ScopeType.MediType,
                                TypeCode = item.Code,
                                Name = item.Name,
                                RoomPriceCode = Code.RoomPriceCode
                            });
                        }
                    }
                }
            }
            // 补写：视图按类型以 BindingConverter 取 Scope 的筛选副本，集合增删不会重算副本，故改动后通知 Scope 一次
            RaisePropertyChanged("Scope");
        }

        private bool CanExecSelectMedi()
        {
            return true;
        }


        /// <summary>
        /// 移除
        /// </summary>
        public DelegateCommand<object> RemoveCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecRemove, CanExecRemove);
            }
        }

        private void ExecRemove(object obj)
        {
            // The command parameter is turned into a string and compared with TypeCode. Only the
            // first matching row is removed, and when no row matches, Scope is left unchanged.
            string typeCode = obj.ToString();
            THRoomPriceScope remove = Scope.FirstOrDefault(x => x.TypeCode == typeCode);
            Scope.Remove(remove);
            // 补写：视图按类型以 BindingConverter 取 Scope 的筛选副本，集合增删不会重算副本，故改动后通知 Scope 一次
            RaisePropertyChanged("Scope");
        }

        private bool CanExecRemove(object obj)
        {
            return true;
        }

        /// <summary>
        /// Rebuilds the billing-standard choices for the current Code.CheckInWay, then either
        /// restores the saved selection and scope (edit) or applies new-code defaults (new). When
        /// the chosen source returns no standards, a message is shown and the method returns early,
        /// so the selection and scope steps are skipped for that run.
        /// </summary>
        private void LoadStandard()
        {
            // Cleared first so that switching stay type never mixes standards from two tables.
            Standard.Clear();
            if (Code.CheckInWay == (short)CheckInWay.CheckInWholeDay)
            {
                // Whole-day standards are filtered to those not disabled, and the hour-room query
                // below is filtered the same way. The special-room query passes no filter.
                var totalRoom = ServiceConnect.HotelConnect.SearchHStandard(new THStandard { IsDisable = (short)IsDisable.No });
                if (totalRoom.Count == 0)
                {
                    // Messages are raised through the application dispatcher so they run on the UI
                    // thread, whichever thread calls this method.
                    Application.Current.Dispatcher.Invoke(
                    new Action(
                    delegate
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "未设置全天房入住标准，请先设置全天房入住标准" });
                    }));
                    return;
                }
                foreach (var item in totalRoom)
                {
                    var model = new Selection();
                    model.Code = item.StandardCode;
                    model.Name = item.StandardName;
                    Standard.Add(model);
                }
            }
            else if (Code.CheckInWay == (short)CheckInWay.CheckInHourRoom)
            {
                var hourtotalRoom = ServiceConnect.RoomConnect.SearchRHourRoom(new TRHourRoom { IsDisable = (short)IsDisable.No });
                if (hourtotalRoom.Count == 0)
                {
                    Application.Current.Dispatcher.Invoke(
                    new Action(
                    delegate
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "未设置钟点房入住标准，请先设置终点房入住标准" });
                    }));
                    return;
                }
                foreach (var item in hourtotalRoom)
                {
                    var model = new Selection();
                    model.Code = item.ZCode;
                    model.Name = item.ZName;
                    Standard.Add(model);
                }
            }
            else if (Code.CheckInWay == (short)CheckInWay.CheckInSpecialRoom)
            {
                var specialRoom = ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom { });
                if (specialRoom.Count == 0)
                {
                    Application.Current.Dispatcher.Invoke(
                    new Action(
                    delegate
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "未设置特殊房入住标准，请先设置特殊房入住标准" });
                    }));
                    return;
                }
                foreach (var item in specialRoom)
                {
                    var model = new Selection();
                    model.Code = item.PlanCode;
                    model.Name = item.Planname;
                    Standard.Add(model);
                }
            }
            if (IsEdit)
            {
                // Matches the saved PriceStandard against the freshly loaded choices. It finds
                // nothing when the saved code is not among them, for example after switching to a
                // different stay type.
                SelectStandard = Standard.FirstOrDefault(p => p.Code == Code.PriceStandard);

                // The flag is set even when the query returns no rows, so no later run queries
                // again. If an earlier run returned before this point because no standards
                // existed, the flag is still false and the next run performs the query.
                var scope = _scopeLoaded ? null : ServiceConnect.HotelConnect.SearchTHRoomPriceScope(new THRoomPriceScope { RoomPriceCode = Code.RoomPriceCode });
                _scopeLoaded = true;
                if (scope != null && scope.Count > 0)
                {
                    // The three lookup lists are fetched only to turn each saved TypeCode into a
                    // display name. The media list is limited to Type "MEDI".
                    var memberTypes = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType());
                    var unitTypes = ServiceConnect.UserConnect.SearchYUSubjectionClassifyList(new YUSubjectionClassify(), false);
                    var mediTypes = ServiceConnect.UserConnect.SearchUUnitMediType(new TUUnitMediType { Type = "MEDI" });
                    // Scope is rebuilt from the server only when the server returns at least one
                    // row. This runs only the first time LoadStandard runs while editing, so
                    // switching the stay type keeps any unsaved scope additions or removals.
                    Scope.Clear();
                    foreach (var item in scope)
                    {
                        string name = null;
                        if (item.ScopeType != null)
                        {
                            switch (item.ScopeType)
                            {
                                case (short)(int)ScopeType.MemberType:
                                    // If a saved scope refers to a member type, unit type or
                                    // media type that no longer exists in the lookup lists, the
                                    // name stays null and the row is still loaded.
                                    name = memberTypes.Where(p => p.TypeCode == item.TypeCode).Select(p => p.TypeName).FirstOrDefault();
                                    break;
                                case (short)(int)ScopeType.UnitType:
                                    name = unitTypes.Where(p => p.TypeCode == item.TypeCode).Select(p => p.TypeName).FirstOrDefault();
                                    break;
                                case (short)(int)ScopeType.MediType:
                                    name = mediTypes.Where(p => p.Code == item.TypeCode).Select(p => p.Name).FirstOrDefault();
                                    break;
                                default:
                                    break;
                            }
                        }
                        // Rows are rebuilt as new objects stamped with the current RoomPriceCode.
                        // Guest rows get a fixed display name instead of a looked-up one.
                        Scope.Add(new THRoomPriceScope
                        {
                            RoomPriceCode = Code.RoomPriceCode,
                            ScopeType = item.ScopeType,
                            TypeCode = item.TypeCode,
                            Name = item.ScopeType == (short)ScopeType.Guest ? "散客" : name
                        });
                    }
                    RaisePropertyChanged("Scope");
                }
            }
            else
            {
                // New mode picks the first standard and sets the valid-from date and Dt to today.
                // Because this runs on every reload, switching stay type also resets the selection
                // and both dates.
                SelectStandard = Standard[0];
                Code.ValidTimeStart = DateTime.Now.Date;
                Dt = DateTime.Now.Date;
            }
        }

        public void init() {
            // Public so callers can trigger a reload; it does nothing beyond calling LoadStandard.
            LoadStandard();
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="isEdit">是否是编辑状态</param>
        /// <param name="code">价格码</param>
        public RoomPriceCodeSetVM(bool isEdit, string code)
        {
            this.IsEdit = isEdit;
            //新增则默认入住方式为整天房，是否启用为 1=启用
            if (!isEdit)
            {
                Code.CheckInWay = (short)CheckInWay.CheckInWholeDay;
                Code.IsOpen = (short)IsEnable.Yes;
            }
            else // 编辑则加载价格码信息
            {
                // Looks up the record by RoomPriceCode and keeps only the first match.
                Code = ServiceConnect.HotelConnect.SearchTHRoomPriceCode(new THRoomPriceCode { RoomPriceCode = code }).FirstOrDefault();
            }

            // Must run after Code is settled, because LoadStandard reads CheckInWay, PriceStandard
            // and RoomPriceCode from it.
            init();
            
        }

        /// <summary>
        /// 保存
        /// </summary>
        public bool Save()
        {
            // Returns true only when validation passes and the service reports success. A failed
            // validation has already shown its own message, so nothing more is shown here.
            if (Validation())
            {
                // The chosen standard is written into the record only here, just before sending,
                // so changes to SelectStandard reach Code only at save time.
                Code.PriceStandard = SelectStandard.Code;
                // Scope is sent as a list snapshot along with the edit flag, which tells the
                // service whether to insert or update.
                if (ServiceConnect.HotelConnect.SaveRoomPriceCode(IsEdit, Code, Scope.ToList()))
                {
                    Application.Current.Dispatcher.Invoke(
                    new Action(
                    delegate
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存成功" });
                    }));
                    return true;
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(
                    new Action(
                    delegate
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存失败" });
                    }));
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 验证是否可以保存
        /// </summary>
        /// <returns></returns>
        private bool Validation()
        {
            // Checks run in order and stop at the first failure, which shows one message and
            // returns false. The server-side uniqueness queries come last, so they run only when
            // the local fields are filled.
            if (string.IsNullOrEmpty(Code.PriceCode))
            {
                Application.Current.Dispatcher.Invoke(
                   new Action(
                   delegate
                   {
                       CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "价格编码不能为空" });
                   }));
                return false;
            }
            if (!Code.ValidTimeStart.HasValue)
            {
                Application.Current.Dispatcher.Invoke(
                  new Action(
                  delegate
                  {
                      CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选择价格码开始时间" });
                  }));
                return false;
            }
            if (string.IsNullOrEmpty(Code.PriceName))
            {
                Application.Current.Dispatcher.Invoke(
                 new Action(
                 delegate
                 {
                     CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "价格名称不能为空" });
                 }));
                return false;
            }
            if (!Code.CheckInWay.HasValue)
            {
                Application.Current.Dispatcher.Invoke(
                 new Action(
                 delegate
                 {
                     CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选择入住方式" });
                 }));
                return false;
            }
            // Catches both a standard that was never chosen and the empty Selection the
            // SelectStandard getter supplies after a null assignment.
            if(SelectStandard.Code == null)
            {
                Application.Current.Dispatcher.Invoke(
                new Action(
                delegate
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选择计费标准" });
                }));
                return false;
            }
            if (!Code.ValidTimeStart.HasValue)
            {
                Application.Current.Dispatcher.Invoke(
                new Action(
                delegate
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请设置价格码的有效开始时间" });
                }));
                return false;
            }
            // Uniqueness is checked on the server by PriceCode and then by PriceName. A match
            // counts as a conflict only when its Id differs from Code.Id, so an edited code does
            // not clash with its own saved row. Only the first match returned is compared.
            var code = ServiceConnect.HotelConnect.SearchTHRoomPriceCode(new THRoomPriceCode { PriceCode = Code.PriceCode }).FirstOrDefault();
            if(code != null && code.Id != Code.Id)
            {
                Application.Current.Dispatcher.Invoke(
                new Action(
                delegate
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "系统已存在价格编码相同的价格码" });
                }));
                return false;
            }
            var code2 = ServiceConnect.HotelConnect.SearchTHRoomPriceCode(new THRoomPriceCode { PriceName = Code.PriceName }).FirstOrDefault();
            if (code2 != null && code2.Id != Code.Id)
            {
                Application.Current.Dispatcher.Invoke(
                new Action(
                delegate
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "系统已存在价格名称相同的价格码" });
                }));
                return false;
            }
            return true;
        }

        public void Update()
        {

        }
    }
}

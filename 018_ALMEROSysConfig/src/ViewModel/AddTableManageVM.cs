/*
 * Backs the dialog that adds or edits one table. The constructor loads the user's open business
 * units and the table areas, then picks the current selections one way for adding and another for
 * editing. Save and Edit each run DataValidation first. They then build a new TableModel from
 * TableModel, SelectYDTableAreaSvcModel and SelectBusinessSiteInfo, send it to SysConnect, and
 * turn the returned result code into a warning, success or error notification.
 * SelectBusinessByTableCode reloads the area list for a given business unit. Service exceptions
 * are rethrown to the caller.
 */
using System;
using System.Linq;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Controls.NotificationShowMessage;
using System.Collections.ObjectModel;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.User;

namespace ALMERO.SysConfig.ViewModel
{
    public class AddTableManageVM : BaseViewModel
    {
        /// <summary>
        /// Holds the table being added or edited; in edit mode the constructor replaces it with the
        /// record read back from the service.
        /// </summary>
        private TableModel _YDTableSvcModel;

        public TableModel TableModel
        {
            // The getter never returns null: on first read it creates an empty TableModel, so
            // bindings and DataValidation can read its fields without a null test.
            get { return _YDTableSvcModel ?? (_YDTableSvcModel = new TableModel()); }
            set
            {
                _YDTableSvcModel = value;
                base.RaisePropertyChanged("TableModel");
            }
        }

        private ObservableCollection<TableAreaModel> _YDTableAreaSvcModelList;

        /// <summary>
        /// Candidate areas for the area picker. The constructor first fills it with every undeleted
        /// area of the hotel, then usually narrows it to the selected business unit's site.
        /// </summary>
        public ObservableCollection<TableAreaModel> YDTableAreaSvcModelList
        {
            get
            {
                if (_YDTableAreaSvcModelList == null)
                {
                    _YDTableAreaSvcModelList = new ObservableCollection<TableAreaModel>();
                }
                return _YDTableAreaSvcModelList;
            }
            set
            {
                _YDTableAreaSvcModelList = value;
                base.RaisePropertyChanged("YDTableAreaSvcModelList");
            }
        }

        private TableAreaModel _SelectYDTableAreaSvcModel;

        public TableAreaModel SelectYDTableAreaSvcModel
        {
            // A null assignment, for example when no area matches in the constructor, is hidden by
            // this getter, which then hands out a fresh empty TableAreaModel.
            get { return _SelectYDTableAreaSvcModel ?? (_SelectYDTableAreaSvcModel = new TableAreaModel()); }
            set
            {
                _SelectYDTableAreaSvcModel = value;
                base.RaisePropertyChanged("SelectYDTableAreaSvcModel");
            }
        }

        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;

        /// <summary>
        /// Business units offered for selection. The list stays empty when the service returns none
        /// or, in edit mode, when the table's site is not among them.
        /// </summary>
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                base.RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        private YUSubjectionBusiness _selectBusinessSiteInfo;
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            // Like the area selection, this getter gives back a new empty YUSubjectionBusiness
            // when nothing is set. The constructor's area query then uses that object's SiteCode.
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                base.RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        private bool _isCanModifyBusiness;
        /// <summary>
        /// True only when adding: the constructor sets it to the negation of isEdit.
        /// </summary>
        public bool IsCanModifyBusiness
        {
            get { return _isCanModifyBusiness; }
            set
            {
                _isCanModifyBusiness = value;
                base.RaisePropertyChanged("IsCanModifyBusiness");
            }
        }

        public AddTableManageVM(TableModel tableSvcModel, bool isEdit, TableAreaModel tableArea)
        {
            try
            {
                // Editing locks the business unit. The query that follows fetches the current
                // user's open units of the YD type in this hotel, and both branches below draw on
                // its result.
                IsCanModifyBusiness = !isEdit;
                //业态查询信息
                var businessType = UserConnect.SearchYUSubjectionBusinessForList(
                    new YUSubjectionBusiness
                    {
                        BusinessCode = User.GetUser().UserId,
                        BusinessType = (short)EnumBusinessType.YD,
                        HotelCode = User.GetUser().HotelCode,
                        State = (int)EnumUMState.Open
                    });

                // This hotel-wide list is only a starting point. Both branches replace it with the
                // areas of one site, except in edit mode when no business unit came back; there it
                // stays as loaded here.
                YDTableAreaSvcModelList = SysConnect.SearchTableAreaForList(new TableAreaModel() { IsDelete = 0, HotelCode = User.GetUser().HotelCode });
                if (isEdit)
                {
                    // Edit mode rereads the table by Id and hotel, so the business match and Edit
                    // work on the stored SiteCode, TableCode and TableState.
                    TableModel = SysConnect.SearchTable(new TableModel() { Id = tableSvcModel.Id, HotelCode = User.GetUser().HotelCode });

                    if (businessType.Any())
                    {
                        //过滤业态
                        var item = businessType.Where(x=>x.SiteCode == TableModel.SiteCode).FirstOrDefault();

                        // Only a match on the stored SiteCode fills the picker. Otherwise
                        // BusinessSiteInfoList stays empty and the area query below runs with the
                        // SiteCode of the getter's fresh placeholder object.
                        if (item != null)
                        {
                            BusinessSiteInfoList = businessType;
                            SelectBusinessSiteInfo = item;
                        }
                        //过滤后桌台区域列表
                       ObservableCollection<TableAreaModel> _YDAreaTableList = new ObservableCollection<TableAreaModel>();
                       // Unlike the hotel-wide query, this one filters on the selected unit's
                       // SiteCode only. Its rows are copied into a new collection that replaces
                       // the list through the setter.
                       var areaTableList = SysConnect.SearchTableAreaForList(new TableAreaModel() { IsDelete = 0, SiteCode = SelectBusinessSiteInfo.SiteCode  }).ToList();
                        areaTableList.ForEach(x => _YDAreaTableList.Add(x));
                        YDTableAreaSvcModelList = _YDAreaTableList;
                        if (YDTableAreaSvcModelList.Any())
                        {
                            // The area is matched on the TableAreaCode of the object passed in,
                            // not of the reloaded one. With no match the selection becomes null
                            // and the getter falls back to an empty area, which DataValidation
                            // rejects if its AreaCode is null.
                            SelectYDTableAreaSvcModel = YDTableAreaSvcModelList.Where(x => x.AreaCode == tableSvcModel.TableAreaCode).FirstOrDefault();
                        }
                    }
                    
                }
                else
                {
                    // In add mode with no business unit returned, the picker stays empty and
                    // SelectBusinessSiteInfo yields its empty placeholder for the area query
                    // below.
                    if (businessType.Any())
                    {
                        BusinessSiteInfoList = businessType;
                        // Falls back to the first business unit when the current site is not
                        // among the open ones.
                        SelectBusinessSiteInfo = businessType.Where(x => x.SiteCode == User.GetSiteCode().SiteCode).FirstOrDefault() ?? businessType.First();
                    }

                    //过滤后桌台区域列表
                    ObservableCollection<TableAreaModel> _YDAreaTableList = new ObservableCollection<TableAreaModel>();
                    // The same site-filtered reload as in edit mode, but a new table defaults to
                    // the first area of that site.
                    var areaTableList = SysConnect.SearchTableAreaForList(new TableAreaModel() { IsDelete = 0, SiteCode = SelectBusinessSiteInfo.SiteCode }).ToList();
                    areaTableList.ForEach(x => _YDAreaTableList.Add(x));
                    YDTableAreaSvcModelList = _YDAreaTableList;
                    if (YDTableAreaSvcModelList.Any())
                    {
                        SelectYDTableAreaSvcModel = YDTableAreaSvcModelList.First();
                    }
                }
            }
            catch (Exception)
            {

                // A bare throw rethrows the exception unchanged with its stack trace, so the
                // caller sees service failures.
                throw;
            }
            
        }

        /// <summary>
        /// 更具当前业态获取区域信息
        /// </summary>
        /// <param name="business"></param>
        public void SelectBusinessByTableCode(YUSubjectionBusiness business)
        {
            // Filters by site and IsDelete 0 only, without the hotel; the first area returned
            // becomes the default selection.
            try
            {
              YDTableAreaSvcModelList = SysConnect.SearchTableAreaForList(new TableAreaModel() { IsDelete = 0, SiteCode = business.SiteCode });
                // On an empty list the selection is cleared, so validation asks for an area.
                if (YDTableAreaSvcModelList.Any())
                {
                    SelectYDTableAreaSvcModel = YDTableAreaSvcModelList.FirstOrDefault();
                }
                else
                {
                    SelectYDTableAreaSvcModel = null;
                }
            }
            catch (Exception)
            {


                throw;
            }
        }

        /// <summary>
        /// Returns true only when the service answers exactly Constants.SUCCESS. A validation
        /// failure, a code ending in ERROR2 and any other code each show a notification and return
        /// false.
        /// </summary>
        public bool Save()
        {
            try
            {
                if (!DataValidation())
                {
                    return false;
                }

                var resultCode = "";


                // TableNumber is trimmed without a null test because DataValidation has already
                // rejected a null or blank number. Area and site come from the current selections;
                // hotel and creator come from the logged-in user.
                resultCode = SysConnect.AddTable(new TableModel()
                {
                    TableName = TableModel.TableName == null ? null : TableModel.TableName.Trim(),
                    TableAreaCode = SelectYDTableAreaSvcModel.AreaCode,
                    TableNumber = TableModel.TableNumber.Trim(),
                    PeopleNum = TableModel.PeopleNum,
                    Remark = TableModel.Remark,
                    HotelCode = User.GetUser().HotelCode,
                    SiteCode = SelectBusinessSiteInfo.SiteCode,
                    Creater = User.GetUser().UserId
                });

                // The suffix test runs before the equality test, so a code ending in ERROR2 is
                // shown as a warning rather than as an error.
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


        /// <summary>
        /// Checks run in a fixed order (table number, area, seat count, business unit) and stop at
        /// the first failure, so the user sees one warning at a time.
        /// </summary>
        private bool DataValidation()
        {
            if (string.IsNullOrWhiteSpace(TableModel.TableNumber))
            {
                NotificationShow.ShowWarningBox("请输入正确的桌台编号！");
                return false;
            }
            // SelectYDTableAreaSvcModel itself cannot be null here because its getter creates an
            // empty area, so only AreaCode is tested.
            if (SelectYDTableAreaSvcModel.AreaCode == null)
            {
                NotificationShow.ShowWarningBox("请选择区域！");
                return false;
            }
            // For a nullable seat count, an unset value turns into an empty string and is
            // rejected, while 0 turns into "0" and passes.
            if (string.IsNullOrWhiteSpace(TableModel.PeopleNum.ToString()))
            {
                NotificationShow.ShowWarningBox("请输入座位数！");
                return false;
            }
            if (SelectBusinessSiteInfo == null
                || SelectBusinessSiteInfo.SiteCode == null)
            {
                NotificationShow.ShowWarningBox("请选择所属业态！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the same validation and result handling as Save, plus one guard: a table whose
        /// TableCode is held by an order that is unpaid and not discarded cannot be edited.
        /// </summary>
        public bool Edit()
        {
            try
            {
                if (!DataValidation())
                {
                    return false;
                }

                var resultCode = "";
                //修改验证桌台信息
                if (SysConnect.SelectBaseOrder(new YUOrder()
                {
                    TableCode = TableModel.TableCode,
                    CheckoutState = (short)EnumCheckoutState.UnPay,
                    DiscardFlag = (short)EnumDiscardFlag.Normal
                }).ToList().Any())
                {
                    NotificationShow.ShowWarningBox("该桌台已被开台订单占用,不允许修改");
                    return false;
                }

                // Unlike Save, the record is addressed by Id, keeps the stored TableState, and
                // records the current user as Modifier instead of Creater.
                resultCode = SysConnect.EditTable(new TableModel()
                {
                    Id = TableModel.Id,
                    TableName = TableModel.TableName == null ? null : TableModel.TableName.Trim(),
                    TableAreaCode = SelectYDTableAreaSvcModel.AreaCode,
                    TableNumber = TableModel.TableNumber.Trim(),
                    PeopleNum = TableModel.PeopleNum,
                    Remark = TableModel.Remark,
                    TableState = TableModel.TableState,
                    HotelCode = User.GetUser().HotelCode,
                    SiteCode = SelectBusinessSiteInfo.SiteCode,
                    Modifier = User.GetUser().UserId
                });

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

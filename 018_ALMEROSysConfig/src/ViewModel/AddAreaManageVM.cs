/*
 * Backs the add/edit dialog for a dining area. The constructor loads the outlets linked to the
 * logged-in user, picks one, and loads that outlet's open surcharges with a "请选择" placeholder at
 * the top. The view binds to the properties below. SelectBusinessByTableCode reloads the
 * surcharges when another outlet is chosen. Save and Edit check the outlet and name, then send the
 * area to the service and return either a validation message or the service's reply. In edit mode
 * the area is re-read by Id, and the outlet is locked once the area holds tables.
 */
using ALMERO.Common;
using ALMERO.Services;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using MELREVIO.Shared.BaseModel;
using System.Linq;
using ALMERO.SysConfig.ChildWindow;
using System;
using MELREVIO.Controls.NotificationShowMessage;
using System.Collections.ObjectModel;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 增加包厢管理ViewModel(添加、编辑功能)
    /// </summary>
    public class AddAreaManageVM : BaseViewModel
    {
        #region 构造函数
        /// <summary>
        /// tableAreaSvcModel supplies the Id, SiteCode, SurchargeCode and AreaCode used for the
        /// edit-mode lookups. isEdit chooses between loading that area and preparing a blank one.
        /// Service exceptions are rethrown unchanged.
        /// </summary>
        public AddAreaManageVM(TableAreaModel tableAreaSvcModel, bool isEdit)
        {
            try
            {
                // Outlet changes are allowed by default; only the edit branch can clear this flag
                // below.
                IsCanModifyBusiness = true;
                // Queries outlets of business type 1 and state 1 that are linked to the logged-in
                // user in the user's hotel.
                var businessList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
                {
                    BusinessType = 1,
                    BusinessCode = User.GetUser().UserId,
                    HotelCode = User.GetUser().HotelCode,
                    State = 1
                });
                if (isEdit)
                {
                    // The bound model is replaced by a fresh copy read by Id, but the lookups
                    // below still use the fields of the model that was passed in.
                    TableAreaModel = ServiceConnect.SysConnect.SearchTableArea(new TableAreaModel { Id = tableAreaSvcModel.Id });
                    if (businessList.Any())
                    {
                        var selectBusiness = businessList.Where(x => x.SiteCode == tableAreaSvcModel.SiteCode).FirstOrDefault();
                        // If the area's outlet is not in the user's list, both the outlet list and
                        // the surcharge list stay empty. SelectBusinessSiteInfo then falls back to
                        // an empty object.
                        if (selectBusiness != null)
                        {
                            BusinessSiteInfoList = businessList;
                            SelectBusinessSiteInfo = selectBusiness;
                            SurchargeModelList = ServiceConnect.SysConnect.SearchSurchargeForList(new SurchargeModel { SiteCode = SelectBusinessSiteInfo.SiteCode, IsDelete = 0, IsOpen = 1 });
                            // The placeholder has a null code and sits at index 0, so a
                            // FirstOrDefault pick selects it, which means no surcharge.
                            SurchargeModelList.Insert(0, new SurchargeModel { SurchargeName = "请选择", SurchargeCode = null });
                            if (SurchargeModelList.Any())
                            {
                                if (string.IsNullOrWhiteSpace(tableAreaSvcModel.SurchargeCode))
                                {
                                    SurchargeModelItem = SurchargeModelList.FirstOrDefault();
                                }
                                else
                                {
                                    // When the stored code is not among the open surcharges,
                                    // FirstOrDefault leaves the selection null.
                                    SurchargeModelItem = SurchargeModelList.Where(x => x.SurchargeCode == tableAreaSvcModel.SurchargeCode).FirstOrDefault();
                                }
                            }
                        }
                    }
                    // Looks up tables filed under this area's code; finding at least one sets
                    // IsCanModifyBusiness to false.
                    var list = ServiceConnect.SysConnect.SearchTableForList(new TableModel { TableAreaCode = tableAreaSvcModel.AreaCode });
                    if (list.Count > 0)
                    {
                        IsCanModifyBusiness = false;
                    }
                }
                else
                {
                    // With no outlets returned, the lists stay empty and nothing is selected.
                    if (businessList.Any())
                    {
                        BusinessSiteInfoList = businessList;
                        // Falls back to the first outlet when the user's current outlet is not in the returned list.
                        SelectBusinessSiteInfo = businessList.Where(x => x.SiteCode == User.GetSiteCode().SiteCode).FirstOrDefault() ?? businessList.First();
                        SurchargeModelList = ServiceConnect.SysConnect.SearchSurchargeForList(new SurchargeModel { SiteCode = SelectBusinessSiteInfo.SiteCode, IsDelete = 0, IsOpen = 1 });
                        SurchargeModelList.Insert(0, new SurchargeModel { SurchargeName = "请选择", SurchargeCode = null });
                        if (SurchargeModelList.Any())
                        {
                            // A new area starts on the placeholder, meaning no surcharge.
                            SurchargeModelItem = SurchargeModelList.FirstOrDefault();
                        }
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region 改变业态事件
        /// <summary>
        /// Called with the newly chosen outlet. It reloads that outlet's open, undeleted
        /// surcharges, puts the placeholder back at the top and selects it, which discards any
        /// earlier surcharge choice. SelectBusinessSiteInfo itself is not changed here.
        /// </summary>
        public void SelectBusinessByTableCode(YUSubjectionBusiness business)
        {
            try
            {
                SurchargeModelList = ServiceConnect.SysConnect.SearchSurchargeForList(new SurchargeModel { SiteCode = business.SiteCode, IsDelete = 0, IsOpen = 1 });
                SurchargeModelList.Insert(0, new SurchargeModel { SurchargeName = "请选择", SurchargeCode = null });
                if (SurchargeModelList.Any())
                {
                    SurchargeModelItem = SurchargeModelList.FirstOrDefault();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region 新增区域

        /// <summary>
        /// Returns a validation message without calling the service when the outlet code or the
        /// name is missing; otherwise returns what AddTableArea returns. Each call draws a new area
        /// code from the "DQY" serial and trims the name. The hotel and creator come from the
        /// logged-in user.
        /// </summary>
        public string Save()
        {

            try
            {
                // The getter never returns null, so with nothing selected this reads the SiteCode
                // of an empty object instead of throwing.
                if (SelectBusinessSiteInfo.SiteCode == null)
                {
                    return "所属业态不能为空！";
                }
                if (string.IsNullOrWhiteSpace(TableAreaModel.AreaName))
                {
                    return "区域名称不能为空！";
                }
                return ServiceConnect.SysConnect.AddTableArea(new TableAreaModel
                {
                    AreaName = TableAreaModel.AreaName.Trim(),
                    AreaCode = ServiceConnect.SysConnect.GetSerialCode("DQY"),
                    SerialNo = TableAreaModel.SerialNo,
                    SurchargeCode = SurchargeModelItem == null ? "" : SurchargeModelItem.SurchargeCode,
                    SiteCode = SelectBusinessSiteInfo.SiteCode,
                    Remark = TableAreaModel.Remark,
                    HotelCode = User.GetUser().HotelCode,
                    Creater = User.GetUser().UserId
                });

            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 编辑区域
        /// <summary>
        /// Runs the same checks as Save. It sends the existing Id and a modifier instead of a new
        /// area code and a creator, and it sends no area code.
        /// </summary>
        public string Edit()
        {
            try
            {
                if (SelectBusinessSiteInfo.SiteCode == null)
                {
                    return "所属业态不能为空！";
                }
                if (string.IsNullOrWhiteSpace(TableAreaModel.AreaName))
                {
                    return "区域名称不能为空！";
                }
                return ServiceConnect.SysConnect.EditTableArea(new TableAreaModel
                {
                    Id = TableAreaModel.Id,
                    AreaName = TableAreaModel.AreaName.Trim(),
                    SerialNo = TableAreaModel.SerialNo,
                    SurchargeCode = SurchargeModelItem == null || SurchargeModelItem.SurchargeCode == null ? "" : SurchargeModelItem.SurchargeCode,
                    Remark = TableAreaModel.Remark,
                    SiteCode = SelectBusinessSiteInfo.SiteCode,
                    HotelCode = User.GetUser().HotelCode,
                    Modifier = User.GetUser().UserId
                });

            }
            catch (Exception)
            {
                throw;
            }

        }
        #endregion
        #region 校验
        /// <summary>
        /// Shows a warning and returns false when the selected outlet has no SiteCode.
        /// </summary>
        private bool CheckData()
        {
            if (SelectBusinessSiteInfo.SiteCode == null)
            {
                NotificationShow.ShowWarningBox("所属业态不能为空！");
                return false;
            }
            return true;
        }
        #endregion
        #region 属性定义
        private TableAreaModel _YDTableAreaSvcModel;
        /// <summary>
        /// 营业区域实体
        /// </summary>
        public TableAreaModel TableAreaModel
        {
            get
            {
                // Creates an empty model on first read, so bindings and the name checks in Save
                // and Edit never see null.
                return _YDTableAreaSvcModel = _YDTableAreaSvcModel ?? new TableAreaModel();
            }
            set
            {
                _YDTableAreaSvcModel = value;
                RaisePropertyChanged("TableAreaModel");
            }
        }

        private ObservableCollection<SurchargeModel> _surchargeModelList;
        /// <summary>
        /// 包厢费列表
        /// </summary>
        public ObservableCollection<SurchargeModel> SurchargeModelList
        {
            get
            {
                if (_surchargeModelList == null)
                {
                    _surchargeModelList = new ObservableCollection<SurchargeModel>();
                }
                return _surchargeModelList;
            }
            set
            {
                _surchargeModelList = value;
                RaisePropertyChanged("SurchargeModelList");
            }
        }
        private SurchargeModel _surchargeModelItem;
        /// <summary>
        /// 包厢费对象
        /// </summary>
        public SurchargeModel SurchargeModelItem
        {
            get { return _surchargeModelItem; }
            set
            {
                _surchargeModelItem = value;
                RaisePropertyChanged("SurchargeModelItem");
            }
        }

        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        /// <summary>
        /// 业态、地点
        /// </summary>
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }
        private YUSubjectionBusiness _selectBusinessSiteInfo;
        /// <summary>
        /// 选中业态、地点
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            // Setting null is allowed, because the next read stores and returns a new empty
            // object; for that reason, checks test SiteCode rather than the object itself.
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        /// <summary>
        /// The constructor sets this to true, and it becomes false only when the edited area
        /// already has tables.
        /// </summary>
        private bool _isCanModifyBusiness;
        /// <summary>
        /// 业态是否禁用
        /// </summary>
        public bool IsCanModifyBusiness
        {
            get { return _isCanModifyBusiness; }
            set
            {
                _isCanModifyBusiness = value;
                RaisePropertyChanged("IsCanModifyBusiness");
            }
        }

        #endregion
    }
}

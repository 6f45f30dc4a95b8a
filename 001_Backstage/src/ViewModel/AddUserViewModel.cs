/*
 * Backs a form that adds or edits one user, loading the user's department, job title, sex, pricing
 * options and role grants into bindable properties and writing them back. The constructor fills
 * the department, job title and role lists from the warehouse service and preselects the entries
 * that match the given HUser. Save validates the form and creates a department or job title that
 * has no stored record yet, so each has a code. It then sends a THUser built from HUser and the
 * form fields, and only after that stores or removes each role grant. Every outcome is shown
 * through CustomShowMessage except the two failed department and job title saves, and
 * HUser.IsSuccess records the result for the caller.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Model;
using Common;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;

namespace Backstage.ViewModel
{
    /// <summary>
    /// Holds the form state, where a department or job title may be picked from a list or typed by
    /// hand; Save reconciles the picked and typed values into stored codes.
    /// </summary>
    public class AddUserViewModel : BaseViewModel
    {
        private string _errorTip;
        private bool _isEdit;
        private HUser _hUser;
        private ObservableCollection<HRole> _roleList;
        private bool _isSex;
        private bool _isSexGrid;
        private ObservableCollection<THEmpl> _emplList;
        private THEmpl _selectEmpl;
        private string _manualEmpl;
        private ObservableCollection<HDepts> _deptList;
        private HDepts _selectDepts;
        private string _manualDept;
        private bool _isSalesman;
        private bool _AllowManualPrice;
        private float? _DiscountLowerLimit;
        private Visibility _LinkTipsVisibility = Visibility.Collapsed;

        public AddUserViewModel(HUser hUser)
        {
            // The setter stores the given object itself, so the IsSuccess writes in Save land on
            // the caller's HUser; a null argument makes the getter create an empty HUser instead.
            HUser = hUser;
            // The link tip is shown only when IsLink is 1; any other value collapses it.
            LinkTipsVisibility = (HUser.IsLink == 1) ? Visibility.Visible : Visibility.Collapsed;
            // IsEdit is true when the passed user has a null or empty UserId.
            IsEdit = String.IsNullOrEmpty(HUser.UserId);

            // Departments are filtered by IsGroupDept equal to the user's IsLink, the same value
            // Save sets before looking a department up by name.
            var hDept = new THDept { IsGroupDept = (short)HUser.IsLink };
            DeptList = ServiceConnect.WareHouseConnect.SearchHDept(hDept);
            // Preselects by DeptCode; when no entry matches, SelectDepts stays null and Save falls
            // back to ManualDept.
            SelectDepts = DeptList.FirstOrDefault(x => x.DeptCode == HUser.DeptCode);

            EmplList = ServiceConnect.WareHouseConnect.SearchHEmpl(new THEmpl());
            // When no code matches PositionId the setter stores null, but the SelectEmpl getter
            // then returns a new empty THEmpl, so the next line cannot throw and copies that empty
            // object's name.
            SelectEmpl = EmplList.FirstOrDefault(x => x.EmplCode == HUser.PositionId);
            ManualEmpl = SelectEmpl.EmplName;
            // Sex 1 selects IsSexGrid; every other value selects IsSex, which Save writes back as
            // 0.
            if (HUser.Sex == 1)
                IsSexGrid = true;
            else
                IsSex = true;

            // Only a Salesman value of 1 counts as true.
            IsSalesman = (int?)HUser.Salesman == 1 ? true : false;
            // A null AllowManualPrice loads as false.
            AllowManualPrice = (hUser.AllowManualPrice != null) && (int?)hUser.AllowManualPrice == 1 ? true : false;
            DiscountLowerLimit = hUser.DiscountLowerLimit;

            THRole hRole = new THRole { IsLinkRole = (short)HUser.IsLink };
            // A null UserId is sent as a single space; Save later reads each returned entry's
            // IsSelected to grant or revoke that role.
            THUserRole hUserRole = new THUserRole { UserId = HUser.UserId ?? " ", IsLinkRole = (short)hUser.IsLink };
            RoleList = ServiceConnect.WareHouseConnect.SearchHRoleAndUserRole(hRole, hUserRole);
        }

        /// <summary>
        /// Returns true only when the user record is stored; department and job title records
        /// created along the way are written first and remain stored even if the user save then
        /// fails.
        /// </summary>
        public bool Save()
        {
            // Account, password and name must all be present, and this check runs before any
            // service call, so a rejected form writes nothing.
            if (IsStringMissing(HUser.UserId) || IsStringMissing(HUser.Password) || IsStringMissing(HUser.Name))
            {
                ErrorTip = "账号或姓名或密码不能为空！";

                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ErrorTip });
                HUser.IsSuccess = false;
                return false;
            }
            // This checks the form's AllowManualPrice flag and discount floor, so a ticked box
            // needs a floor and a cleared box needs none.
            if (AllowManualPrice && DiscountLowerLimit == null)
            {
                ErrorTip = "打折下限不能为空！";

                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ErrorTip });
                HUser.IsSuccess = false;
                return false;
            }

            // A selected department name wins over the typed ManualDept; the typed text is used
            // only when nothing is selected or the selection has a blank name.
            var hDept = new THDept();
            if (SelectDepts == null || string.IsNullOrWhiteSpace(SelectDepts.DeptName))
            {
                hDept.DeptName = ManualDept;
            }
            else
            {
                hDept.DeptName = SelectDepts.DeptName;
            }
            if (!String.IsNullOrWhiteSpace(hDept.DeptName))
            {
                hDept.IsGroupDept = (short)HUser.IsLink;
                // The department is created only when no record with this name and IsGroupDept
                // value exists. A matched name takes its code from the department list entry with
                // that name, or from SelectDepts when the list has none.
                if (ServiceConnect.WareHouseConnect.QueryHDept(hDept).Length == 0)
                {//当前添加了新的部门
                    // The new department needs its code before the user is saved, because the
                    // THUser below stores hDept.DeptCode.
                    hDept.DeptCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.HBM);
                    hDept.ParentId = "0";
                    var mg3 = ServiceConnect.WareHouseConnect.UpdateorAddHDept(hDept);
                    // A "0" reply aborts without a message box, unlike the validation failures
                    // above.
                    if (mg3 == "0")//如果保存部门失败，则直接保存用户失败
                    {
                        HUser.IsSuccess = false;
                        return false;
                    }
                }
                else
                {
                    // When nothing is selected SelectDepts is null, so the code is taken from the
                    // department list entry with the same name.
                    var matchDept = DeptList.FirstOrDefault(x => x.DeptName == hDept.DeptName) ?? SelectDepts;
                    hDept.DeptCode = matchDept != null ? matchDept.DeptCode : null;
                }
            }

            THEmpl hEmpl = new THEmpl();
            // Same priority as for the department: the selected job title's name first, ManualEmpl
            // otherwise.
            if (SelectEmpl == null || String.IsNullOrWhiteSpace(SelectEmpl.EmplName))
            {
                hEmpl.EmplName = ManualEmpl;
            }
            else
            {
                hEmpl.EmplName = SelectEmpl.EmplName;
            }
            if (!String.IsNullOrWhiteSpace(hEmpl.EmplName))//职位有值时
            {
                var existEmpls = ServiceConnect.WareHouseConnect.SearchHEmpl(hEmpl);
                // An empty result means a new title, which gets a code from the Constants.HZW
                // serial and is stored before the user so PositionId can refer to it.
                if (existEmpls.Count <= 0)//当前添加了新的职位名称
                {
                    hEmpl.EmplCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.HZW);
                    hEmpl.Creater = "admin";
                    var mg3 = ServiceConnect.WareHouseConnect.UpdateorAddHEmpl(hEmpl);
                    if (mg3 == "0")//如果保存职位失败，则直接保存用户失败
                    {
                        HUser.IsSuccess = false;
                        return false;
                    }
                }
                else//如果已存在了职位名称
                {
                    // SelectEmpl may be the empty fallback object, so the code is taken from the
                    // existing job title found by name.
                    hEmpl.EmplCode = (existEmpls.FirstOrDefault(x => x.EmplName == hEmpl.EmplName) ?? existEmpls[0]).EmplCode;
                }
            }
            else
            {
                // A blank job title sets the user's PositionId to an empty string.
                hEmpl.EmplCode = string.Empty;
            }

            // Clamps the floor into 0 to 10: -1 becomes 0 and 12 becomes 10; a null floor fails
            // both comparisons and stays null, which the earlier check allows only when manual
            // pricing is off.
            if(DiscountLowerLimit < 0)
            {
                DiscountLowerLimit = 0;
            }
            if(DiscountLowerLimit > 10)
            {
                DiscountLowerLimit = 10;
            }

            // LinkCode falls back to the one from Common.User.GetUser(), Forbidden defaults to 0,
            // and each flag becomes a 0 or 1 short; Sex is 0 for IsSex and 1 otherwise, matching
            // the constructor's mapping.
            var hus = new THUser
            {
                Id = HUser.Id,
                LinkCode = HUser.LinkCode ?? Common.User.GetUser().LinkCode,
                UserId = HUser.UserId,
                Name = HUser.Name,
                Password = HUser.Password,
                DeptCode = hDept.DeptCode,
                EmplNo = HUser.EmplNo,
                Birthday = HUser.Birthday,
                PositionId = hEmpl.EmplCode,
                Fingerprint = HUser.Fingerprint,
                Mobile = HUser.Mobile,
                Qq = HUser.Qq,
                Weixin = HUser.Weixin,
                Remark = HUser.Remark,
                Forbidden = HUser.Forbidden ?? (short)0,
                Salesman = (short)(IsSalesman ? 1 : 0),
                Sex = (short)(IsSex ? 0 : 1),
                AllowManualPrice = (short)(AllowManualPrice ? 1 : 0),
                DiscountLowerLimit = DiscountLowerLimit
            };
            // The same IsLink value also drives the department filter and every role record
            // written below.
            hus.IsLink = HUser.IsLink;

            string mg = ServiceConnect.WareHouseConnect.UpdateorAddHUser(hus);
            // Only ERROR0 and ERROR2 count as failures; any other reply is treated as success.
            if (mg.Equals(Constants.ERROR0))
            {
                HUser.IsSuccess = false;

                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存失败" });
                return false;
            }
            else if (mg.Equals(Constants.ERROR2))
            {//账号已存在
                HUser.IsSuccess = false;

                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "账号已存在" });
                return false;
            }
            else
            {//保存成功后赋权
                // Every listed role is written back, so the stored grants end up matching the
                // ticks in RoleList, and unticking a role removes a grant saved earlier.
                foreach (var item in RoleList)
                {
                    var hur = new THUserRole
                    {
                        Id = item.Id,
                        UserId = hus.UserId,
                        RoleCode = item.RoleCode,
                        IsLinkRole = 0,
                        Creater = "admin"
                    };
                    // Replaces the 0 from the initializer, so each role record carries the user's
                    // IsLink.
                    hur.IsLinkRole = (short)HUser.IsLink;
                    if (item.IsSelected)
                    {//选中了，则赋值
                        ServiceConnect.WareHouseConnect.UpdateorAddHUserRole(hur);
                    }
                    else
                    {//没选中则取消赋值
                        ServiceConnect.WareHouseConnect.DeleteHUserRole(hur);
                    }
                }
                // The replies of the role calls are not checked, so IsSuccess becomes true once
                // the user record itself is saved.
                HUser.IsSuccess = true;

                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存成功" });
                return true;
            }
        }

        /// <summary>
        /// Gives the same result as String.IsNullOrWhiteSpace: Trim strips whitespace, so "" and "
        /// " both count as missing.
        /// </summary>
        private static bool IsStringMissing(string value)
        {
            return String.IsNullOrEmpty(value) || value.Trim() == String.Empty;
        }

        #region<<变更通知>>
        /// <summary>
        /// 关联用户提示信息的文本的显示和隐藏
        /// </summary>
        public Visibility LinkTipsVisibility
        {
            get { return _LinkTipsVisibility; }
            set
            {
                _LinkTipsVisibility = value;
                RaisePropertyChanged("LinkTipsVisibility");
            }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorTip
        {
            get { return _errorTip; }
            set
            {
                _errorTip = value;
                RaisePropertyChanged("ErrorTip");
            }
        }
        /// <summary>
        /// 是编辑用户信息还是新增用户信息
        /// </summary>
        public bool IsEdit
        {
            get { return _isEdit; }
            set
            {
                _isEdit = value;
                RaisePropertyChanged("IsEdit");
            }
        }
        /// <summary>
        /// 用户信息
        /// </summary>
        public HUser HUser
        {
            get
            {
                // Lazy creation means HUser is never null, so the constructor and Save read its
                // fields without null checks.
                return _hUser ?? (_hUser = new HUser());
            }
            set
            {
                _hUser = value;
                RaisePropertyChanged("HUser");
            }
        }
        /// <summary>
        /// 权限列表
        /// </summary>
        public ObservableCollection<HRole> RoleList
        {
            get
            {
                // The same lazy default lets the loop in Save run over an empty list rather than
                // null.
                return _roleList ?? (_roleList = new ObservableCollection<HRole>());
            }
            set
            {
                _roleList = value;
                RaisePropertyChanged("RoleList");
            }
        }
        /// <summary>
        /// 性别
        /// </summary>
        public bool IsSex
        {
            get { return _isSex; }
            set
            {
                _isSex = value;
                RaisePropertyChanged("IsSex");
                // IsSex and IsSexGrid act as a radio pair: setting one true clears the other, and
                // the recursion ends because setting a flag false changes nothing else.
                if (IsSex)
                {
                    IsSexGrid = false;
                }
            }
        }

        public bool IsSexGrid
        {
            get { return _isSexGrid; }
            set
            {
                _isSexGrid = value;
                RaisePropertyChanged("IsSexGrid");
                if (IsSexGrid)
                {
                    IsSex = false;
                }
            }
        }

        public ObservableCollection<THEmpl> EmplList
        {
            get
            {
                // Unlike the other lazy getters, this one goes through the EmplList setter, so
                // creating the empty list also raises a change notification.
                return _emplList ?? (EmplList = new ObservableCollection<THEmpl>());
            }
            set
            {
                _emplList = value;
                RaisePropertyChanged("EmplList");
            }
        }

        /// <summary>
        /// 选择的职位名称对象
        /// </summary>
        public THEmpl SelectEmpl
        {
            // Never returns null; with nothing selected it stores and returns a fresh THEmpl,
            // which Save treats as no selection when its EmplName is blank.
            get { return _selectEmpl ?? (_selectEmpl = new THEmpl()); }
            set
            {
                _selectEmpl = value;
                RaisePropertyChanged("SelectEmpl");
            }
        }

        /// <summary>
        /// 职位名称
        /// </summary>
        public string ManualEmpl
        {
            get { return _manualEmpl; }
            set
            {
                _manualEmpl = value;
                RaisePropertyChanged("ManualEmpl");
            }
        }

        /// <summary>
        /// 部门列表
        /// </summary>
        public ObservableCollection<HDepts> DeptList
        {
            // Has no lazy default, unlike RoleList and EmplList; the constructor searches it right
            // after loading.
            get { return _deptList; }
            set
            {
                _deptList = value;
                RaisePropertyChanged("DeptList");
            }
        }

        /// <summary>
        /// 选择的部门对象
        /// </summary>
        public HDepts SelectDepts
        {
            // Null means nothing is picked, and Save then uses ManualDept.
            get { return _selectDepts; }
            set
            {
                _selectDepts = value;
                RaisePropertyChanged("SelectDepts");
            }
        }

        /// <summary>
        /// 部门
        /// </summary>
        public string ManualDept
        {
            get { return _manualDept; }
            set
            {
                _manualDept = value;
                RaisePropertyChanged("ManualDept");
            }
        }

        /// <summary>
        /// 是否业务员
        /// </summary>
        public bool IsSalesman
        {
            get { return _isSalesman; }
            set
            {
                _isSalesman = value;
                RaisePropertyChanged("IsSalesman");
            }
        }

        /// <summary>
        /// 允许手动打折
        /// </summary>
        public bool AllowManualPrice
        {
            get { return _AllowManualPrice; }
            set
            {
                _AllowManualPrice = value;
                RaisePropertyChanged("AllowManualPrice");
            }
        }

        /// <summary>
        /// 打折下限
        /// </summary>
        public float? DiscountLowerLimit
        {
            get { return _DiscountLowerLimit; }
            set
            {
                // Because the setter raises a change, the 0 to 10 clamp applied in Save shows up
                // in the form at once.
                _DiscountLowerLimit = value;
                RaisePropertyChanged("DiscountLowerLimit");
            }
        }

        #endregion

    }
}

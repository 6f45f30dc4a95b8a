/*
 * Backs a form that adds or edits one TMAccrule held in AddMAccrule and sends it to the market
 * service. InitializeList loads every rule and keeps those whose Code is "0" as the choices in
 * Accrule. It then preselects the first choice when IsAdd is true, or otherwise the choice whose
 * Id matches the edited rule's Code. For that reason, IsAdd and AddMAccrule should be set before
 * InitializeList runs. SaveCommand runs SaveHandle, which checks the rule type, sends a new
 * TMAccrule to the service and shows a message for the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using Microsoft.Practices.Unity;
using Common;
using MELREVIO.Server.Models.Market;
using MELREVIO.Client.Services;

namespace MarketManager.ViewModel
{
    public class AddAccruleViewModel:BaseViewModel
    {
        private IUnityContainer _unity;

        //保存命令
        private RelayCommand _saveCommand;
        
        //是否返回
        private int _isback;
        //添加提成方式
        private TMAccrule _addMAccrule;
        //提示信息
        private string error;
        //是否添加与修改
        private bool _isAdd;
        //提成方式
        private List<TMAccrule> _accrule;
        //选择
        private TMAccrule _selectitem;

        public AddAccruleViewModel(IUnityContainer unity)
       {
            _unity = unity;
       }

        /// <summary>
        /// 实现抽象方法
        /// </summary>
        public override void OnDispose()
        {
           
        }


        #region 命令
        /// <summary>
        /// 保存命令
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                // The command is built on first read and the same instance is returned afterwards;
                // its parameter is ignored.
                return _saveCommand ?? (_saveCommand = new RelayCommand(param => this.SaveHandle()));
            }
        }
        /// <summary>
        /// 检查用户输入是否合法
        /// </summary>
        /// <returns></returns>
        public bool CheckUserInput()
        {
            // Only a null or empty type is rejected here, so a type of spaces passes this check
            // even though the trimmed check behind IsValid would reject it.
            if (string.IsNullOrEmpty(AddMAccrule.Accruletype))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs{Message=Constants.NAMENOTNULL});
                return false;
            }

            return true;
        }
        /// <summary>
        /// 保存执行
        /// </summary>
        public void SaveHandle()
        {
            // Reading AddMAccrule inside CheckUserInput creates _addMAccrule if it was null, so
            // the object initializer below never reads a null field.
            if(!CheckUserInput()) return;

            // Code is set from the selected entry's Id, so a rule records its parent type by Id;
            // when no entry is selected, the rule's current Code is kept.
            var result=ServiceConnect.MarketConnect.UpdateorAddMAccrule(new TMAccrule
            {
                Id=_addMAccrule.Id,
                Code=_selectitem != null ? _selectitem.Id.ToString() : _addMAccrule.Code,
                Accruletype=_addMAccrule.Accruletype,
                Daymoney=_addMAccrule.Daymoney,
                Remark=_addMAccrule.Remark,
                Point=_addMAccrule.Point
            });
            // A result other than the three constants checked here shows no message and leaves the
            // form as it is.
            if (result.Equals(Constants.SUCCESS))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                // The view is notified only after a successful save, with null event arguments.
                OnNotfityViewEvent((ShowEventArgs)null);
            }
            else if (result.Equals(Constants.ERROR2))
            {
                // The service's ERROR2 result is shown to the user as the ERROR9 message.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs{Message=Constants.ERROR9});
            }
            else if (result.Equals(Constants.ERROR0))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
            }

        }


        #endregion

        #region 属性
        /// <summary>
        /// 是否返回
        /// </summary>
        public int IsBack
        {
            get { return _isback; }
            set { _isback = value; RaisePropertyChanged("IsBack"); }
        }
        /// <summary>
        /// 添加提成方式
        /// </summary>
        public TMAccrule AddMAccrule
        {
            get 
            {
                // Creating the rule on first read means bindings and validation never see null.
                if (_addMAccrule == null)
                {
                    _addMAccrule = new TMAccrule();
                }
                return _addMAccrule; 
            }
            set { _addMAccrule = value; RaisePropertyChanged("AddMAccrule"); }
        }
        /// <summary>
        /// 能否保存
        /// </summary>
        public bool CanSave
        {
            // CanSave is recomputed from IsValid on every read and raises no change notification
            // of its own.
            get { return this.IsValid; }
        }
        /// <summary>
        /// 获取验证出错代码
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        private string GetValidationError(string propertyName)
        {
            error = null;

            // Only the key "_accruletype" is validated; any other name returns null, which counts
            // as valid.
            if (propertyName == "_accruletype")
                error = this.ValidateFirstName();

            return error;
        }
        /// <summary>
        /// 判断方式类型
        /// </summary>
        /// <returns></returns>
        private string ValidateFirstName()
        {
            if (IsStringMissing(AddMAccrule.Accruletype))
                return "方式类型不能为空！";

            return null;
        }
        /// <summary>
        /// 字符串是否为空
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool IsStringMissing(string value)
        {
            // A value such as "  " trims to empty and counts as missing, as do null and "".
            return string.IsNullOrEmpty(value) || value.Trim() == string.Empty;
        }
         /// <summary>
        /// 是否验证成功
        /// </summary>
        public bool IsValid
        {
            get
            {
                // The loop stops at the first property that has an error, so any error makes the
                // form invalid.
                foreach (string property in ValidatedProperties)
                    if (GetValidationError(property) != null)
                        return false;

                return true;
            }
        }
        /// <summary>
        /// 是否可以增加
        /// </summary>
        public bool CanAdd
        {
            // CanAdd is always the opposite of IsAdd.
            get { if (IsAdd) return false; else return true; }
        }
        /// <summary>
        /// 是否可以取消
        /// </summary>
        public bool CanCannel
        {
            get { return true; }
        }
        /// <summary>
        /// 是否是添加
        /// </summary>
        public bool IsAdd
        {
            get { return _isAdd; }
            set { _isAdd = value; RaisePropertyChanged("IsAdd"); }
        }
        /// <summary>
        /// 提成方式列表
        /// </summary>
        public List<TMAccrule> Accrule
        {
            get
            {
                if (_accrule == null)
                {
                    _accrule = new List<TMAccrule>();
                }
                return _accrule;
            }
            set { _accrule = value; RaisePropertyChanged("Accrule"); }
        }
        /// <summary>
        /// 当选定项目发生变化时
        /// </summary>
        public TMAccrule SelectItem
        {
            get { return _selectitem; }
            set
            {
                _selectitem = value;
                RaisePropertyChanged("SelectItem");

            }
        }
        /// <summary>
        /// 检索所有的提成方式
        /// </summary>
        public void InitializeList()
        {
            var results = ServiceConnect.MarketConnect.SearchMAccrule(new TMAccrule());
            // Only rules whose Code is "0" are offered as choices. For example, a rule with Id 5
            // and Code "0" is listed, while a rule with Code "5" is hidden, and saving with the
            // first rule selected gives the new rule Code "5".
            Accrule = results.Where(c => c.Code == "0").ToList();
            if (Accrule.Count > 0)
            {
                // When editing, Find returns null if no choice's Id matches the rule's Code, so
                // nothing is selected and SaveHandle keeps the existing Code.
                if (IsAdd) SelectItem = this.Accrule[0];  //选择第一条记录              
                else SelectItem = Accrule.Find(r => r.Id.ToString() == _addMAccrule.Code);
            }
        }
        #endregion

        #region 验证
        /// <summary>
        /// Each entry here must match a name tested in GetValidationError, or it is never checked.
        /// </summary>
        private static readonly string[] ValidatedProperties = { "_accruletype" };
        #endregion
    }
}

/*
 * Backs a dialog that creates or edits an SMS template. It loads first-level, second-level and
 * function-code choice lists from SmsConnect, each headed by a placeholder entry named 全部, and
 * holds the user's picks and the message text. The parameterless constructor prepares a new
 * template stamped with the current user's hotel code and login name. The other constructor copies
 * an existing template's codes and content into the selections. Both save commands copy the
 * selections into MyTemp, stop if DataCheck still finds a placeholder chosen, call the edit or add
 * service depending on IsEdit, and on a "Success" reply send a close message through the MvvmLight
 * Messenger.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.NewModel.Sms;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using SmsManage.ServiceConnect;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SmsManage.ViewModel
{
    public class AddOrEditSmsTemplateVM : BaseViewModel
    {
        /// <summary>
        /// Decides between EditMyTemplate and AddOrEditTemplate when saving. Only the two-argument
        /// constructor sets it, so the parameterless path always adds.
        /// </summary>
        private bool IsEdit;
        public AddOrEditSmsTemplateVM()
        {
            // InitData must run first so the lists and their placeholder selections exist; a new
            // template keeps those placeholder selections.
            InitData();
            // Stamps the current user's hotel code and login name on the lazily created MyTemp;
            // the editing constructor replaces MyTemp instead.
            MyTemp.hotelCode = StockUsers.GetStockUser().QlyHotelCode;
            MyTemp.loginName = StockUsers.GetStockUser().Name;
        }
        public AddOrEditSmsTemplateVM(MyTemplate myTemplate, bool isEdit)
        {
            InitData();
            IsEdit = isEdit;
            MyTemp = myTemplate;
            // Replaces the placeholder selections with the entries whose codes match the stored
            // template fetched again by id. First throws InvalidOperationException when no loaded
            // entry carries the stored code.
            SelectedFirst = FirstType.Where(cc => cc.typeCode == SmsConnect.GetMyTemplateById(myTemplate.id.ToString()).firstType).First();
            SelectedSecond = SecondType.Where(cc => cc.typeCode == SmsConnect.GetMyTemplateById(myTemplate.id.ToString()).secondType).First();
            SelectTempletFun = TempletFunInfo.Where(cc => cc.functionCode == SmsConnect.GetMyTemplateById(myTemplate.id.ToString()).functionCode).First();
            SmsContent = myTemplate.content;
            // Counts segments for the loaded text at once; for a new template NumMess keeps its
            // initial 1 until GetSmsNum is called.
            GetSmsNum();
        }

        /// <summary>
        /// Stores in NumMess how many messages the hotel signature plus SmsContent will take. Up to
        /// 70 characters count as one; longer text is divided by 67 and rounded up. For example,
        /// 140 characters gives 140/67 = 2 remainder 6, so 3, while 134 divides evenly into 2. A
        /// null SmsContent yields 0.
        /// </summary>
        public void GetSmsNum()
        {
            // The signature is prepended because its characters count toward the length; it is
            // fetched from SmsConnect on every call.
            string messContent = SmsConnect.SeachHotelSign(StockUsers.GetStockUser().HotelCode).SmsSign + SmsContent;
            if (SmsContent != null)
            {
                if (messContent.Length > 70)
                {
                    NumMess = messContent.Length % 67 == 0 ? messContent.Length / 67 : messContent.Length / 67 + 1;
                }
                else
                {
                    NumMess = 1;
                }
            }
            else { NumMess = 0; }
        }

        #region 初始化
        /// <summary>
        /// Builds the three choice lists by writing the backing fields directly, so no list change
        /// notification is raised. Each list gets the 全部 placeholder first, then the service
        /// results, and the placeholder is selected. DataCheck treats any selection named 全部 as not
        /// chosen.
        /// </summary>
        private  void InitData()
        {
            _FirstType = new List<LevelInfo>();
            _FirstType.Add(new LevelInfo() { name = "全部" });
            // AddRange goes through the getter, which returns the list just assigned, so the
            // placeholder stays at index 0.
            FirstType.AddRange(SmsConnect.SearchFirstType(new LevelInfo()));
            SelectedFirst = FirstType.Where(cc => cc.name == "全部").First();


            _SecondType = new List<LevelInfo>();
            _SecondType.Add(new LevelInfo() { name = "全部" });
            SecondType.AddRange(SmsConnect.SearchSecondType(new LevelInfo()));
            SelectedSecond = SecondType.Where(cc => cc.name == "全部").First();
            
            _TempletFunInfo = new List<TempletFunInfo>();
            _TempletFunInfo.Add(new TempletFunInfo() { functionDesc = "全部" });
            TempletFunInfo.AddRange(SmsConnect.SearchTempletFunInfo(new TempletFunInfo()));
            SelectTempletFun = TempletFunInfo.Where(cc => cc.functionDesc == "全部").First();

        }
        #endregion

        #region 绑定属性

        private List<LevelInfo> _FirstType;
        /// <summary>
        /// Lazily creates a list holding only the placeholder, so a binding never reads null.
        /// </summary>
        public List<LevelInfo> FirstType
        {
            get
            {
                if (_FirstType == null)
                { _FirstType = new List<LevelInfo>(); _FirstType.Add(new LevelInfo() { name = "全部" }); }
                return _FirstType;
            }
            set { _FirstType = value; RaisePropertyChanged("FirstType"); }
        }

        private LevelInfo _SelectedFirst;
        /// <summary>
        /// Never returns null: an empty LevelInfo is created on first read, so DataCheck and the
        /// save methods can read name and typeCode without a null check.
        /// </summary>
        public LevelInfo SelectedFirst
        {
            get
            {
                if (_SelectedFirst == null) { _SelectedFirst = new LevelInfo(); }
                return _SelectedFirst;
            }
            set
            {
                    _SelectedFirst = value;
               RaisePropertyChanged("SelectedFirst");
            }
        }

        private List<LevelInfo> _SecondType;
        public List<LevelInfo> SecondType
        {
            get
            {
                if (_SecondType == null)
                { _SecondType = new List<LevelInfo>(); _SecondType.Add(new LevelInfo() { name = "全部" }); }
                return _SecondType;
            }
            // ExecSelectFirstComm assigns a new list through this setter so the bound list
            // refreshes.
            set { _SecondType = value; RaisePropertyChanged("SecondType"); }
        }

        private LevelInfo _SelectedSecond;
        public LevelInfo SelectedSecond
        {
            get
            {
                if (_SelectedSecond == null) { _SelectedSecond = new LevelInfo(); }
                return _SelectedSecond;
            }
            set { _SelectedSecond = value; RaisePropertyChanged("SelectedSecond"); }
        }

        private List<TempletFunInfo> _TempletFunInfo;
        public List<TempletFunInfo> TempletFunInfo
        {
            get
            {
                if (_TempletFunInfo == null)
                { _TempletFunInfo = new List<TempletFunInfo>(); _TempletFunInfo.Add(new TempletFunInfo() { functionDesc = "全部" }); }
                return _TempletFunInfo;
            }
            set { _TempletFunInfo = value; RaisePropertyChanged("TempletFunInfo"); }
        }

        private TempletFunInfo _SelectTempletFun;
        public TempletFunInfo SelectTempletFun
        {
            get
            { if (_SelectTempletFun == null) { _SelectTempletFun = new TempletFunInfo(); }
                return _SelectTempletFun;
            }
            set { _SelectTempletFun = value; RaisePropertyChanged("SelectTempletFun"); }
        }

        /// <summary>
        /// Starts at 1, a single message, until GetSmsNum recalculates it.
        /// </summary>
        private int _NumMess = 1;
        public int NumMess
        {
            get { return _NumMess; }
            set { _NumMess = value; RaisePropertyChanged("NumMess"); }
        }


        private string _SmsContent;
        /// <summary>
        /// Setting the text does not recount NumMess; GetSmsNum has to be called separately.
        /// </summary>
        public string SmsContent
        {
            get { return _SmsContent; }
            set
            {
                _SmsContent = value;
                RaisePropertyChanged("SmsContent");
            }
        }

        private MyTemplate _myTemplate;
        public MyTemplate MyTemp
        {
            get
            {
                return _myTemplate ?? (_myTemplate = new MyTemplate());
            }
            set
            {
                _myTemplate = value;
                RaisePropertyChanged("MyTemp");
            }
        }
        #endregion

        #region

        /// <summary>
        /// 一级类型改变
        /// </summary>
        public void ExecSelectFirstComm()
        {

            // Reloads second-level types filtered by the chosen first-level code and puts the
            // placeholder back at index 0. It then resets the second-level selection to the
            // placeholder so a child type from the previous parent does not stay selected.
            var ll = SmsConnect.SearchSecondType(new LevelInfo() { parentCode = SelectedFirst.typeCode });
            ll.Insert(0, new LevelInfo() { name = "全部" });
            SecondType = ll;
            SelectedSecond = SecondType.Where(cc => cc.name == "全部").First();
        }
         

        #endregion

        #region

        private RelayCommand _SaveAndCheckComm;
        public System.Windows.Input.ICommand SaveAndCheckComm
        {
            get
            {
                // Created once and cached; the command parameter is ignored.
                return _SaveAndCheckComm ?? (_SaveAndCheckComm = new RelayCommand(param => { this.ExecSaveAndCheckComm(); }));
            }
        }

        /// <summary>
        /// Writes auditingStatus 0 and the current selections into MyTemp before DataCheck runs, so
        /// a rejected attempt still leaves those values on MyTemp.
        /// </summary>
        private void ExecSaveAndCheckComm()
        {
            string result = string.Empty;
            MyTemp.auditingStatus = 0;
            MyTemp.content = SmsContent;
            MyTemp.firstType = SelectedFirst.typeCode;
            MyTemp.secondType = SelectedSecond.typeCode;
            MyTemp.functionCode = SelectTempletFun.functionCode;
            if (DataCheck()) { return; }
            if (IsEdit)
            {
                result = SmsConnect.EditMyTemplate(MyTemp);
            }
            else
            {
                result = SmsConnect.AddOrEditTemplate(MyTemp);
            }

            // Only the exact reply "Success" counts. Any other text shows the failure notice and
            // leaves the dialog open.
            if (result.Equals("Success"))
            {
                NotificationShow.ShowSuccessBox(SmsManage.SmsConstants.SUCCESS);
                //关闭
                Messenger.Default.Send("CloseEditSmsTempalte");
            }
            else { NotificationShow.ShowErrorBox(SmsManage.SmsConstants.Failure); }

        }

        private RelayCommand _SaveNewTemplateComm;
        public System.Windows.Input.ICommand SaveNewTemplateComm
        {
            get
            {
                return _SaveNewTemplateComm ?? (_SaveNewTemplateComm = new RelayCommand(param => { this.ExecSaveComm(); }));
            }
        }

        /// <summary>
        /// Same flow as ExecSaveAndCheckComm; the only difference is auditingStatus 3 instead of 0.
        /// </summary>
        private void ExecSaveComm()
        {
            string result = string.Empty;
            MyTemp.auditingStatus = 3;
            MyTemp.content = SmsContent;
            MyTemp.firstType = SelectedFirst.typeCode;
            MyTemp.secondType = SelectedSecond.typeCode;
            MyTemp.functionCode = SelectTempletFun.functionCode;
            if (DataCheck()) { return; }
            if (IsEdit)
            {
                result = SmsConnect.EditMyTemplate(MyTemp);
            }
            else
            {
                result = SmsConnect.AddOrEditTemplate(MyTemp);
            }
            
            if (result.Equals("Success"))
            {
                NotificationShow.ShowSuccessBox(SmsManage.SmsConstants.SUCCESS);
                //关闭
                Messenger.Default.Send("CloseEditSmsTempalte");
            }
            else { NotificationShow.ShowErrorBox(SmsManage.SmsConstants.Failure); }
        }


        //数据检查
        private bool DataCheck()
        {
            // Returns true when saving must stop. The three checks do not return early, so each
            // placeholder still selected gets its own warning. For example, leaving both type
            // levels at 全部 shows two warnings and returns true.
            bool isFlag = false;
            if (SelectedFirst.name == "全部")
            {
                isFlag = true; NotificationShow.ShowWarningBox("一级分类不能选择全部");
            }
            if (SelectedSecond.name == "全部")
            {
                isFlag = true; NotificationShow.ShowWarningBox("二级分类不能选择全部");
            }
            if (SelectTempletFun.functionDesc == "全部")
            {
                isFlag = true; NotificationShow.ShowWarningBox("功能模板不能选择全部");
            }
            return isFlag;
        }
        #endregion
    }
}

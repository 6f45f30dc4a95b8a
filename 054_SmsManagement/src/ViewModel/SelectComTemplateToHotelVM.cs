/*
 * Backs a dialog for picking a shared ComTemplate and copying it into the current hotel's own
 * templates. The constructor fills three filter lists, each led by a "全部" entry that starts
 * selected, then loads the first result page using those selections. Changing the first-level type
 * reloads the second-level list, and the search command re-queries from the first page. Adding
 * combines the selected row with a server copy fetched by id, posts the result as a MyTemplate
 * and, only on "Success", broadcasts a close message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Common;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Commands;
using Model.Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Sms;
using MELREVIO.Client.Services;

namespace SmsManagement.ViewModel
{
    public class SelectComTemplateToHotelVM : BaseViewModel
    {
        private RelayCommand _ConfirmCommand;

        private string _KeyString;
        /// <summary>
        /// Last page returned by SearchComTemplate; its List is also exposed as SelectTemplateList
        /// after each search.
        /// </summary>
        private SmsManage.DataPage<ComTemplate> _page;
        private List<LevelInfo> _FirstType;

        private List<LevelInfo> _SecondType;
        private ObservableCollection<ComTemplate> _SelectTemplateList;
        private ComTemplate _SelectTemplate;
        private List<TempletFunInfo> _TempletFunInfo;
        private TempletFunInfo _SelectTempletFun;
        /// <summary>
        /// Current filter selections. Their getters create empty objects when unset, so SearchData
        /// can read typeCode and functionCode without null checks.
        /// </summary>
        private LevelInfo _SelectedFirst;
        private LevelInfo _SelectedSecond;

        public SelectComTemplateToHotelVM()
        {
            // InitData must run first: SearchData reads SelectedFirst, SelectedSecond and
            // SelectTempletFun, which InitData points at the "全部" entries.
            this.InitData();
            this.SearchData(Constants.PageIndex, Constants.Pagesize);
        }

        /// <summary>
        /// Builds each filter list as a "全部" entry followed by the server's entries, then selects
        /// that entry. The fields are assigned directly and filled through the property getters,
        /// which return those same fields, so no change notification is raised for the lists
        /// themselves, only for the selections.
        /// </summary>
        private void InitData()
        {
            this._FirstType = new List<LevelInfo>();
            this._FirstType.Add(new LevelInfo()
            {
                name = "全部"
            });
            this.FirstType.AddRange(SmsManage.ServiceConnect.SmsConnect.SearchFirstType(new LevelInfo()));
            // The "全部" entry was added first, so First() picks it even if a server entry shares
            // the name, and it cannot throw for lack of a match.
            SelectedFirst = this.FirstType.Where(cc => cc.name == "全部").First();
            this._SecondType = new List<LevelInfo>();
            this._SecondType.Add(new LevelInfo()
            {
                name = "全部"
            });
            this.SecondType.AddRange(SmsManage.ServiceConnect.SmsConnect.SearchSecondType(new LevelInfo()));
            SelectedSecond = this.SecondType.Where(cc => cc.name == "全部").First();
            this._TempletFunInfo = new List<TempletFunInfo>();
            this._TempletFunInfo.Add(new TempletFunInfo() {functionDesc = "全部"});
            this.TempletFunInfo.AddRange(SmsManage.ServiceConnect.SmsConnect.SearchTempletFunInfo(new TempletFunInfo()));
            this.SelectTempletFun = this.TempletFunInfo.Where(cc => cc.functionDesc == "全部").First();
        }

        /// <summary>
        /// Builds a ComTemplate used as a query filter from the current selections and keyword,
        /// with status fixed at 1, and asks the server for one page. When a "全部" entry is selected,
        /// its typeCode or functionCode is whatever the type leaves unset, since only the name or
        /// description was assigned.
        /// </summary>
        public void SearchData(int pageIndex, int pageSize)
        {
            var tt = new ComTemplate();
            tt.firstType = this.SelectedFirst.typeCode;
            tt.secondType = this.SelectedSecond.typeCode;
            tt.content = this.KeyString;
            tt.status = 1;
            tt.functionCode = this.SelectTempletFun.functionCode;
            this.Page = SmsManage.ServiceConnect.SmsConnect.SearchComTemplate(tt, new PageUtil() { PageIndex = pageIndex, Pagesize = pageSize });
            // SelectTemplateList is replaced by the page's list; SelectTemplate is not cleared, so
            // it can still hold a row from the previous result set.
            this.SelectTemplateList = this.Page.List;
        }

        /// <summary>
        /// A new command object is built on every read; CanExecSelect always returns true, so it is
        /// always enabled.
        /// </summary>
        public DelegateCommand<object> SearchSmsTemplet
        {
            get { return new DelegateCommand<object>(this.ExecSelectComm, this.CanExecSelect); }
        }

        private void ExecSelectComm(object o)
        {             
            // Always restarts from Constants.PageIndex with Constants.Pagesize rows, so a changed
            // filter never leaves the view on a later page.
            this.SearchData(Constants.PageIndex, Constants.Pagesize);
        }

        private bool CanExecSelect(object o)
        {
            return true;
        }

        public ICommand ConfirmCommand
        {
            // Created once and cached, unlike the Prism commands, which are rebuilt on every read.
            get { return this._ConfirmCommand ?? (this._ConfirmCommand = new RelayCommand(param => this.ConfirmCom())); }
        }

        private void ConfirmCom()
        {
            // Only broadcasts the string through the default Messenger; nothing is saved and no
            // template is passed along.
            Messenger.Default.Send<string>("CloseSelectTemplate");
        }

        /// <summary>
        /// Reloads second-level types whose parentCode is the chosen first-level typeCode, puts a
        /// "全部" entry at index 0 and selects it. SecondType is replaced before SelectedSecond is
        /// set so the selection is an item of the new list. Choosing the first-level "全部" entry
        /// passes its unset typeCode as the parent code.
        /// </summary>
        public void ExecSelectFirstComm()
        {
            var list = SmsManage.ServiceConnect.SmsConnect.SearchSecondType(new LevelInfo()
                { parentCode = this.SelectedFirst.typeCode });
            list.Insert(0, new LevelInfo() { name = "全部" });
            SecondType = list;
            SelectedSecond = this.SecondType.Where(cc => cc.name == "全部").First();
        }

        public DelegateCommand AddToHoelComm
        {
            get { return new DelegateCommand(this.ExecAddToComm, this.CanExecAddToFirst); }
        }

        private void ExecAddToComm()
        {
            // SelectTemplate never returns null (its getter substitutes an empty ComTemplate), so
            // having no row selected shows up here as a missing id.
            if (!SelectTemplate.id.HasValue)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = "请选择要添加的模板!"
                });
                return;
            }
            MyTemplate myTemplate = new MyTemplate();
            // The selected row supplies templateCode and content, while the type codes and
            // functionCode come from this fetch by id.
            ComTemplate com = SmsManage.ServiceConnect.SmsConnect.GetComTemplateById(this.SelectTemplate.id.ToString());
            myTemplate.commonCode = this.SelectTemplate.templateCode;
            myTemplate.content = this.SelectTemplate.content;
            // The copy is tied to the signed-in user's hotel and login name; the cast below throws
            // InvalidCastException if GetUser() does not return a THUser.
            myTemplate.hotelCode = Common.User.GetHotel().QlyHotelCode;
            myTemplate.loginName = ((THUser)Common.User.GetUser()).Name;
            myTemplate.firstType = com.firstType;
            myTemplate.secondType = com.secondType;
            myTemplate.functionCode = com.functionCode;
            // A copied template is created with auditingStatus 1, the same value
            // SelectSmsTempletVm filters on when listing a hotel's templates.
            myTemplate.auditingStatus = 1;
            var result = SmsManage.ServiceConnect.SmsConnect.AddOrEditTemplate(myTemplate);
            // Only the exact, case-sensitive string "Success" counts as success; any other reply
            // shows Constants.ERROR0 and sends no close message.
            if (result.Equals("Success"))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = Constants.SUCCESS
                });
                // Sent only on success, after the success message is shown.
                Messenger.Default.Send<string>("CloseSelectComTemplateToHotel");
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = Constants.ERROR0
                });
            }
            
        }

        private bool CanExecAddToFirst()
        {
            return true;
        }

        public string KeyString
        {
            get { return this._KeyString; }
            set
            {
                this._KeyString = value;
                this.RaisePropertyChanged("KeyString");
            }
        }

        /// <summary>
        /// These lazy fallbacks matter only before InitData runs or after a setter receives null;
        /// each fallback list holds just the "全部" entry.
        /// </summary>
        public List<LevelInfo> FirstType
        {
            get
            {
                if (this._FirstType == null)
                {
                    this._FirstType = new List<LevelInfo>();
                    this._FirstType.Add(new LevelInfo()
                    {
                        name = "全部"
                    });
                }
                return this._FirstType;
            }
            set
            {
                this._FirstType = value;
                this.RaisePropertyChanged("FirstType");
            }
        }

        public LevelInfo SelectedFirst
        {
            get
            {
                if (_SelectedFirst == null)
                {
                    _SelectedFirst = new LevelInfo();
                }

                return _SelectedFirst;
            }
            set
            {
                _SelectedFirst = value;
                RaisePropertyChanged("SelectedFirst");
            }
        }

        public List<LevelInfo> SecondType
        {
            get
            {
                if (this._SecondType == null)
                {
                    this._SecondType = new List<LevelInfo>();
                    this._SecondType.Add(new LevelInfo()
                    {
                        name = "全部"
                    });
                }
                return this._SecondType;
            }
            set
            {
                this._SecondType = value;
                this.RaisePropertyChanged("SecondType");
            }
        }

        public LevelInfo SelectedSecond
        {
            get
            {
                if (_SelectedSecond == null)
                {
                    _SelectedSecond = new LevelInfo();
                }

                return _SelectedSecond;
            }
            set
            {
                _SelectedSecond = value;
                RaisePropertyChanged("SelectedSecond");
            }
        }

        public List<TempletFunInfo> TempletFunInfo
        {
            get
            {
                if (this._TempletFunInfo == null)
                {
                    this._TempletFunInfo = new List<TempletFunInfo>();
                    this._TempletFunInfo.Add(new TempletFunInfo()
                    {
                        functionDesc = "全部"
                    });
                }
                return this._TempletFunInfo;
            }
            set
            {
                this._TempletFunInfo = value;
                this.RaisePropertyChanged("TempletFunInfo");
            }
        }

        public TempletFunInfo SelectTempletFun
        {
            get
            {
                if (_SelectTempletFun == null)
                {
                    _SelectTempletFun = new TempletFunInfo();
                }

                return _SelectTempletFun;
            }
            set
            {
                _SelectTempletFun = value;
                RaisePropertyChanged("SelectTempletFun");
            }
        }


        public ObservableCollection<ComTemplate> SelectTemplateList
        {
            get { return this._SelectTemplateList ?? (this._SelectTemplateList = new ObservableCollection<ComTemplate>()); }
            set { this._SelectTemplateList = value;
                this.RaisePropertyChanged("SelectTemplateList");
            }
        }

        public ComTemplate SelectTemplate
        {
            get
            {
                // Never returns null: a missing value is replaced by an empty instance, which is
                // why ExecAddToComm checks id rather than null.
                return this._SelectTemplate ?? (this._SelectTemplate = new ComTemplate());
            }
            set
            {
                this._SelectTemplate = value;
                this.RaisePropertyChanged("SelectTemplate");
            }
        }

        public SmsManage.DataPage<ComTemplate> Page
        {
            get
            {
                // Empty DataPage until the first search returns.
                return this._page ?? (this._page = new SmsManage.DataPage<ComTemplate>());
            }
            set
            {
                this._page = value;
                this.RaisePropertyChanged("Page");
            }
        }
    }
}

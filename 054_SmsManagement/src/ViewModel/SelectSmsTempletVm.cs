/*
 * Backs a dialog for picking one of the current hotel's own templates (MyTemplate) and handing it
 * back through the Messenger. Construction fills three filter lists, each led by a "全部" entry that
 * starts selected, then loads the first page. Searches always include auditingStatus 1 and the
 * signed-in hotel's code, so only that hotel's records at that status are requested. Confirming
 * sends the selected template under the token "SelectedMyTemplate" and then a close message, in
 * that order.
 */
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
    public class SelectSmsTempletVm : BaseViewModel
    {
        private RelayCommand _ConfirmCommand;

        private string _KeyString;
        /// <summary>
        /// Last page from SearchMyTemplate; SelectTemplateList is set to its List after each
        /// search.
        /// </summary>
        private SmsManage.DataPage<MyTemplate> _page;
        private List<LevelInfo> _FirstType;

        private List<LevelInfo> _SecondType;
        private ObservableCollection<MyTemplate> _SelectTemplateList;
        private MyTemplate _SelectTemplate;
        private List<TempletFunInfo> _TempletFunInfo;
        private TempletFunInfo _SelectTempletFun;

        /// <summary>
        /// Current filter choices; the getters create empty objects when unset, so SearchData never
        /// dereferences null.
        /// </summary>
        private LevelInfo _SelectedFirst;
        private LevelInfo _SelectedSecond;

        public SelectSmsTempletVm()
        {
            // Order matters: SearchData reads the selections that InitData sets.
            this.InitData();
            this.SearchData(Constants.PageIndex, Constants.Pagesize);
        }

        /// <summary>
        /// Each list is a "全部" entry plus the server's entries, and that first entry is selected.
        /// Filling through the getters reaches the fields just assigned, so only the selection
        /// properties raise change notifications.
        /// </summary>
        private void InitData()
        {
            this._FirstType = new List<LevelInfo>();
            this._FirstType.Add(new LevelInfo()
            {
                name = "全部"
            });
            this.FirstType.AddRange(SmsManage.ServiceConnect.SmsConnect.SearchFirstType(new LevelInfo()));

            // First() finds the "全部" entry inserted at index 0, so it cannot throw for lack of a
            // match.
            SelectedFirst = this.FirstType.Where(cc => cc.name == "全部").First();
            this._SecondType = new List<LevelInfo>();
            this._SecondType.Add(new LevelInfo()
            {
                name = "全部"
            });
            this.SecondType.AddRange(SmsManage.ServiceConnect.SmsConnect.SearchSecondType(new LevelInfo()));
            SelectedSecond = this.SecondType.Where(cc => cc.name == "全部").First();
            this._TempletFunInfo = new List<TempletFunInfo>();
            this._TempletFunInfo.Add(new TempletFunInfo() { functionDesc = "全部" });
            this.TempletFunInfo.AddRange(SmsManage.ServiceConnect.SmsConnect.SearchTempletFunInfo(new TempletFunInfo()));
            this.SelectTempletFun = this.TempletFunInfo.Where(cc => cc.functionDesc == "全部").First();
        }

        /// <summary>
        /// Unlike the shared-template search, the filter carries the hotel code and auditingStatus
        /// 1 rather than a status field. A selected "全部" entry contributes its unset typeCode or
        /// functionCode.
        /// </summary>
        public void SearchData(int pageIndex, int pageSize)
        {
            var tt = new MyTemplate();          
            tt.auditingStatus = 1;
            tt.firstType = this.SelectedFirst.typeCode;
            tt.secondType = this.SelectedSecond.typeCode;
            tt.content = this.KeyString;
            // Scopes results to the signed-in user's hotel, read again on each search.
            tt.hotelCode = Common.User.GetHotel().QlyHotelCode;
            tt.functionCode = this.SelectTempletFun.functionCode;
            this.Page = SmsManage.ServiceConnect.SmsConnect.SearchMyTemplate(tt, new PageUtil() { PageIndex = pageIndex, Pagesize = pageSize });
            // SelectTemplate is not reset, so it may still reference a row from the previous
            // result set.
            this.SelectTemplateList = this.Page.List;
        }

        /// <summary>
        /// Reloads the second-level list under the chosen first-level typeCode, puts "全部" at index
        /// 0 and selects it; the list is replaced before the selection so the selected item belongs
        /// to it.
        /// </summary>
        public void SelectedFirstType()
        {
            var list = SmsManage.ServiceConnect.SmsConnect.SearchSecondType(new LevelInfo()
                {parentCode = this.SelectedFirst.typeCode});
            list.Insert(0, new LevelInfo() { name = "全部" });
            SecondType = list;
            SelectedSecond = this.SecondType.Where(cc => cc.name == "全部").First();
        }

        public DelegateCommand<object> SearchSmsTemplet
        {
            // Built anew on each read; CanExecSelect always returns true, so it is always enabled.
            get { return new DelegateCommand<object>(this.ExecSelectComm, this.CanExecSelect); }
        }

        private void ExecSelectComm(object o)
        {             
            // Every search starts again at Constants.PageIndex with Constants.Pagesize rows.
            this.SearchData(Constants.PageIndex, Constants.Pagesize);
        }

        private bool CanExecSelect(object o)
        {
            return true;
        }

        public ICommand ConfirmCommand
        {
            get { return this._ConfirmCommand ?? (this._ConfirmCommand = new RelayCommand(param => this.ConfirmCom())); }
        }

        /// <summary>
        /// The template goes out first, tagged with the "SelectedMyTemplate" token, so only
        /// recipients registered with that token receive it; the close message follows. Because
        /// SelectTemplate never returns null, confirming with no row selected sends an empty
        /// MyTemplate.
        /// </summary>
        private void ConfirmCom()
        {
            Messenger.Default.Send<object>(this.SelectTemplate, "SelectedMyTemplate");
            Messenger.Default.Send<string>("CloseSelectTemplate");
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
        /// Lazy fallbacks apply only before InitData or after null is assigned; each yields a list
        /// holding just the "全部" entry.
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

        public ObservableCollection<MyTemplate> SelectTemplateList
        {
            get { return this._SelectTemplateList ?? (this._SelectTemplateList = new ObservableCollection<MyTemplate>()); }
            set { this._SelectTemplateList = value;
                this.RaisePropertyChanged("SelectTemplateList");
            }
        }

        public MyTemplate SelectTemplate
        {
            get
            {
                // Never null; an empty MyTemplate stands in when nothing is selected, and
                // ConfirmCom sends it as is.
                return this._SelectTemplate ?? (this._SelectTemplate = new MyTemplate());
            }
            set
            {
                this._SelectTemplate = value;
                this.RaisePropertyChanged("SelectTemplate");
            }
        }

        public SmsManage.DataPage<MyTemplate> Page
        {
            get
            {
                // Empty DataPage until the first search completes.
                return this._page ?? (this._page = new SmsManage.DataPage<MyTemplate>());
            }
            set
            {
                this._page = value;
                this.RaisePropertyChanged("Page");
            }
        }
    }
}

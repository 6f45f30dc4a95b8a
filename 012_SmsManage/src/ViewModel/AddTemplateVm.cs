/*
 * Backs a form for creating or viewing a message-content template. The user picks a template type
 * by its TempletType enum name, and the fields for that type are loaded from SmsConnect as
 * checkable SmsField rows. Checking or unchecking rows adds or removes each field's FieldChinaName
 * in the content text. Init must be called first: it fills the type names and, for a record with
 * an Id, reloads it, turns CanEdit off and pre-checks the fields already in the text. Save
 * validates name, type and content, then passes the record to UpdateSTempletContent.
 */
using System;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Shared.BaseModel;
using SmsManage.Model;
using SmsManage.ServiceConnect;

namespace SmsManage.ViewModel
{
    public class AddTemplateVm : BaseViewModel
    {
        private string _tsTemplet;
        /// <summary>
        /// Setting the type name also writes its enum value into TsTempletcontent.TempletId.
        /// Enum.Parse throws ArgumentException for a name outside TempletType and
        /// ArgumentNullException for null.
        /// </summary>
        public string TsTemplet { get { return _tsTemplet; } set { _tsTemplet = value; RaisePropertyChanged("TsTemplet");
            // The value is unboxed as int and then widened to long, so the unboxing throws
            // InvalidCastException unless the enum's underlying type is int.
            TsTempletcontent.TempletId =(long)(int) Enum.Parse(typeof(ALMERO.SvcModel.Sms.TempletType), TsTemplet);
        } }
        private System.Collections.ObjectModel.ObservableCollection<string> _tsTempletObc;
        /// <summary>
        /// Holds the enum names offered as types; Init appends them in declaration order.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<string> TsTempletObc { get { if (_tsTempletObc == null) { _tsTempletObc = new System.Collections.ObjectModel.ObservableCollection<string>(); } return _tsTempletObc; } set { _tsTempletObc = value; RaisePropertyChanged("TsTempletObc"); } }

        private TSTempletcontent _tsTempletcontent;
        public TSTempletcontent TsTempletcontent
        {
            get
            {
                return _tsTempletcontent ?? (_tsTempletcontent = new TSTempletcontent());
            }
            set { _tsTempletcontent = value; RaisePropertyChanged("TsTempletcontent"); }
        }

        private System.Collections.ObjectModel.ObservableCollection<SmsField> _tsFieldObc;

        /// <summary>
        /// The field rows for the current type. ExecSelectField and CbAllChecked read each row's
        /// IsCheck to edit the content text.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<SmsField> TsFieldObc
        {
            get
            {
                if (_tsFieldObc == null) { _tsFieldObc = new System.Collections.ObjectModel.ObservableCollection<SmsField>(); }
                return _tsFieldObc;
            }
            set { _tsFieldObc = value;
            RaisePropertyChanged("TsFieldObc");
            }
        }

        private long? _templetcontentId;

        /// <summary>
        /// Set by Init from the passed record; a value marks an existing record, for which
        /// ExecSelectbussiness does not reload fields.
        /// </summary>
        public long? TempletcontentId
        {
            get { return _templetcontentId; }
            set { _templetcontentId = value;    RaisePropertyChanged("TempletcontentId"); }
        }

        private bool _canEdit = true;

        /// <summary>
        /// True by default; Init sets it to false for an existing record.
        /// </summary>
        public bool CanEdit
        {
            get { return _canEdit; }
            set { _canEdit = value; 
                RaisePropertyChanged("CanEdit");}
        }

        #region 命令
        /// <summary>
        /// 业务类型点击命令
        /// </summary>

        public GalaSoft.MvvmLight.Command.RelayCommand<object> bussinessCommand
        {
            // A new command object is built every time the property is read.
            get { return new RelayCommand<object>(ExecSelectbussiness); }
        }

        private void ExecSelectbussiness(object obj)
        {
            // Reloads the rows for the chosen type, all unchecked, unless this is an existing
            // record or no type is chosen. The content text is left as it is.
            if (!TempletcontentId.HasValue)//已有的类型不能修改所以不需要重新加载
            {
                if (TsTemplet != null)
                {
                    var sfield = SmsConnect.SearchSField(new TSField()
                    {
                        TempletId =
                            (long)(int) Enum.Parse(typeof (ALMERO.SvcModel.Sms.TempletType), TsTemplet)
                    });
                    TsFieldObc.Clear();
                    foreach (var temp in sfield)
                    {
                        var t = new SmsField {TsField = temp, IsCheck = false};
                        TsFieldObc.Add(t);

                    }
                }
            }
        }
        #endregion

        #region 命令
        /// <summary>
        /// 选择字段命令
        /// </summary>

        public GalaSoft.MvvmLight.Command.RelayCommand<object> fieldCommand
        {
            get { return new RelayCommand<object>(ExecSelectField); }
        }

        private void ExecSelectField(object obj)
        {
            var list = TsFieldObc;

            // Turns null or whitespace-only content into an empty string so Contains and += have a
            // string to work on.
            if (string.IsNullOrWhiteSpace(TsTempletcontent.Content))
            {
                TsTempletcontent.Content = "";
            }
            // A checked field's name is appended only if absent. An unchecked field's name is
            // removed by Replace, which drops every occurrence, including one typed by hand. Rows
            // are handled in list order, so with fields A and B checked on empty content the text
            // becomes "AB".
            foreach (var temp in list)
            {
                if (temp.IsCheck)
                {
                    if (!TsTempletcontent.Content.Contains(temp.TsField.FieldChinaName))
                        TsTempletcontent.Content += temp.TsField.FieldChinaName;
                }
                else
                {
                    if (TsTempletcontent.Content.Contains(temp.TsField.FieldChinaName))
                        TsTempletcontent.Content = TsTempletcontent.Content.Replace(temp.TsField.FieldChinaName, "");
                }

            }
        }

        // 补写：首次提交缺少 CbAllChecked，按调用方（AddTemplate.xaml 可选字段的全选框 IsChecked="{Binding CbAllChecked}"）写出：
        // 勾上或去掉全部字段，再按勾选同步模板内容（ExecSelectField）。
        private bool _cbAllChecked;

        /// <summary>
        /// Select-all toggle: sets IsCheck on every row, then runs ExecSelectField so the content
        /// gains or loses all field names in one pass.
        /// </summary>
        public bool CbAllChecked
        {
            get { return _cbAllChecked; }
            set
            {
                _cbAllChecked = value;
                RaisePropertyChanged("CbAllChecked");
                foreach (var temp in TsFieldObc)
                {
                    temp.IsCheck = value;
                }
                ExecSelectField(null);
            }
        }

        #endregion
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(TSTempletcontent tsTempletcontent)
        {
            // An Id means an existing record. It is reloaded from the service, the passed object
            // is kept if the search finds nothing, and editing is locked.
            TempletcontentId = tsTempletcontent.Id;
            if (TempletcontentId.HasValue)
            {
                var tsTempletcontentc = SmsConnect.SearchSTempletContent(new TSTempletcontent(){Id = TempletcontentId});
                if (tsTempletcontentc.Any())
                {
                    TsTempletcontent = tsTempletcontentc[0];
                }
                CanEdit = false;
            }
            // Type names are appended to whatever the list already holds.
            Enum.GetNames(typeof(ALMERO.SvcModel.Sms.TempletType)).ToList().ForEach(x =>
            {
                TsTempletObc.Add(x);
            });
            // A null TempletId means no type yet. The first enum name is chosen, which sets
            // TempletId through the TsTemplet setter, and its fields are listed unchecked.
            // Otherwise the stored type's name is selected and selectField checks the fields
            // already in the text.
            if (TsTempletcontent.TempletId == null)
            {
                TsTemplet = TsTempletObc[0];
                var sfield = SmsConnect.SearchSField(new TSField() { TempletId = (long)(int)Enum.Parse(typeof(ALMERO.SvcModel.Sms.TempletType), TsTemplet) });
                TsFieldObc.Clear();
                foreach (var temp in sfield)
                {
                    var t = new SmsField { TsField = temp, IsCheck = false };
                    TsFieldObc.Add(t);
                }
            }
            else
            {
                // Maps the stored number back to its enum name. Setting TsTemplet then writes the
                // same value into TempletId again.
                TsTemplet = TsTempletObc.First(x => x == Enum.GetName(typeof(ALMERO.SvcModel.Sms.TempletType), TsTempletcontent.TempletId));
                selectField(TsTempletcontent);
            }

        }

        //编辑模式勾选字段
        public void selectField(TSTempletcontent tsTempletcontent)
        {
            // Rebuilds the rows for the record's type. A row is checked when its FieldChinaName
            // occurs anywhere in the content; empty or whitespace content leaves every row
            // unchecked. The test is a plain substring match, so a name inside longer text also
            // counts.
            var sfield = SmsConnect.SearchSField(new TSField() { TempletId = tsTempletcontent.TempletId });
            TsFieldObc.Clear();
            foreach (var temp in sfield)
            {
                var t = new SmsField { TsField = temp};
                if (string.IsNullOrWhiteSpace(tsTempletcontent.Content))
                {
                    t.IsCheck = false;
                }
                
                else if (tsTempletcontent.Content.Contains(temp.FieldChinaName))
                {
                    t.IsCheck = true;
                }
                else
                {
                    t.IsCheck = false;
                }
                TsFieldObc.Add(t);
            }
        }
        /// <summary>
        /// 保存短信
        /// </summary>
        /// <returns></returns>
       public bool Save()
        {
            // Checks name, type and content in that order and shows only the first warning it
            // finds. UpdateSTempletContent's bool result then selects the success or failure
            // notice. Any exception is shown and reported as false instead of propagating.
            try
            {
                if (string.IsNullOrWhiteSpace(TsTempletcontent.TempletName))
                {
                    NotificationShow.ShowWarningBox(SmsConstants.TEMNAMENOTNULL);
                    return false;
                }
                if (TsTemplet == null)
                {
                    NotificationShow.ShowWarningBox(SmsConstants.TEMTYPEOTNULL);
                    return false;
                }
                if (string.IsNullOrWhiteSpace(TsTempletcontent.Content))
                {
                    NotificationShow.ShowWarningBox(SmsConstants.ContentNULL);
                    return false;
                }

                if (SmsConnect.UpdateSTempletContent(TsTempletcontent))
                {
                    NotificationShow.ShowSuccessBox(SmsConstants.SUCCESS);

                    return true;
                }
                NotificationShow.ShowErrorBox(SmsConstants.Failure);
                return false;
            }
            catch (Exception ex)
            {
                NotificationShow.ShowErrorBox(ex.Message);
                return false;
            }
            
        }
    
    }
}

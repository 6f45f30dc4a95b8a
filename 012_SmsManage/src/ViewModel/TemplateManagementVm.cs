/*
 * Lists SMS template contents, optionally narrowed to one template type, and deletes a content
 * only when no template refers to it. Refresh fills the type choices with SmsConstants.All first.
 * Assigning SelectTsTemplet runs Fifter, which queries SmsConnect.SearchSTempletContent and wraps
 * each result with its type name. After a successful delete, Delete reloads the list through
 * Fifter.
 */
using System;
using System.Linq;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Shared.BaseModel;

using MELREVIO.Shared.Utils;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Controls.NotificationShowMessage;
using System.Collections.ObjectModel;

using SmsManage.ServiceConnect;

namespace SmsManage.ViewModel
{
    /// <summary>
    /// 短信模板管理
    /// </summary>
    public class TemplateManagementVm : BaseViewModel
    {
        #region 选择
        public TemplateManagementVm()
        {
            Refresh();
        }
        /// <summary>
        /// The first entry is selected only when nothing is selected yet. That assignment is what
        /// loads the list at construction, so a later Refresh that keeps the selection does not
        /// reload it.
        /// </summary>
        public void Refresh()
        {
            TsTempletObc.Clear();
            Enum.GetNames(typeof(ALMERO.SvcModel.Sms.TempletType)).ToList().ForEach(x => { TsTempletObc.Add(x); });
            TsTempletObc.Insert(0, SmsConstants.All);
            if (string.IsNullOrEmpty(SelectTsTemplet))
            {
                SelectTsTemplet = TsTempletObc[0];

            }
        }
        public void Fifter()
        {

            // "全部" sends TempletId null; any other value must be a TempletType name, or Enum.Parse
            // throws.
            long? id = SelectTsTemplet == "全部" ? null : (long?)(int)Enum.Parse(typeof(ALMERO.SvcModel.Sms.TempletType), SelectTsTemplet);
            var cc = SmsConnect.SearchSTempletContent( new TSTempletcontent()
             {
                 TempletId = id
             } );
            TsTempletcontentObc.Clear();
            cc.ToList().ForEach(x =>
                {
                    Model.TempletContent templetContent = new Model.TempletContent();
                    var node = x;
                    templetContent.TsTempletcontent = node;
                    // TempletName is null when the content's TempletId has no name among the
                    // loaded choices.
                    templetContent.TempletName = TsTempletObc.FirstOrDefault(y => y == System.Enum.GetName(typeof(ALMERO.SvcModel.Sms.TempletType), node.TempletId));
                    TsTempletcontentObc.Add(templetContent);
                });
            SumCount = TsTempletcontentObc.Count;
        }

        #endregion
        #region 属性绑定
        string _selectTsTemplet;
        public string SelectTsTemplet
        {
            get { return _selectTsTemplet; }
            set
            {
                // Every assignment reloads the list, including the first one made by Refresh.
                _selectTsTemplet = value;
                RaisePropertyChanged("SelectTsTemplet");
                Fifter();
            }
        }
        ObservableCollection<string> _tsTempletObc;
        public ObservableCollection<string> TsTempletObc
        {
            get { return _tsTempletObc ?? (_tsTempletObc = new ObservableCollection<string>()); }
            set
            {
                _tsTempletObc = value;
                RaisePropertyChanged("TsTempletObc");
            }
        }

        Model.TempletContent _selecTempletContent;
        public Model.TempletContent SelecTempletContent
        {
            get { return _selecTempletContent ?? (_selecTempletContent = new Model.TempletContent()); }
            set
            {
                _selecTempletContent = value;
                RaisePropertyChanged("SelecTempletContent");
            }
        }
        int _sumCount;
        public int SumCount
        {
            get { return _sumCount; }
            set
            {
                _sumCount = value;
                RaisePropertyChanged("SumCount");
            }
        }
        ObservableCollection<Model.TempletContent> _tsTempletcontentObc;
        public ObservableCollection<Model.TempletContent> TsTempletcontentObc
        {
            get { return _tsTempletcontentObc ?? (_tsTempletcontentObc = new ObservableCollection<Model.TempletContent>()); }
            set
            {
                _tsTempletcontentObc = value; RaisePropertyChanged("TsTempletcontentObc");
            }
        }

        #endregion

        public void Delete(TSTempletcontent tsTempletcontent)
        {
            try
            {
                // A content still referenced by any template through ContentId is kept and a
                // warning is shown; only unreferenced content goes to DeleteSTempletContent.
                if (SmsConnect.SearchSTemplet(new TSTemplet() { ContentId = tsTempletcontent.Id }).Count >= 1)
                {
                    NotificationShow.ShowWarningBox(SmsConstants.SMSDelete);
                }
                else
                {
                    if (SmsConnect.DeleteSTempletContent(tsTempletcontent))
                    {
                        NotificationShow.ShowSuccessBox(SmsConstants.SUCCESS);
                        Fifter();
                    }
                    else
                    {
                        NotificationShow.ShowErrorBox(SmsConstants.Failure);
                    }
                }
            }
            catch (Exception ex)
            {
                NotificationShow.ShowErrorBox(ex.Message);
            }
        }
    }
}

/*
 * Backs a screen that lists SMS template contents filtered by template type. Each assignment to
 * SelectTsTemplet queries ServiceConnect.SmsConnect again through Fifter. Fifter wraps each
 * returned TSTempletcontent in a TempletContent whose type name is looked up in TsTempletObc.
 * Refresh rebuilds the type list and selects its first entry only when nothing is selected yet,
 * which in the constructor starts the first query. Delete refuses to remove content that a
 * template still points to, and reloads the list after a successful removal.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Server.Models.Utils;
using Model.SmsModels;
using SmsManagement.Bussiness;

namespace SmsManagement.ViewModel
{
    public class TemplateManagementVm : BaseViewModel
    {

        #region 根目錄

        #region 根目錄

        /// <summary>
        /// 模板类型
        /// </summary>
        private string _selectTsTemplet;

        /// <summary>
        /// 模板类型
        /// </summary>
        public string SelectTsTemplet
        {
            get { return _selectTsTemplet; }
            set
            {
                _selectTsTemplet = value;
                this.RaisePropertyChanged("SelectTsTemplet");
                // Runs on every assignment, even of the same value. A value other than "全部" must
                // be a TempletType name, because Enum.Parse throws otherwise and nothing here
                // catches it.
                Fifter();
            }
        }



        /// <summary>
        /// 模板类型
        /// </summary>
        private ObservableCollection<string> _tsTempletObc;

        /// <summary>
        /// 模板类型
        /// </summary>
        public ObservableCollection<string> TsTempletObc
        {
            get
            {
                return _tsTempletObc ?? (_tsTempletObc = new ObservableCollection<string>());
            }
            set
            {
                _tsTempletObc = value;
                this.RaisePropertyChanged("TsTempletObc");
            }
        }

        /// <summary>
        /// 选中的模板内容
        /// </summary>
        private TempletContent _selecTempletContent;

        /// <summary>
        /// 获取或设置选中的模板内容
        /// </summary>
        public TempletContent SelecTempletContent
        {
            // Created on first read, so a binding never receives null.
            get { return _selecTempletContent ?? (_selecTempletContent = new TempletContent()); }
            set
            {
                _selecTempletContent = value;
                RaisePropertyChanged("SelecTempletContent");
            }
        }

        /// <summary>
        /// 模板内容
        /// </summary>
        private ObservableCollection<TempletContent> _tsTempletcontentObc;

        /// <summary>
        /// 模板内容
        /// </summary>
        public ObservableCollection<TempletContent> TsTempletcontentObc
        {
            get
            {
                return _tsTempletcontentObc ?? (_tsTempletcontentObc = new ObservableCollection<TempletContent>());
            }
            set
            {
                _tsTempletcontentObc = value;
                this.RaisePropertyChanged("TsTempletcontentObc");
            }
        }

        /// <summary>
        /// 初始化刷新
        /// </summary>
        public TemplateManagementVm()
        {
            DisPlayName = "模板管理";
            Refresh();

        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            TsTempletObc.Clear();
            Enum.GetNames(typeof(TempletType)).ToList().ForEach(x => TsTempletObc.Add(x));
            TsTempletObc.Insert(0, Constants.Orderdate7);
            // A selection already made is kept, so a later Refresh rebuilds the type list without
            // querying again.
            if (string.IsNullOrEmpty(SelectTsTemplet))
            {
                SelectTsTemplet = TsTempletObc[0];
            }

        }


        /// <summary>
        /// 筛选
        /// </summary>
        public void Fifter()
        {
            #region 获取条件参数
            long? tempType = null;
            // Only the literal "全部" drops the filter. Otherwise the enum value is cast to int,
            // then widened to long? for TempletId.
            tempType = SelectTsTemplet == "全部" ? null : (long?)(int)Enum.Parse(typeof(TempletType), SelectTsTemplet);
            #endregion
            var tempContents = ServiceConnect.SmsConnect.SearchSTempletContent(new TSTempletcontent() { TempletId = tempType });
            TsTempletcontentObc.Clear();
            foreach (var tempCorintent in tempContents)
            {
                var corintent = new TempletContent();
                var tempCorintent1 = tempCorintent;
                corintent.TsTempletcontent = tempCorintent1;
                // Matches the type name from TempletId against the list. FirstOrDefault leaves
                // TempletName null when the name is absent.
                corintent.TempletName = TsTempletObc.FirstOrDefault(x => x == Enum.GetName(typeof(TempletType), tempCorintent1.TempletId));
                TsTempletcontentObc.Add(corintent);
            }

        }


        #endregion


        #endregion

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete(TSTempletcontent tsTempletcontent)
        {
            try
            {
                // Looks up templates that point to this content; the check below blocks deletion
                // when any template is found.
                var tsTemplets = ServiceConnect.SmsConnect.SearchSTemplet(new TSTemplet() { ContentId = tsTempletcontent.Id });
                if (tsTemplets.Count > 0) //模板内容仍被模板引用时,不能删除
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SMSDelete });
                    return;
                }

                var flag = ServiceConnect.SmsConnect.DeleteSTempletContent(tsTempletcontent);
                if (flag)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                    // Refresh reloads the list only when no type is selected yet; the list is then
                    // queried again for the current selection.
                    Refresh();
                    Fifter();
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
                }
            }
            catch (Exception ex)
            {
                // Errors from any of the three service calls end up here and are shown as a
                // message. If the reference check throws, the delete call is never reached.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = ex.Message });
            }
        }

    }
}

/*
 * Lets the user pick one union from those matching a set of relation codes. The constructor turns
 * the codes into a single quoted filter, Refresh loads the matching unions asynchronously into
 * UnionList, and Save hands back the RelaCode of the chosen entry. CanSave goes true only when a
 * non-null union is selected, and drops back on a null selection or when a reload returns an empty
 * list.
 */
using Common.ViewModelBase;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Server.NewModel.User;
using System;
using System.ComponentModel;
using MELREVIO.Client.Services;
using Common;

namespace RoomManager.ViewModel
{
    public class ChooseUnionViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Query filter built once in the constructor and reused by every Refresh.
        /// </summary>
        private Hashtable param;
        public ChooseUnionViewModel(List<string> relaCode)
        {
            CanSave = false;
            param = new Hashtable();
            var getrela = string.Empty;
            // Duplicates are dropped and each code is wrapped in single quotes, so codes A, B, A
            // become 'A','B' once the trailing comma is trimmed; an empty list gives an empty
            // string.
            foreach (var item in relaCode.Distinct())
            {
                getrela = getrela + "'" + item + "',";
            }
            param.Add("RelaCode", getrela.TrimEnd(','));
            Refresh();
        }
        public void Refresh()
        {
            IsBusy = true;
            AsyncLoadData h = new AsyncLoadData();
            // The first delegate fetches the unions, and the second clears IsBusy once loading has
            // finished.
            h.LoadData(() =>
            {
                UnionList = ServiceConnect.UserConnect.SearchUnion(param);
            }, () =>
            {
                IsBusy = false;
            });
        }
        public string Save()
        {
            // With nothing selected, the SelectUnion getter supplies a fresh empty UnionSelection,
            // so this returns that object's RelaCode rather than throwing.
            return SelectUnion.RelaCode;
        }
        #region  页面属性
        private ObservableCollection<UnionSelection> _unionlist;
        private UnionSelection _selectUnion;
        public ObservableCollection<UnionSelection> UnionList
        {
            get
            {
                if (_unionlist == null)
                {
                    _unionlist = new ObservableCollection<UnionSelection>();
                }
                return _unionlist;
            }
            set
            {
                _unionlist = value;
                RaisePropertyChanged("UnionList");
                // An empty result leaves nothing to choose, so saving is turned off even if a
                // selection was made earlier.
                if (_unionlist.Count == 0)
                {
                    this.CanSave = false;
                }
            }
        }
        public UnionSelection SelectUnion
        {
            get
            {
                if (_selectUnion == null)
                {
                    _selectUnion = new UnionSelection();
                }
                return _selectUnion;
            }
            set
            {
                _selectUnion = value;
                RaisePropertyChanged("SelectUnion");
                if (_selectUnion != null)
                {
                    this.CanSave = true;
                }
                else
                {
                    this.CanSave = false;
                }
            }
        }
        #endregion
        #region  保存
        private bool _cansave;
        public bool CanSave
        {
            get { return _cansave; }
            set
            {
                _cansave = value;
                RaisePropertyChanged("CanSave");
            }
        }
        #endregion

    }
}

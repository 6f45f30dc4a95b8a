/*
 * Builds a two-level tree of payment methods for a selection dialog and returns the checked
 * entries to the caller. Refresh fetches settlements from the server, drops one code, and prepends
 * eight fixed categories that have ParentCode "0". It then turns every entry into a SettlementTree
 * node, checked when its code is in the caller's list. BindSettle nests these flat nodes under a
 * synthetic root, and FindDownwardRolePerm locates each node's parent. SaveCom rebuilds the
 * caller's list from the checked leaf nodes and broadcasts it on the "SelectBusiness" token.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ALMERO.Common.Control;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.CommonWindows.View;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.CommonWindows.ViewModel {
    public class SelectBusinessVm : BaseViewModel {
        /// <summary>
        /// This is the same list object the caller passed in, so clearing and refilling it in
        /// SaveCom also changes the caller's list.
        /// </summary>
        private List<THSettlement> RealList;

        public SelectBusinessVm(List<THSettlement> realList) {
            this.RealList = realList;
            // Must be set before Refresh runs, which only matches codes when it is above zero; an
            // empty caller list therefore leaves every node unchecked.
            this.HasSelect = RealList.Count;
            Refresh();
        }

        /// <summary>
        /// Counts only the server entries left after the "YW-JS-DJJ" removal, before the fixed
        /// categories are inserted; e.g. 12 fetched entries including that code give 11, while
        /// SettlementList ends with 19.
        /// </summary>
        public int SettleCount = 0;

        private int _HasSelect;
        public int HasSelect {
            get { return _HasSelect; }
            set { _HasSelect = value; RaisePropertyChanged("HasSelect"); }
        }

        private int _NeedSelect;
        public int NeedSelect {
            get { return _NeedSelect; }
            set { _NeedSelect = value; RaisePropertyChanged("NeedSelect"); }
        }

        private ObservableCollection<THSettlement> _SettlementList;
        public ObservableCollection<THSettlement> SettlementList {
            get { return _SettlementList ?? (_SettlementList = new ObservableCollection<THSettlement>()); }
            set { _SettlementList = value; RaisePropertyChanged("SettlementList"); } }

        private ObservableCollection<SettlementTree> _TreeSettlementList;
        public ObservableCollection<SettlementTree> TreeSettlementList {
            get { return _TreeSettlementList ?? (_TreeSettlementList = new ObservableCollection<SettlementTree>()); }
            set { _TreeSettlementList = value; RaisePropertyChanged("TreeSettlementList"); } }


        private ObservableCollection<SettlementTree> _OutTreeSettlementList;
        public ObservableCollection<SettlementTree> OutTreeSettlementList {
            get { return _OutTreeSettlementList ?? (_OutTreeSettlementList = new ObservableCollection<SettlementTree>()); }
            set { _OutTreeSettlementList = value; RaisePropertyChanged("OutTreeSettlementList"); } }

        private RelayCommand _saveCommand;
        public ICommand SaveCommand {
            get {
                return _saveCommand ?? (_saveCommand = new RelayCommand(
                    (param) => SaveCom()));
            }
        }

        /// <summary>
        /// Starts true and is cleared by any unchecked node in Refresh; BindSettle copies it into
        /// the root node's IsSelected.
        /// </summary>
        private bool isAllSelected = true;
        private void Refresh() {
            SettlementList.Clear();
            TreeSettlementList.Clear();
            SettlementList = CommonConnect.SearchHSettlementPayMethod(new THSettlement { Isqt = 1 });
            // Only the first entry with this code is removed; any duplicates stay.
            var s = SettlementList.Where(x => x.Code == "YW-JS-DJJ").FirstOrDefault();
            if (s != null) {
                SettlementList.Remove(s);
            }
            SettleCount = SettlementList.Count;
            // The fixed categories take indexes 0 to 7 ahead of the server entries and carry
            // ParentCode "0", which is the SettleCode of the root created in BindSettle, so they
            // become its direct children.
            SettlementList.Insert(0, new THSettlement {
                Id = 1,
                ParentCode = "0",
                Code = "ZFFS-XJ",
                Name = "现金"
            });
            SettlementList.Insert(1, new THSettlement {
                Id = 2,
                ParentCode = "0",
                Code = "ZFFS-YHK",
                Name = "银行卡"
            });
            SettlementList.Insert(2, new THSettlement {
                Id = 3,
                ParentCode = "0",
                Code = "ZFFS-HYK",
                Name = "会员卡"
            });
            SettlementList.Insert(3, new THSettlement {
                Id = 4,
                ParentCode = "0",
                Code = "ZFFS-YSQ",
                Name = "预授权"
            });
            SettlementList.Insert(4, new THSettlement {
                Id = 5,
                ParentCode = "0",
                Code = "ZFFS-AliPay",
                Name = "支付宝"
            });
            SettlementList.Insert(5, new THSettlement {
                Id = 6,
                ParentCode = "0",
                Code = "ZFFS-WXinPay",
                Name = "微信"
            });
            SettlementList.Insert(6, new THSettlement {
                Id = 7,
                ParentCode = "0",
                Code = "ZFFS-DWGZ",
                Name = "挂账"
            });
            SettlementList.Insert(7, new THSettlement {
                Id = 8,
                ParentCode = "0",
                Code = "ZFFS-QT",
                Name = "其他"
            });
            foreach (var settle in SettlementList) {
                // A server entry without a ParentCode falls back to its PaymentMethod, so it
                // attaches under the category with that code; if no node has that code, BindSettle
                // leaves the entry out of the tree.
                if (string.IsNullOrWhiteSpace(settle.ParentCode)) {
                    settle.ParentCode = settle.PaymentMethod;
                }
                var n = new SettlementTree();
                // Matching is by Code alone, and the same rule applies to the fixed categories.
                if (HasSelect > 0 && RealList.Where(x => x.Code == settle.Code).Any()) {
                    n.IsSelected = true;
                } else {
                    n.IsSelected = false;
                    isAllSelected = false;
                }
                n.ParentCode = settle.ParentCode;
                n.SettleName = settle.Name;
                n.SettleCode = settle.Code;
                TreeSettlementList.Add(n);
            }

            OutTreeSettlementList = BindSettle(TreeSettlementList);
        }

        private THSettlement ConvertModel(SettlementTree st) {
            // Fixed categories (ParentCode "0") and unchecked nodes yield null, which SaveCom
            // skips; the copy carries only ParentCode, Name and Code.
            if (st.IsSelected == true && st.ParentCode != "0") {
                return new THSettlement() {
                    ParentCode = st.ParentCode,
                    Name = st.SettleName,
                    Code = st.SettleCode
                };
            }
            return null;
        }

        private ObservableCollection<SettlementTree> BindSettle(ObservableCollection<SettlementTree> nodes) {
            //创建树
            ObservableCollection<SettlementTree> root = new ObservableCollection<SettlementTree>(); //实例化节点树
            var top = new SettlementTree() {
                ParentCode = "-1",
                SettleCode = "0",
                SettleName = "营业项目",
                IsSelected = isAllSelected
            };//创建统一的根节点
            // This also inserts the root into TreeSettlementList; being first, it is placed in
            // root and can be found as a parent before any category is processed.
            nodes.Insert(0, top);
            // Each node goes under the first node whose SettleCode equals its ParentCode; e.g.
            // ParentCode "ZFFS-XJ" puts it under that fixed category, which in turn hangs under
            // the root through "0". Nodes with no parent found are dropped.
            for (int i = 0; i < nodes.Count; i++) { //循环所有项目   
                if ("-1".Equals(nodes[i].ParentCode)) { //如果当前节点为根节点                  
                    root.Add(nodes[i]); //将当前节点添加到根节点中  
                }
                else { //如果当前节点不是根节点则转向查找当前节点的父节点          
                    var f = FindDownwardRolePerm(nodes, nodes[i].ParentCode); //查找当前节点父节点函数 
                    if (f != null) { //如果找到父节点 
                        f.SettlementTreeList.Add(nodes[i]); //将当前节点添加到父节点中
                    }
                }   
            }   
            return root; //返回生成树    
        }
        /// <summary>
        /// The search is depth-first: it checks a node's SettleCode, then searches that node's
        /// children before the next sibling, and returns the first match or null.
        /// </summary>
        private SettlementTree FindDownwardRolePerm(ObservableCollection<SettlementTree> nodes, string parentCode) {
            if (nodes == null) {
                return null;
            }

            for (int i = 0; i < nodes.Count; i++) { //循环节点             
                if (nodes[i].SettleCode == parentCode) {  //如果找到父节点,返回父节点
                    return nodes[i];
                }
                else { //如果没有找到父节点,递归查找下级                
                    var retNode = FindDownwardRolePerm(nodes[i].SettlementTreeList, parentCode);//下级的查找                  
                    if (retNode != null) { //并返回父节点                         
                        return retNode;
                    }
                }
            }

            return null;
        }

        public void SaveCom() {
            RealList.Clear();
            // Index 0 is the synthetic root. Only its grandchildren, the entries under each
            // category, are read, so deeper nodes are never saved.
            foreach (var fa in OutTreeSettlementList[0].SettlementTreeList) {
                foreach (var ch in fa.SettlementTreeList) {
                    var m = ConvertModel(ch);
                    if (m != null) {
                        RealList.Add(m);
                    }
                }
            }
            Messenger.Default.Send<object>(RealList, "SelectBusiness");
        }
    }
}

/*
 * Builds the data behind a printable room-state report. Init loads building categories from the
 * room service, splits them into building and floor filter options, adds five fixed room-state
 * options and runs an unfiltered query. GetRoomStateModelList fetches the published rooms for the
 * current hotel and keeps those matching the checked options. It then groups them into one
 * TodayRoomStateModel per state, building and floor, each with sorted room numbers and a display
 * string that stars rooms returned by SelectYLRoom. The obc field is shared state: Init fills it
 * and the name lookups read it. Commands clear the checks, re-run the query and send a
 * FlowDocument to a printer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Common;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Commands;
using Model;
using RoomManager.Bussiness;

namespace RoomManager.ViewModel
{
   public  class RoomStatePrintViewModel : BaseViewModel, INotifyPropertyChanged
    {
       private ObservableCollection<string> _conditionList;
       /// <summary>
       /// Holds every building category returned for the hotel, buildings and floors alike, and is
       /// replaced wholesale by Init. Building2Name and Floor2Name resolve codes to titles against
       /// it.
       /// </summary>
       private ObservableCollection<BuildingCategory> obc = new ObservableCollection<BuildingCategory>();
       private ObservableCollection<ConditionsModel> _buildingList = new ObservableCollection<ConditionsModel>();
       private ObservableCollection<ConditionsModel> _floorList = new ObservableCollection<ConditionsModel>();
       private ObservableCollection<ConditionsModel> _roomStateList = new ObservableCollection<ConditionsModel>();
       
       /// <summary>
       /// Holds the current report rows. Each query that finds rooms reassigns it with a change
       /// notification; an empty result clears this collection instead.
       /// </summary>
       private ObservableCollection<TodayRoomStateModel> _roomStateModelList=new ObservableCollection<TodayRoomStateModel > ();
       private string _roomNoWidth="*";
       public RoomStatePrintViewModel()
       {
    
           // Init calls the room and user services, so constructing the view model performs server
           // requests.
           Init();
           
       }

       public void Init()
       {
           //获取楼栋数据
            obc =
               ServiceConnect.RoomConnect.SearchRBuilding(
                   new TRBuilding()
                   {
                       HotelCode = User.GetHotel().HotelCode
                   });
            // Categories whose ParentCode is "0" become building options; any other category
            // becomes a floor option.
            foreach (BuildingCategory buildingCate in obc)
            {
                if (buildingCate.ParentCode.Equals("0"))
                {
                    bool existence = false;
                    foreach (ConditionsModel cm in BuildingList)
                    {
                        // Buildings are de-duplicated by code, so two categories with the same
                        // code yield one option, built from the first one seen.
                        if (cm._ConditionCode.Equals(buildingCate.Code))
                        {
                            existence = true;
                        }
                    }
                    if (!existence)
                    {
                        BuildingList.Add(new ConditionsModel()
                        {
                            _ConditionCode = buildingCate.Code,
                            _ConditionTitile = buildingCate.Title,
                            _IsChecked = false
                        });  
                    }
                    
                }
                else
                {
                    bool existence = false;
                    foreach (ConditionsModel cm in FloorList)
                    {
                        // Floors are de-duplicated by title rather than code, so a floor with the
                        // same name in two buildings gives one option. The query matches floors by
                        // title too, so checking that option selects the floor in every building.
                        if (cm._ConditionTitile.Equals(buildingCate.Title))
                        {
                            existence = true;
                        }
                    }
                    if (!existence)
                    {  
                        //获取楼层数据
                       FloorList.Add(new ConditionsModel()
                        {
                            _ConditionCode = buildingCate.Code,
                            _ConditionTitile = buildingCate.Title,
                            _IsChecked = false
                        });
                     
                    }
                    
                }
            }

            //获取房态数据
            RoomStateList.Clear();
            // Five states are offered. OS, which StateCode2Name also knows, gets no option, so it
            // cannot be picked as a filter, but OS rooms still appear in unfiltered results.
            RoomStateList.Add(new ConditionsModel()
            {
                _ConditionCode = Common.Constants.VC,
                _ConditionTitile = StateCode2Name(Common.Constants.VC),
                _IsChecked = false
            });
            RoomStateList.Add(new ConditionsModel()
            {
                _ConditionCode = Common.Constants.VD,
                _ConditionTitile = StateCode2Name(Common.Constants.VD),
                _IsChecked = false
            });
            RoomStateList.Add(new ConditionsModel()
            {
                _ConditionCode = Common.Constants.OC,
                _ConditionTitile = StateCode2Name(Common.Constants.OC),
                _IsChecked = false
            });
            RoomStateList.Add(new ConditionsModel()
            {
                _ConditionCode = Common.Constants.OD,
                _ConditionTitile = StateCode2Name(Common.Constants.OD),
                _IsChecked = false
            });
            RoomStateList.Add(new ConditionsModel()
            {
                _ConditionCode = Common.Constants.OO,
                _ConditionTitile = StateCode2Name(Common.Constants.OO),
                _IsChecked = false
            });

            // Empty condition lists skip filtering entirely, so the initial report lists every
            // published room.
            GetRoomStateModelList(new ObservableCollection<ConditionsModel>(), new ObservableCollection<ConditionsModel>(), new ObservableCollection<ConditionsModel>());
       }

       /// <summary>
       /// 获取查询后的房态数据
       /// </summary>
       /// <param name="buildingList"></param>
       /// <param name="floorList"></param>
       /// <param name="roomStateList"></param>
       /// <returns></returns>
       private ObservableCollection<TodayRoomStateModel> GetRoomStateModelList(ObservableCollection<ConditionsModel> buildingList, ObservableCollection<ConditionsModel> floorList, ObservableCollection<ConditionsModel> roomStateList)
       {
           //根据条件过滤数据
           var v = from r in ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { HotelCode = User.GetHotel().HotelCode, Publish = 1 })
                   orderby r.Floor
                   orderby r.Building
                   orderby r.RoomStateCode
                   select r;

           // Each orderby in the query above re-sorts the whole sequence, so RoomStateCode ends up
           // as the primary key. With a stable in-memory sort such as LINQ to Objects', ties keep
           // Building order and then Floor order, so rooms sharing state, building and floor sit
           // together.
           List<TRRoom> roomList = v.ToList();
           
           // Filtering runs whenever any list has items, even if nothing is checked. In that case
           // each stage falls back to the full list and the intersection keeps every room.
           if (buildingList.Count()!=0 || floorList.Count()!=0 || roomStateList.Count()!=0)
           {
               #region hahhaha
               List<TRRoom> l1 = new List<TRRoom>();
               bool hasIsChecked = false;
               // Each stage takes the union of rooms matching any checked option in its list, or
               // all rooms when none is checked. The three stages are then intersected, so options
               // are OR-ed within a list and AND-ed across lists.
               foreach (ConditionsModel cm in buildingList)
               {
                   if (cm._IsChecked)
                   {
                       hasIsChecked = true;
                       foreach (TRRoom r in roomList.Where(r => r.Building.Equals(cm._ConditionCode)).ToList())
                       {
                           l1.Add(r);
                       }
                   }
               }
               if (!hasIsChecked)
               {
                   l1 = roomList;
               }

               List<TRRoom> l2 = new List<TRRoom>();
               hasIsChecked = false;
               foreach (ConditionsModel cm in floorList)
               {
                   if (cm._IsChecked)
                   {
                       hasIsChecked = true;
                       // A room's floor code is turned into its title through obc and compared
                       // with the option's title, not its code.
                       foreach (TRRoom r in roomList.Where(r => Floor2Name(r.Floor).Equals(cm._ConditionTitile)).ToList())
                       {
                           l2.Add(r);
                       }
                   }
               }
               if (!hasIsChecked)
               {
                   l2 = roomList;
               }

               List<TRRoom> l3 = new List<TRRoom>();
               hasIsChecked = false;
               foreach (ConditionsModel cm in roomStateList)
               {
                   if (cm._IsChecked)
                   {
                       hasIsChecked = true;
                       foreach (TRRoom r in roomList.Where(r => r.RoomStateCode.Equals(cm._ConditionCode)).ToList())
                       {
                           l3.Add(r);
                       }
                   }
               }
               if (!hasIsChecked)
               {
                   l3 = roomList;
               }

               // Intersect uses TRRoom's default equality. All three lists hold references taken
               // from roomList, so each room matches itself, and Intersect also drops duplicates.
               // Example: checking buildings A and B and state VD keeps only rooms with state VD
               // in A or B.
               roomList = l1.Intersect(l2).Intersect(l3).ToList();
               #endregion
           }

           // An empty result clears the existing collection in place and returns it, raising no
           // RoomStateModelList change; the collection's own notifications reach bound views.
           if (roomList.Count() <= 0)
           {
               RoomStateModelList.Clear();
               return RoomStateModelList;
           }

           //预离房
           IList<Hashtable> rList= ServiceConnect.UserConnect.SelectYLRoom(new TUOrder() { Hotelcode = User.GetHotel().HotelCode });
           // Only the room_no values are kept. Each room number string is later looked up here
           // with object equality, so a match needs an equal string value.
           List<object> r2List= rList.Select(x => x["room_no"]).ToList();
       
           ObservableCollection<TodayRoomStateModel> treList = new ObservableCollection<TodayRoomStateModel>();
           // The loop consumes roomList as it goes: each processed group is removed, and count is
           // stepped back so the same index is read again. Rooms with an empty building or floor
           // title stay in the list and produce no row. Only such rooms remain before count, and
           // since they share no building and floor with a titled room, removals in the inner scan
           // never shift roomList[count].
           for (int count = 0; count < roomList.Count(); count++)
           {
               TodayRoomStateModel trsm = new TodayRoomStateModel();
               trsm.RoomState = roomList[count].RoomStateCode;
               trsm.RoomStateTitle = StateCode2Name(roomList[count].RoomStateCode);
               trsm.Building = roomList[count].Building;
               trsm.BuildingTitle = Building2Name(roomList[count].Building);
               trsm.Floor = roomList[count].Floor;
               trsm.FloorTitle = Floor2Name(roomList[count].Floor);



               if (!(string.IsNullOrEmpty(trsm.BuildingTitle) || string.IsNullOrEmpty(trsm.FloorTitle)))
               {
                   for (int rc = 0; rc < roomList.Count(); rc++)
                   {
                       // A room joins the group when its state, building and floor all equal the
                       // current room's. The Id check keeps the current room out, since it is
                       // added after the scan. Removing at rc and decrementing rc keeps the scan
                       // from skipping the element that shifts into place.
                       if (roomList[rc].Building.Equals( roomList[count].Building) && roomList[rc].Floor.Equals( roomList[count].Floor) && roomList[rc].RoomStateCode.Equals( roomList[count].RoomStateCode))
                       {
                           if (!roomList[rc].Id.Equals(roomList[count].Id))
                           {
                               trsm.RoomNoList.Add(roomList[rc].RoomNo);
                               roomList.RemoveAt(rc);
                               rc--;
                           }
                       }
                   }
                   trsm.RoomNoList.Add(roomList[count].RoomNo);

                   //对房间排序
                 
                   ObservableCollection<string> aa = new ObservableCollection<string>();     
                    // Room numbers are sorted as strings, not numbers: for example 102, 1001 and
                    // 99 come out as 1001, 102, 99.
                    aa = trsm.RoomNoList.Copy();
                    trsm.RoomNoList.Clear();
                   
                   aa.OrderBy(a=>a).ToList().ForEach(p=>{ trsm.RoomNoList.Add(p); });
                  

                  
                   

                   trsm.RoomCount = trsm.RoomNoList.Count();
                   // The current room is removed last, and count-- makes the next pass look at
                   // whatever shifted into this index.
                   roomList.RemoveAt(count);
                   count--;

                   // Rooms found in the SelectYLRoom result are written as 【★n】 and the others as
                   // 【n】, in sorted order. For example, 101 and 102 with only 102 listed give
                   // 【101】【★102】.
                   foreach (string s in trsm.RoomNoList )
                   {
                       if (r2List.Contains(s))
                       {
                           trsm.RoomStr += "【★"  + s + "】";
                       }
                       else
                       {
                           trsm.RoomStr += "【" + s + "】";
                       }
                   }
                    
                   treList.Add(trsm);
               } 
           }

           // The new collection replaces the property and raises a change notification, so bound
           // views rebind.
           RoomStateModelList = treList;
           return RoomStateModelList;
       }

       /// <summary>
       /// Returns the Title of the last category in obc whose Code equals p, or an empty string
       /// when none matches.
       /// </summary>
       private string Building2Name(string p)
       {
           string r = string.Empty;
           if ( obc.LastOrDefault(ob => ob.Code.Equals(p)) != null)
           {
               r = obc.LastOrDefault(ob => ob.Code.Equals(p)).Title;
           }
           return r;
       }

       /// <summary>
       /// Runs the same lookup as Building2Name, since floors live in obc as well. An empty result
       /// makes GetRoomStateModelList skip the room.
       /// </summary>
       private string Floor2Name(string p)
       {
           string r = string.Empty;
           if (obc.LastOrDefault(ob => ob.Code.Equals(p)) != null)
           {
               r = obc.LastOrDefault(ob => ob.Code.Equals(p)).Title;
           }
           return r;
       }

       /// <summary>
       /// Maps each known state constant to its display label and returns an empty string for any
       /// other code. The cases use when guards, so the constants are compared at run time.
       /// </summary>
       private string StateCode2Name(string p)
       {
           string r = string.Empty;
           switch (p)
           {
               case var _ when p == Common.Constants.VC:
                   r = "空净";
                   break;
               case var _ when p == Common.Constants.VD:
                   r = "空脏";
                   break;
               case var _ when p == Common.Constants.OC:
                   r = "住净";
                   break;
               case var _ when p == Common.Constants.OD:
                   r = "住脏";
                   break;
               case var _ when p == Common.Constants.OO:
                   r = "维修";
                   break;
               case var _ when p == Common.Constants.OS:
                   r = "锁房";
                   break;
               default:
                   break;
           }
           return r;
       }
       #region 命令

       /// <summary>
       /// 清理条件命令
       /// </summary>
       public DelegateCommand ClearConditonCommand
       {
           get
           {
               // Each read of the property builds a new DelegateCommand. CanExecClearConditon
               // always returns true, so the command is always enabled.
               return new DelegateCommand(ExecClearConditon, CanExecClearConditon);
           }
       }
       /// <summary>
       /// Only unchecks the options. The report is not re-queried, so the current rows stay until
       /// the next query.
       /// </summary>
       private void ExecClearConditon()
       {
           #region hahhaha
           foreach (ConditionsModel cm in BuildingList)
           {
               cm._IsChecked = false;
           }
           foreach (ConditionsModel cm in FloorList)
           {
               cm._IsChecked = false;
           }
           foreach (ConditionsModel cm in RoomStateList)
           {
               cm._IsChecked = false;
           }
           #endregion
       }
       /// <summary>
       /// 清理条件命令
       /// </summary>
       /// <returns></returns>
       private bool CanExecClearConditon()
       {
           return true;
       }

       /// <summary>
       /// 查询命令
       /// </summary>
       public DelegateCommand QueryCommand
       {
           get
           {
               // Each read creates a new command. The query result reaches the view through
               // RoomStateModelList, which GetRoomStateModelList updates itself.
               return new DelegateCommand(ExecQuery, CanExecQuery);
           }
       }
       private void ExecQuery()
       {
           #region hahhaha

           GetRoomStateModelList(BuildingList, FloorList, RoomStateList);
           #endregion
       }

       /// <summary>
       /// Runs the same query as QueryCommand, for callers that want the rows returned directly.
       /// </summary>
       public ObservableCollection<TodayRoomStateModel> SearchData()
       {
           return GetRoomStateModelList(BuildingList, FloorList, RoomStateList);
       }

       /// <summary>
       /// 查询命令
       /// </summary>
       /// <returns></returns>
       private bool CanExecQuery()
       {
           return true;
       }

       /// <summary>
       /// 打印命令
       /// </summary>
       public DelegateCommand<object> PrintCommand
       {
           get
           {
               return new DelegateCommand<object>(ExecPrint, CanExecPrint);
           }
       }
       /// <summary>
       /// Expects the command parameter to be a FlowDocument. The column width of 950
       /// device-independent units is set before the dialog opens, so it stays even if printing is
       /// cancelled. The document is paginated through IDocumentPaginatorSource and printed with
       /// the job description "RoomState".
       /// </summary>
       private void ExecPrint(object o)
       {
           System.Windows.Controls.PrintDialog pd = new PrintDialog();
           FlowDocument fd = o as FlowDocument;
           fd.ColumnWidth = 950;
           if (pd.ShowDialog() == true)
           {
               DocumentPaginator dp = ((IDocumentPaginatorSource)fd).DocumentPaginator;
               pd.PrintDocument(dp, "RoomState");
           }

       }
       /// <summary>
       /// 打印命令
       /// </summary>
       /// <param name="o"></param>
       /// <returns></returns>
       private bool CanExecPrint(object o)
       {
           return true;
       }
       #endregion
   
       #region 属性
       /// <summary>
       /// 楼栋集
       /// </summary>
        public ObservableCollection<ConditionsModel> BuildingList
       {
            get
            {
                return _buildingList;
            }
            set
            {
                // Each setter replaces the collection and raises a change notification, so bound
                // views switch to the new instance.
                _buildingList = value;
                this.RaisePropertyChanged("BuildingList");
            }
        }

       /// <summary>
       /// 楼层集
       /// </summary>
        public ObservableCollection<ConditionsModel> FloorList
       {
            get
            {
                return _floorList;
            }
            set
            {
                _floorList = value;
                this.RaisePropertyChanged("FloorList");
            }
        }

       /// <summary>
       /// 房态集
       /// </summary>
        public ObservableCollection<ConditionsModel> RoomStateList
       {
            get
            {
                return _roomStateList;
            }
            set
            {
                _roomStateList = value;
                this.RaisePropertyChanged("RoomStateList");
            }
        }

       /// <summary>
       /// 房态数据
       /// </summary>
        public ObservableCollection<TodayRoomStateModel> RoomStateModelList
        {
            get { return _roomStateModelList; }
            set
            {
                _roomStateModelList = value;
                // GetRoomStateModelList assigns this setter after every query that finds rooms.
                this.RaisePropertyChanged("RoomStateModelList");
            }
        }


       /// <summary>
       /// 条件名称集
      /// </summary>
        public ObservableCollection<string> ConditionList
       {
            get
            {
                return _conditionList;
            }
            set
            {  
                _conditionList = value;
                this.RaisePropertyChanged("ConditionList");
            }
        }

        public string RoomNoWidth
        {
            get { return _roomNoWidth; }
            // Starts as "*". The setter raises a change notification for RoomNoWidth on every
            // assignment.
            set { _roomNoWidth = value; this.RaisePropertyChanged("RoomNoWidth"); }
        }
       #endregion
       
    }
}

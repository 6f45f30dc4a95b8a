/*
 * Manages the rows of co-resident guests for a check-in. Each row is a TogetherModel holding a
 * guest, a TUTogether record and a certificate type chosen from hotel system constants. The
 * constructor builds rows from existing guests, or one blank row when there are none. Init,
 * AddInit and the Add methods append rows, and ChangeTogether and DeltTogether edit or remove
 * them. ReadID fills the first empty row, or a new one, from one of two sources chosen by the
 * hotel's police config: a two-step JiangXi police API exchange or a local ID card reader.
 * UploadJiangXiPublic sends the room and the guests' ID numbers to the same API on a background
 * thread.
 */
using Common;
using Common.Event;
using Common.InterfaceFile.ID;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Common;
using Constants = Common.Constants;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model.Common;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi;
using MELREVIO.Server.NewModel.ApiPolice;
using System.Threading;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model;
using log4net;

namespace CheckIn.ViewModel
{
    public class TogetherNewViewModel : BaseViewModel
    {
        #region 变量
        private static readonly ILog log = LogManager.GetLogger(typeof(TogetherNewViewModel));
        /// <summary>
        /// Holds the last guest read by ReadID. Each read overwrites it, and rows receive copies of
        /// its fields rather than the object itself.
        /// </summary>
        public TUGuest tempGuest;
        /// <summary>
        /// Set from the constructor argument through Copy.
        /// </summary>
        public TUGuest[] tempGuests;
        /// <summary>
        /// Backing field for TogetherObc, created on first access.
        /// </summary>
        private ObservableCollection<TogetherModel> _togetherObc;
        public bool iscancel = true;
        #endregion

        #region 构造函数

        /// <summary>
        /// An empty array yields one blank row from Init. Otherwise each non-null guest becomes a
        /// saved row and null entries are skipped. A null array throws at Any.
        /// </summary>
        public TogetherNewViewModel(TUGuest[] tuTogethers)
        {
            tempGuests = tuTogethers.Copy();
            if (!tuTogethers.Any())
            {
                Init();
            }
            else
            {
                // Certificate constants are fetched once here, and each row gets its own CertModel
                // objects built from them.
                ObservableCollection<THSysConstant> thSysConstants =
                ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Type = Constants.ZJ });
                foreach (TUGuest tuTogether in tuTogethers)
                {
                    if (tuTogether != null)
                    {
                        TogetherModel tgModel = new TogetherModel();
                        foreach (THSysConstant thSys in thSysConstants)
                        {
                            CertModel certModel = new CertModel();
                            certModel.CertType = thSys.SecondValue;
                            certModel.CertName = thSys.Name;
                            tgModel.CertModelList.Add(certModel);
                        }

                        tgModel.TuGuest = tuTogether;
                        // Find returns null when no constant's SecondValue equals the guest's
                        // CertType, which leaves the row with no selected certificate.
                        tgModel.CertModel =
                            tgModel.CertModelList.Find(x => x.CertType == tuTogether.CertType);
                        // Rows built from existing guests are marked saved; rows appended by Init
                        // and AddInit get false.
                        tgModel.IsSave = true;
                        TogetherObc.Add(tgModel);
                    }
                }
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// The source depends on the hotel config: an open config with the matching type name uses
        /// the police API, and anything else, including a null config, uses the local card reader.
        /// </summary>
        public void ReadID(int rowIndex)
        {
            string hotelCode = Common.User.GetHotel().HotelCode;
            var policetype = ServiceConnect.HotelConnect.Getconfig(ServiceConnect.HotelConnect.GetHaveconfigName(hotelCode),hotelCode);
            if(policetype != null && policetype.IsOpen && policetype.TypeName == "江西公安接口")
            {
                ///江西公安
                //遍历要上传的客史信息
                API jxPoliceAPI = new API();     //江西公安Api

                // The same order_num goes into both the call and the get request, which ties the
                // second request to the first.
                Guid gui = Guid.NewGuid();
                string ordernum = gui.ToString();       //唯一标识符

                requestCall jxInsertTrigger = new requestCall()         //插入触发信息--第一次连接请求
                {
                    method = "call",
                    order_num = ordernum,
                    time = DateTime.Now
                };
                response jxInsertResponse = jxPoliceAPI.call(policetype,jxInsertTrigger);     //发送插入触发请求

                // Any status other than 200 ends the method with no message and no row change.
                if (jxInsertResponse.status == 200)
                {
                    requestGet jxInsertGet = new requestGet()       //第二次请求获得
                    {
                        method = "get",
                        order_num = ordernum,
                        time = DateTime.Now
                    };
                    List<customer> jxCustomers = jxPoliceAPI.getCustomers(policetype,jxInsertGet);            //获得住客列表

                    if (jxCustomers == null)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "公安没有获取到旅客信息!" });
                    }
                    else
                    {
                        // Each returned customer is placed into the rows below in turn.
                        foreach (var item in jxCustomers)
                        {
                            tempGuest = new TUGuest();
                            tempGuest.Name = item.name;
                            tempGuest.CertNo = item.id_code;
                            tempGuest.Address = item.address;
                            // The nation name gets "族" appended before the lookup. A name with no
                            // matching entry leaves Nation unset, and an empty customer list leaves
                            // tempGuest as it was.
                            tempGuest.Nation = CommonFun.InitNation().Where(x => x.Nation == item.nation + "族").Select(x => x.NationId.ToString()).FirstOrDefault();
                            // A sex value of 1 stays 1; any other value becomes 2.
                            tempGuest.Sex = item.sex == 1 ? Convert.ToInt16("1") : Convert.ToInt16("2");
                            tempGuest.CertType = jxPoliceAPI.getIDCardType(item.id_type).ToString();
                            //从表格中读取信息到Togetherobc
                            //含有记录的情况下,而且读入的信息是一个人
                            if (TogetherObc.Count > 0 && tempGuest != null)
                            {
                                //判断所读取的人是否已经读入
                                int isread = 0;
                                foreach (TogetherModel tgModel in TogetherObc)
                                {
                                    // A guest counts as already read when both Name and CertNo
                                    // match an existing row.
                                    if (tgModel.TuGuest.Name == tempGuest.Name && tgModel.TuGuest.CertNo == tempGuest.CertNo)
                                    {
                                        isread = 1;
                                    }
                                }
                                //没有相同信息
                                if (isread != 1)
                                {
                                    int isLeftChange = 0;
                                    //顺序寻找左边的那人,找到第一个空的信息对象
                                    foreach (var m in TogetherObc)
                                    {
                                        // A row counts as empty only when both Name and CertNo are
                                        // null, so a row with just one of them set is passed over.
                                        if (m.TuGuest.Name == null && m.TuGuest.CertNo == null)
                                        {
                                            //找到下标
                                            int removeIndex = TogetherObc.IndexOf(m);
                                            TogetherObc[removeIndex].TuGuest.Name = tempGuest.Name;
                                            TogetherObc[removeIndex].TuGuest.CertNo = tempGuest.CertNo;
                                            TogetherObc[removeIndex].TuGuest.Address = tempGuest.Address;
                                            TogetherObc[removeIndex].TuGuest.Photo = tempGuest.Photo;
                                            TogetherObc[removeIndex].TuGuest.Nation = tempGuest.Nation;
                                            TogetherObc[removeIndex].TuGuest.Birthday = tempGuest.Birthday;
                                            // Fields go into the existing TuGuest in place; the
                                            // row's Together record and CertModel are left as they
                                            // were.
                                            TogetherObc[removeIndex].TuGuest.Sex = tempGuest.Sex == Convert.ToInt16("1") ? Convert.ToInt16("1") : Convert.ToInt16("2");

                                            isLeftChange = 1;
                                            break;
                                        }
                                    }
                                    //判断条件,没有相同信息并且有,左边有没读满人的时候,要加入左边
                                    if (isLeftChange != 1)
                                    {
                                        // Init appends a blank row with the default certificate,
                                        // which becomes the last index and receives the guest.
                                        Init();
                                        TogetherObc[TogetherObc.Count - 1].TuGuest.Nation = tempGuest.Nation;
                                        TogetherObc[TogetherObc.Count - 1].TuGuest.Name = tempGuest.Name;
                                        TogetherObc[TogetherObc.Count - 1].TuGuest.CertNo = tempGuest.CertNo;
                                        TogetherObc[TogetherObc.Count - 1].TuGuest.Address = tempGuest.Address;
                                        TogetherObc[TogetherObc.Count - 1].TuGuest.Photo = tempGuest.Photo;
                                        TogetherObc[TogetherObc.Count - 1].TuGuest.Birthday = tempGuest.Birthday;
                                        TogetherObc[TogetherObc.Count - 1].TuGuest.Sex = tempGuest.Sex == Convert.ToInt16("1") ? Convert.ToInt16("1") : Convert.ToInt16("2");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                string CardId = null;   //身份证信息

                //如果身份证阅读器没有被加载
                if (!IdInterface.FileExists())
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.IDFileNotExists });
                    return;
                }

                // When ReadCard returns null, the check below fails and no row changes.
                tempGuest = IdInterface.ReadCard(out CardId);      //读取身份证信息及照片
                
                //从表格中读取信息到Togetherobc
                //含有记录的情况下,而且读入的信息是一个人
                if (TogetherObc.Count > 0 && tempGuest != null)
                {
                    //判断所读取的人是否已经读入
                    int isread = 0;
                    foreach (TogetherModel tgModel in TogetherObc)
                    {
                        if (tgModel.TuGuest.Name == tempGuest.Name && tgModel.TuGuest.CertNo == tempGuest.CertNo)
                        {
                            isread = 1;
                        }
                    }
                    //没有相同信息
                    if (isread != 1)
                    {
                        // Example: with rows A (filled) and one empty row, reading B fills the
                        // empty row. Reading B again matches on Name and CertNo and changes
                        // nothing. Reading C finds no empty row, so Init appends a third row for
                        // C.
                        int isLeftChange = 0;
                        //顺序寻找左边的那人,找到第一个空的信息对象
                        foreach (var m in TogetherObc)
                        {
                            if (m.TuGuest.Name == null && m.TuGuest.CertNo == null)
                            {
                                //找到下标
                                int removeIndex = TogetherObc.IndexOf(m);
                                TogetherObc[removeIndex].TuGuest.Name = tempGuest.Name;
                                TogetherObc[removeIndex].TuGuest.CertNo = tempGuest.CertNo;
                                TogetherObc[removeIndex].TuGuest.Address = tempGuest.Address;
                                TogetherObc[removeIndex].TuGuest.Photo = tempGuest.Photo;
                                // This branch also copies Picture; the police branch does not.
                                TogetherObc[removeIndex].TuGuest.Picture = tempGuest.Picture;
                                TogetherObc[removeIndex].TuGuest.Nation = tempGuest.Nation;
                                TogetherObc[removeIndex].TuGuest.Birthday = tempGuest.Birthday;
                                TogetherObc[removeIndex].TuGuest.Sex = tempGuest.Sex == Convert.ToInt16("1") ? Convert.ToInt16("1") : Convert.ToInt16("2");

                                isLeftChange = 1;
                                break;
                            }
                        }
                        //判断条件,没有相同信息并且有,左边有没读满人的时候,要加入左边
                        if (isLeftChange != 1)
                        {
                            Init();
                            TogetherObc[TogetherObc.Count - 1].TuGuest.Nation = tempGuest.Nation;
                            TogetherObc[TogetherObc.Count - 1].TuGuest.Name = tempGuest.Name;
                            TogetherObc[TogetherObc.Count - 1].TuGuest.CertNo = tempGuest.CertNo;
                            TogetherObc[TogetherObc.Count - 1].TuGuest.Address = tempGuest.Address;
                            TogetherObc[TogetherObc.Count - 1].TuGuest.Photo = tempGuest.Photo;
                            TogetherObc[TogetherObc.Count - 1].TuGuest.Picture = tempGuest.Picture;
                            TogetherObc[TogetherObc.Count - 1].TuGuest.Birthday = tempGuest.Birthday;
                            TogetherObc[TogetherObc.Count - 1].TuGuest.Sex = tempGuest.Sex == Convert.ToInt16("1") ? Convert.ToInt16("1") : Convert.ToInt16("2");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 住客信息初始化
        /// </summary>
        public void Init(TUGuest tm = null)
        {
            // Certificate constants are fetched again on every call, and the new row is always
            // appended at the end.
            TogetherModel model = new TogetherModel();
            THSysConstant tSys = new THSysConstant();
            tSys.Type = Constants.ZJ;
            ObservableCollection<THSysConstant> thSysConstants =
                ServiceConnect.HotelConnect.SearchHSysConstant(tSys);
            foreach (THSysConstant thSys in thSysConstants)
            {
                CertModel certModel = new CertModel();
                certModel.CertType = thSys.SecondValue;
                certModel.CertName = thSys.Name;
                model.CertModelList.Add(certModel);
            }

            // With no certificate constants, CertModel stays unset. Otherwise a constant matching
            // tm's CertType is chosen, with the first entry as the fallback.
            if (model.CertModelList.Count > 0)
            {
                if (tm != null) 
                {
                    CertModel tempmodel = model.CertModelList.Where(x => x.CertType == tm.CertType).FirstOrDefault();
                    if (tempmodel != null)
                    {
                        model.CertModel = tempmodel;
                    }
                    else 
                    {
                        model.CertModel = model.CertModelList[0];
                    }
                }
                else 
                {
                    model.CertModel = model.CertModelList[0];
                }
                
            }

            if (tm != null)
            {
                // TuGuest is the caller's object itself, so later edits through the row also
                // change tm.
                model.Together = Guest2Together(tm);
                model.TuGuest = tm;
            }
            else
            {
                model.Together = new TUTogether();
                model.TuGuest = new TUGuest();
            }

            model.IsSave = false;

            TogetherObc.Add(model);
        }

        /// <summary>
        /// Maps the guest's Name, CertType, CertNo and Address onto CredTypeCode, IdNumber and the
        /// other TUTogether fields; no other fields are filled.
        /// </summary>
        private TUTogether Guest2Together(TUGuest tm)
        {
            return new TUTogether()
            {
                Name = tm.Name,
                CredTypeCode = tm.CertType,
                IdNumber = tm.CertNo,
                Address = tm.Address
            };
        }

        /// <summary>
        /// 添加住客初始化
        /// </summary>
        public void AddInit()
        {
            // Works like Init with no guest, except that Together is not assigned here and
            // CertModel is always the first entry when one exists.
            TogetherModel model = new TogetherModel();
            THSysConstant tSys = new THSysConstant();
            tSys.Type = Constants.ZJ;
            ObservableCollection<THSysConstant> thSysConstants =
                ServiceConnect.HotelConnect.SearchHSysConstant(tSys);
            foreach (THSysConstant thSys in thSysConstants)
            {
                CertModel certModel = new CertModel();
                certModel.CertType = thSys.SecondValue;
                certModel.CertName = thSys.Name;
                model.CertModelList.Add(certModel);
            }

            if (model.CertModelList.Count > 0)
            {
                model.CertModel = model.CertModelList[0];
            }

            model.TuGuest = new TUGuest();
            model.IsSave = false;

            TogetherObc.Add(model);
        }

        /// <summary>
        /// 增加同住人
        /// </summary>
        public void AddTogether()
        {
            AddInit();
        }

        /// <summary>
        /// 增加同住人
        /// </summary>
        public void AddTother(TUGuest tm)
        {
            // Passing tm selects the certificate by tm.CertType and fills Together from the guest.
            Init(tm);
        }

        /// <summary>
        /// 改变同住人
        /// </summary>
        public void ChangeTogether(TogetherModel tg,TUGuest tm)
        {
            // A null tm leaves the row untouched.
            if (tm != null)
            {
                //默认选中第一个
                CertModel model = tg.CertModelList.Where(x => x.CertType == tm.CertType).FirstOrDefault();
                if (model != null)
                {
                    tg.CertModel = model;
                }
                else 
                {
                    // This fallback needs a non-empty CertModelList, otherwise the index throws.
                    tg.CertModel = tg.CertModelList[0];
                }
                // A row from AddInit or the constructor may lack Together, so one is created
                // before the fields are copied.
                if (tg.Together == null) 
                {
                    tg.Together = new TUTogether();
                }
                tg.Together.Name = tm.Name;
                tg.Together.CredTypeCode = tm.CertType;
                tg.Together.IdNumber = tm.CertNo;
                tg.Together.Address = tm.Address;
                
                // The old guest's Remark is written onto tm before tm replaces it, so a remark
                // entered on the row survives the swap. tm itself is modified.
                tm.Remark = tg.TuGuest.Remark;
                tg.TuGuest = tm;
                
            }
        }

        /// <summary>
        /// 删除同住人
        /// </summary>
        public void DeltTogether(TogetherModel togetherModel)
        {
            // Removes by reference; a model not in the collection is ignored without error.
            TogetherObc.Remove(togetherModel);
        }

        /// <summary>
        /// Starts as an empty model rather than null.
        /// </summary>
        private TogetherModel _selectTogether = new TogetherModel();
        public TogetherModel SelectTogether
        {
            set
            {
                _selectTogether = value;
                RaisePropertyChanged("SelectTogether");


            }
            get { return _selectTogether; }
        }

        public ObservableCollection<TogetherModel> TogetherObc
        {
            get
            {
                if (_togetherObc == null)
                {
                    _togetherObc = new ObservableCollection<TogetherModel>();
                }
                return _togetherObc;
            }
            set
            {
                _togetherObc = value;
                RaisePropertyChanged("TogetherObc");
            }
        }
        #endregion

        #region 江西公安API调用方法



        /// <summary>
        /// Requires a non-empty collection whose first row has Together set, because its CheckInNo
        /// identifies the order and therefore the room.
        /// </summary>
        public void UploadJiangXiPublic(ObservableCollection<TogetherModel> togethers)
        {
            try
            {
                string hotelCode = Common.User.GetHotel().HotelCode;
                var policetype = ServiceConnect.HotelConnect.Getconfig(ServiceConnect.HotelConnect.GetHaveconfigName(hotelCode), hotelCode);
                if (policetype != null && policetype.IsOpen && policetype.TypeName == "江西公安接口")
                {
                    API api = new API();
                    // The work runs on a background thread, so the method returns before anything
                    // is sent, and the thread does not keep the process alive at exit.
                    Thread threadroom = new Thread(delegate()
                    {
                        // First throws when no order matches the hotel code and check-in number.
                        var room = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { Hotelcode = Common.User.GetHotel().HotelCode, OrderNo = togethers[0].Together.CheckInNo }).First();
                        requestCheckIn roomCheckIn = new requestCheckIn();
                        roomCheckIn.method = "check_in";
                        roomCheckIn.room_id = room.RoomCode;
                        roomCheckIn.room_name = room.RoomNo;
                        // Example: a StandardType of 1 gives room_type 0, and any other value
                        // gives 1.
                        roomCheckIn.room_type = Convert.ToInt32(room.StandardType) == 1 ? 0 : 1;
                        // A missing CheckInTime uses the current time; either way the value is
                        // turned into a string and parsed back.
                        roomCheckIn.check_in_time = DateTime.Parse(!(room.CheckInTime.HasValue) ? DateTime.Now.ToString() : room.CheckInTime.ToString());
                        // Any non-null GroupMark flags the check-in as a group.
                        roomCheckIn.group = room.GroupMark == null ? 0 : 1;
                        // MediCode is sent as the group name when present; otherwise UnitAccNo is
                        // used.
                        roomCheckIn.group_name = room.MediCode == null ? room.UnitAccNo : room.MediCode;
                        roomCheckIn.customers = new List<customer>();
                        foreach (TogetherModel tgModel in togethers)
                        {
                            if (tgModel != null)
                            {
                                customer newguest = new customer();
                                // Only the ID number is sent for each guest, and rows that are
                                // null are skipped.
                                newguest.id_code = tgModel.Together.IdNumber;
                                roomCheckIn.customers.Add(newguest);
                            }
                        }
                        #region 上传史文件
                        // checkIn runs once for the room, after every guest has been added.
                        api.checkIn(policetype, roomCheckIn);
                        #endregion
                    });
                    threadroom.Name = "调用江西公安接口线程";
                    threadroom.IsBackground = true;
                    threadroom.Start();
                }
            }
            catch (Exception ex) 
            {
                // Logs and rethrows. This handler covers the config lookup and the thread start,
                // not the thread's own work, which runs after Start returns.
                log.Error(string.Format("江西公安同来住:{0},{1}", ex.Message, ex));
                throw;
            }
            
        }

        #endregion
    }
}

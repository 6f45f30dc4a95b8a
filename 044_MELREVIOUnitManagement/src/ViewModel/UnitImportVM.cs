/*
 * Imports protocol units from an Excel sheet. Both entry points read the sheet into a DataTable
 * and pass it to CheckImportingData. That method walks the rows, builds a TUProtocolUnit for each
 * and stops at the first invalid row with a message. PreImportingCheck only checks.
 * ImportExcelToUnit checks with isSave true, which fills the shared UnitList, then sends each unit
 * to the server and records the outcome in IsImportOk. Hotel, site, user and platform are read
 * from the logged-in user once, when the object is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using ALMERO.Common;
using ALMERO.Common.Utils;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.User;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using MELREVIO.UnitManagement.ServerConnect;

namespace MELREVIO.UnitManagement.ViewModel
{
    public class UnitImportVM
    {
        /// <summary>
        /// Only ImportExcelToUnit sets this. It stays false after a failed check or an exception.
        /// </summary>
        public bool IsImportOk = false;
        /// <summary>
        /// CheckImportingData clears this at its start and fills it only when isSave is true.
        /// ImportExcelToUnit saves whatever it holds.
        /// </summary>
        List<TUProtocolUnit> UnitList = new List<TUProtocolUnit>();
        /// <summary>
        /// A missing BusinessSource counts as 1. The value selects which permission code decides
        /// the audit status and is also stored on each unit and new classification.
        /// </summary>
        public short Platform = StockUsers.GetStockUser().BusinessSource ?? 1;
        private string hotelCode = StockUsers.GetStockUser().HotelCode;
        private string siteCode = StockUsers.GetStockUser().SiteCode;
        private string myName = StockUsers.GetStockUser().UserId;

        /// <summary>
        /// 从Excel导入单位
        /// </summary>
        public string ImportExcelToUnit(string excelFilePath)
        {
            string result = string.Empty;
            // The sheet is read outside the try block, so errors while reading it reach the
            // caller. Errors after this point come back as the message text.
            DataTable dt = GetDataFromExcelToDataTableByCOM.ExcelToDateTable(excelFilePath);
            try
            {
                string checkResult = CheckImportingData(dt, true);
                // Success is recognised by the text containing Constants.SUCCESS. Any other text
                // is the validation message and is returned unchanged.
                if (!checkResult.Contains(Constants.SUCCESS))
                {
                    IsImportOk = false;
                    result = checkResult;
                    return result;
                }
                else
                {
                    if (UnitList.Count > 0)
                    {
                        foreach (var item in UnitList)
                        {
                            // Units are saved one at a time. An exception partway through stops
                            // the loop, and its message is returned with IsImportOk set to false.
                            ServerConnect.ServiceConnect.UpdateorAddUProtocolUnit(item, null);
                        }
                    }
                    IsImportOk = true;
                }
            }
            catch (Exception ex)
            {
                IsImportOk = false;
                result = ex.Message;
            }
            // On success the result is still the empty string. This method returns "" for success,
            // while PreImportingCheck returns the SUCCESS text.
            return result;
        }

        /// <summary>
        /// 导入前检查数据
        /// </summary>
        public string PreImportingCheck(string excelFilePath)
        {
            DataTable dt = GetDataFromExcelToDataTableByCOM.ExcelToDateTable(excelFilePath);
            // Returns either the SUCCESS text or the first row's error message. UnitList stays
            // empty because isSave is false.
            return CheckImportingData(dt, false);
        }

        /// <summary>
        /// 检查导入的数据合法性
        /// </summary>
        private string CheckImportingData(DataTable dt, bool isSave)
        {
            // -1 is the AttachAmount written for the no-limit entry in the credit limit column.
            int tn = -1;
            var result = string.Empty;
            try
            {
                // Clearing first keeps a second import from adding to the units built in an
                // earlier call.
                UnitList.Clear();
                // The unit classifications are loaded once per check. Classifications created for
                // new names are added to this list further down, so later rows with the same new
                // name reuse them instead of inserting again.
                var allDWLXlist = ServiceConnect.SearchYUSubjectionClassify(new YUSubjectionClassify() { SubjectType = Constants.DWLX }, false);

                var DefaultDWLX = allDWLXlist.Where(x => x.TypeCode == Constants.DwlxDefault).FirstOrDefault();
                // One classification object serves as the template for every insert. Only TypeName
                // and SortId change each time.
                var YUSubjectionClassify = new YUSubjectionClassify()
                    {
                        SubjectType = Constants.DWLX,
                        IsDefault = 0,
                        Creater = myName,
                        HotelCode = hotelCode,
                        SiteCode = siteCode,
                        BusinessSource = Platform,
                        Remark = "单位导入新增"
                    };


                //销售员(userId/userName)
                var userList = ServiceConnect.SearchUserForList(new UsersModel()
                      {
                          HotelCode = StockUsers.GetStockUser().HotelCode,
                          Salesman = 1
                      }
                      );
                int i;
                var seenNames = new HashSet<string>();
                // Row index i is sheet row i + 2, because sheet row 1 holds the headers. For
                // example, i = 0 is reported as row 2.
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    var unit = new TUProtocolUnit();
                    unit.Name = dt.Rows[i]["单位名称"] == null ? "" : dt.Rows[i]["单位名称"].ToString();
                    unit.Spell = new GetPingyin().Convert(unit.Name);
                    // When the contact cell is empty, the unit name is used as the contact.
                    unit.Linkman = string.IsNullOrWhiteSpace(dt.Rows[i]["联系人"].ToString()) ? dt.Rows[i]["单位名称"].ToString() : dt.Rows[i]["联系人"].ToString();
                    unit.Mobile = dt.Rows[i]["手机号"] == null ? "" : dt.Rows[i]["手机号"].ToString();
                    unit.UserId = dt.Rows[i]["销售员"] == null ? "" : dt.Rows[i]["销售员"].ToString();
                    // The checks run in this order: name, contact, mobile, salesman, a duplicate
                    // within the sheet, then a name already on the server. The first failure
                    // returns its message and ends the whole check.
                    if (string.IsNullOrWhiteSpace(unit.Name))
                    {
                        result = "第" + (i + 2) + "行的‘单位名称’不能为空";
                        return result;
                    }
                    if (string.IsNullOrWhiteSpace(unit.Linkman))
                    {
                        result = "第" + (i + 2) + "行的‘联系人’不能为空";
                        return result;
                    }
                    if (string.IsNullOrWhiteSpace(unit.Mobile))
                    {
                        result = "第" + (i + 2) + "行的‘手机号’不能为空";
                        return result;
                    }
                    if (!string.IsNullOrWhiteSpace(unit.UserId))
                    {
                        // The salesman cell is matched against the Name of users flagged as
                        // salesmen. When it matches, the cell text is replaced by that user's
                        // UserId, so a display name becomes an id.
                        var usermodel = userList.Where(x => x.Name == unit.UserId).FirstOrDefault();
                        if (usermodel == null)
                        {
                            result = "第" + (i + 2) + "行的‘销售员’列的‘" + unit.UserId + "’不存在或者为非销售员，请处理";
                            return result;
                        }
                        unit.UserId = usermodel.UserId;//根据别名去取销售员 
                    }
                    //判断是否重复
                    if (!seenNames.Add(unit.Name))
                    {
                        // HashSet.Add returns false when the name has already been seen, so the
                        // second row with a name is reported. The match is exact and uses the
                        // default string comparer on the untrimmed text.
                        result = "第" + (i + 2) + "行的‘单位名称’与表中其他行重复，不可重复添加";
                        return result;
                    }
                    // Each row makes one server lookup by its unit name to find units that already
                    // exist.
                    if (ServiceConnect.SearchBaseProtocolUnit(new SelectProtocolUnitModel()
                    {
                        Name = dt.Rows[i]["单位名称"].ToString(),
                    }, null
                    ).List.Count > 0)
                    {
                        result = "第" + (i + 2) + "行的‘单位名称’系统中已存在，不可重复添加";
                        return result;
                    }
                    unit.Fax = dt.Rows[i]["传真"] == null ? "" : dt.Rows[i]["传真"].ToString();
                    unit.Addr = dt.Rows[i]["单位地址"] == null ? "" : dt.Rows[i]["单位地址"].ToString();
                    unit.ContractNo = dt.Rows[i]["合同号"] == null ? "" : dt.Rows[i]["合同号"].ToString();
                    dt.Rows[i]["挂账额度"].ToString();
                    //选择是否允许挂账
                    if (dt.Rows[i]["挂账额度"] != null && !string.IsNullOrWhiteSpace(dt.Rows[i]["挂账额度"].ToString()))
                    {
                        // The credit limit maps the refuse text to 0 and the no-limit text to -1,
                        // and any other text goes through Convert.ToDecimal. A blank cell gives 0.
                        // Text that is not a number throws, and the outer catch returns that
                        // message without a row number.
                        if (dt.Rows[i]["挂账额度"].ToString() == "不允许挂账")
                        {
                            unit.AttachAmount = 0;
                        }
                        else if (dt.Rows[i]["挂账额度"].ToString() == "无限制")
                        {
                            unit.AttachAmount = tn;
                        }
                        else
                        {
                            unit.AttachAmount = Convert.ToDecimal(dt.Rows[i]["挂账额度"]);
                        }

                    }
                    else
                    {
                        unit.AttachAmount = 0;
                    }
                    try
                    {
                        // The contract starts now. If an end date is given and it is not later
                        // than now, the start is moved back to the end, so an end date of
                        // yesterday gives start = end = yesterday.
                        unit.ContractBegin = DateTime.Now;
                        if (!string.IsNullOrWhiteSpace(dt.Rows[i]["协议终止日期"].ToString()))
                        {
                            unit.ContractEnd = Convert.ToDateTime(dt.Rows[i]["协议终止日期"]);
                            var dtNow = DateTime.Now;
                            if (dtNow >= unit.ContractEnd)
                            {
                                unit.ContractBegin = unit.ContractEnd;
                            }
                        }
                    }
                    catch
                    {
                        // Any exception while converting the end date becomes this row-specific
                        // message.
                        result = "第" + (i + 2) + "行的‘协议终止日期’格式不正确";
                        return result;
                    }
                    // Defaults to 0 when the validity cell is empty; the parsed value is stored as
                    // IsDisable.
                    short enabled = 0;
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(dt.Rows[i]["是否有效"].ToString()))
                        {
                            // short.Parse accepts only integer text, so "1" gives 1. Anything else
                            // is reported as an invalid format for this row.
                            enabled = short.Parse(dt.Rows[i]["是否有效"].ToString());
                        }
                    }
                    catch
                    {
                        result = "第" + (i + 2) + "行的‘是否有效’格式不正确";
                        return result;
                    }
                    //审核状态 时，有审核权限的用户导入时写已审核，没有的话就只能写未审核
                    if ((Platform == 1 && StockUsers.VerifyRolePerm("TSQX0084"))
                        || (Platform == 2 && StockUsers.VerifyRolePerm("CYTSQX0053")))
                    {
                        // Users with the audit permission for their platform get "已审核" as 1 and
                        // "未审核" as 0, and any other value is stored as 1. All other users always
                        // get 0.
                        if (dt.Rows[i]["审核状态"] != null)
                        {
                            string s = dt.Rows[i]["审核状态"].ToString();
                            if (s == "已审核")
                            {
                                unit.IsAuditing = 1;
                            }
                            else if (s == "未审核")
                            {
                                unit.IsAuditing = 0;
                            }
                            else
                            {
                                unit.IsAuditing = 1;
                            }
                        }
                        else
                        {
                            unit.IsAuditing = 1;
                        }
                    }
                    else
                    {
                        unit.IsAuditing = 0;
                    }
                    //客户等级
                    if (dt.Rows[i]["客户等级"] != null)
                    {
                        // Customer level maps to 2, 1 or 0 for the three known labels. Any other
                        // text becomes 1.
                        string s = dt.Rows[i]["客户等级"].ToString();
                        if (s == "重大客户")
                        {
                            unit.CustomerLevel = 2;
                        }
                        else if (s == "常规客户")
                        {
                            unit.CustomerLevel = 1;
                        }
                        else if (s == "一般客户")
                        {
                            unit.CustomerLevel = 0;
                        }
                        else
                        {
                            unit.CustomerLevel = 1;
                        }
                    }
                    else
                    {
                        unit.CustomerLevel = 1;
                    }
                    unit.IsDisable = enabled;
                    // A new serial number is requested for every row that reaches this point,
                    // including rows checked by PreImportingCheck.
                    unit.ArchivesNo = ServiceConnect.GetSerialNo("UNIT");
                    unit.Creater = myName;

                    unit.Remark = dt.Rows[i]["备注"] == null ? "" : dt.Rows[i]["备注"].ToString();

                    //合同号
                    unit.ContractNo = dt.Rows[i]["合同号"] == null ? "" : dt.Rows[i]["合同号"].ToString();


                    //单位类别
                    unit.ClassifyName = Convert.ToString(dt.Rows[i]["单位类别"]).Trim();
                    // A blank category takes the default classification. A known name takes its
                    // existing code. An unknown name is inserted with SortId set to the current
                    // count plus one, so 5 existing entries give 6.
                    if (string.IsNullOrEmpty(unit.ClassifyName))
                    {
                        unit.ClassifyCode = DefaultDWLX.TypeCode;
                        unit.ClassifyName = DefaultDWLX.TypeName;
                    }
                    else
                    {
                        var result2 = allDWLXlist.Where(x => x.TypeName == unit.ClassifyName).FirstOrDefault();
                        if (result2 != null)
                        {
                            unit.ClassifyCode = result2.TypeCode;
                            unit.ClassifyName = result2.TypeName;
                        }
                        else
                        {
                            YUSubjectionClassify.TypeName = unit.ClassifyName;
                            YUSubjectionClassify.SortId = allDWLXlist.Count + 1;
                            // This insert runs whether or not isSave is true, so a check-only run
                            // can also create classifications on the server.
                            var res = ServiceConnect.SaveInsertYUSubjectionClassify(YUSubjectionClassify);
                            if (res <= 0)
                            {
                                continue;
                            }
                            // The new classification is read back by the returned id to get its
                            // generated TypeCode. It is then added to the in-memory list.
                            var model = ServiceConnect.SearchYUSubjectionClassify(new YUSubjectionClassify() { Id = res }, false).FirstOrDefault();
                            if (model == null)
                            {
                                continue;
                            }

                            allDWLXlist.Add(model);
                            unit.ClassifyCode = model.TypeCode;
                            unit.ClassifyName = model.TypeName;
                        }
                    }
                    unit.HotelCode = hotelCode;
                    unit.SiteCode = siteCode;
                    unit.BusinessSource = Platform;
                    decimal accAmount;//未结金额
                    decimal reserveAmount;
                    // TryParse leaves the amount at 0 when the text does not parse, so "abc"
                    // imports as 0.00 instead of failing.
                    decimal.TryParse(dt.Rows[i]["未结金额"] == null ? "0.00" : dt.Rows[i]["未结金额"].ToString().Trim(), out accAmount);
                    decimal.TryParse(dt.Rows[i]["预收款"] == null ? "0.00" : dt.Rows[i]["预收款"].ToString().Trim(), out reserveAmount);

                    unit.UnSk = accAmount;
                    unit.PrePay = reserveAmount;
                    // A blank remark is replaced with the default import text.
                    unit.Remark = string.IsNullOrWhiteSpace(unit.Remark) ? "导入单位" : unit.Remark;

                    if (isSave)
                    {
                        UnitList.Add(unit);
                    }
                }
                // SUCCESS is set only after every row has passed. An empty sheet also counts as
                // success, with no units.
                result = Constants.SUCCESS;
            }
            catch (Exception ex)
            {
                // Unexpected exceptions, for example a column missing from the sheet, return their
                // message without a row number.
                result = ex.Message;
            }
            return result;
        }
    }
}

/*
 * Validates member-card rows from an Excel sheet, imports them into the member system, and builds
 * a blank import template. PreImportingCheck loads the sheet into a DataTable and hands it to
 * CheckImportData. CheckImportData first compares the headers with CurrentColumns, then checks
 * each row's required cells, number formats and balance equations. It gathers messages tagged with
 * the sheet row number and sets IsImportOk. ImportExcelToMember reloads the sheet and, for each
 * row, finds or creates the card type and fills the shared GuestModelItem and MemberItem. It saves
 * them through SysConnect, then writes recharge, consumption, point and exchange records, and puts
 * a summary in Result. The import does not call the check itself, and its numeric and date
 * conversions throw on text the check would reject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MELREVIO.Shared.Utils;
using System.Data;
using ALMERO.SvcModel.Member;
using MELREVIO.Shared.BaseModel;
using ALMERO.Common.ExcelOperation;
using ALMERO.Common.Utils;
using MELREVIO.MemberManagement.ServerConnect;
using ALMERO.Common;
using MELREVIO.Shared;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Server.Models.Hotel;
using System.Text.RegularExpressions;
namespace MELREVIO.MemberManagement.ViewModel
{
    /// <summary>
    /// The view model raises change notifications for Result, IsImportOk and the two model
    /// properties through the base class's RaisePropertyChanged. One GuestModelItem and one
    /// MemberItem instance are reused for every row of an import, and each row overwrites their
    /// fields in place.
    /// </summary>
    public class MemberImportVM:BaseViewModel
    {

        /// <summary>
        /// These are the header names the template must contain. CheckExcelColumns requires every
        /// one of them but ignores extra columns and column order, so the optional password column
        /// read during import does not fail the check. The position numbers in validation messages
        /// follow this order, for example name is 2, mobile is 8 and available balance is 16.
        /// </summary>
        private static readonly string[] CurrentColumns = { "卡号", "姓名", "证件号", "卡类型",
                                                             "性别","籍贯", "地址","手机号", "累计积分",
                                                             "已兑积分", "可用积分", "充值金额", "赠送金额", 
                                                             "充值赠送合计", "消费合计", "可用余额", "发卡日期", "失效日期", "卡状态", "备注" };//目前excel下的列
        /// <summary>
        /// Backing field for IsImportOk, written only by CheckImportData.
        /// </summary>
        private bool isImportOk;


        /// <summary>
        /// Backing field for Result, the summary text set at the end of ImportExcelToMember.
        /// </summary>
        private string _result = String.Empty;


        /// <summary>
        /// Created lazily by GuestModelItem's getter and then reused, so values from one row stay
        /// in place until the next row overwrites them.
        /// </summary>
        private GuestModel _GuestModelItem;

        /// <summary>
        /// Created lazily by MemberItem's getter and reused across rows in the same way as the
        /// guest model.
        /// </summary>
        private MemberModel _MemberItem;



        public MemberImportVM()
        {


        }

        /// <summary>
        /// 根据导入文件验证形式的合法性
        /// </summary>
        /// <param name="excelFilePath"></param>
        /// <returns></returns>
        public bool PreImportingCheck(string excelFilePath, out string preImportMsg)
        {
            // Reads the workbook through COM into a table whose first sheet row becomes the column
            // names, which is why later messages report table row i as sheet row i + 2.
            DataTable dt = GetDataFromExcelToDataTableByCOM.ExcelToDateTable(excelFilePath);
            // The out message is the full text built by the check: one line per failing row, or
            // the single success text.
            return CheckImportData(dt, out preImportMsg);

        }


        /// <summary>
        /// 检查导入数据，并返回检查信息
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private bool CheckImportData(DataTable dt, out string result)
        {
            


            // An empty table fails here before the headers are looked at, so an empty sheet with
            // renamed headers still reports only "no data".
            if (dt.Rows.Count <= 0)
            {
                result = "没有数据，请检查Excel文件;";
                return false;
            }
            StringBuilder sbmsg = new StringBuilder();
            // Maps each card number to the sheet row where it first appeared. Duplicates are
            // therefore detected only within this file, not against cards already stored.
            Dictionary<string, int> dic = new Dictionary<string, int>();


            // The header check runs before any row is examined, so a renamed header gives one
            // message instead of a message for every row.
            if (!CheckExcelColumns(dt.Columns))
            {
                result = "检测到模板文件表头被更改，请重新下载模板文件！";
                return false;
            }


            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];


                // Converts the zero-based table index to the sheet row, for example i = 0 becomes
                // row 2 because the header occupies row 1.
                string lineIndex = string.Format("第{0}行：", i + 2);


                // The builder starts with only the row prefix. Comparing it back to lineIndex at
                // the end tells whether any error was appended for this row.
                StringBuilder sblineresult = new StringBuilder(lineIndex);
                string value;
                #region 公共部分验证

                #region(卡号)
                // `== true` treats a missing column (null) and a DBNull cell (false) alike. Only
                // DBNull counts as empty, so a cell holding spaces passes as an empty string.
                if (CheckIsNotNull(row, "卡号", out value) == true)
                {
                    if (dic.ContainsKey(value))
                    {
                        // The duplicate message names the row of the first occurrence. Later
                        // duplicates do not overwrite that entry.
                        sblineresult.Append(String.Format("卡号重复，重复编号：{0}，所在行{1}；", value, dic[value]));
                    }
                    else
                    {
                        // Records the first sheet row for this card number, for example the first
                        // data row stores 2.
                        dic[value] = i + 2;
                    }
                }
                else
                {
                    sblineresult.Append("无效的卡号！");
                }
                #endregion

                #region (姓名)
                // The two-argument overload returns false for both a missing column and a DBNull
                // cell. Name, ID number and card type are required, and their content is not
                // checked further.
                if (CheckIsNotNull(row, "姓名") == false)
                {
                    sblineresult.Append(String.Format("第{0}列，姓名为空！", 2));
                }
                #endregion

                #region (证件号)
                if (CheckIsNotNull(row, "证件号") == false)
                {
                    sblineresult.Append(String.Format("第{0}列，证件号为空！", 3));
                }
                #endregion

                #region(卡类型)
                if (CheckIsNotNull(row, "卡类型") == false)
                {
                    sblineresult.Append(String.Format("第{0}列，卡类型为空！", 4));
                }
                #endregion

                #region (手机号)手机号允许为空。
                // Mobile is optional. The indexer throws if the column is absent, but the header
                // check has already guaranteed it exists.
                if (!String.IsNullOrWhiteSpace(row["手机号"].ToString()))
                {
                    // The value is trimmed before the digit test, so surrounding spaces are
                    // accepted, but a plus sign, dash or inner space fails.
                    if (!IsNumVerify(row["手机号"].ToString().Trim()))
                    {
                        sblineresult.Append(String.Format("第{0}列，手机号必须为正整数！", 8));
                    }  
                }


                #endregion

                #region (累计积分)
                // totalscore stays 0 when parsing fails, and that 0 then feeds the point equations
                // below.
                int totalscore = 0;
                if (CheckIsNotNull(row, "累计积分", out value) == false)
                {
                    sblineresult.Append(String.Format("第{0}列，累计积分为空！", 9));
                }
                // The parse runs even after an empty-cell error. The value is then null, TryParse
                // fails, and the row gets both an "empty" and an "invalid" message for this
                // column.
                if (!CheckIsPositiveOrZero(value, out totalscore))
                {
                    sblineresult.Append(String.Format("第{0}列，无效的累计积分！", 9));
                }
                #endregion

                #region (已兑积分)
                int totalExchange = 0;
                if (CheckIsNotNull(row, "已兑积分", out value) == false)
                {
                    sblineresult.Append(String.Format("第{0}列，已兑积分为空！", 10));
                }
                if (!CheckIsPositiveOrZero(value, out totalExchange))
                {
                    sblineresult.Append(String.Format("第{0}列，无效的已兑积分！", 10));
                }
                #endregion

                #region (可用积分)
                int remainpoint = 0;
                if (CheckIsNotNull(row, "可用积分", out value) == false)
                {
                    sblineresult.Append(String.Format("第{0}列，可用积分为空！", 11));
                }
                if (!CheckIsPositiveOrZero(value, out remainpoint))
                {
                    sblineresult.Append(String.Format("第{0}列，无效的可用积分！", 11));
                }

                // Fires only when both exchanged and available points are positive. A case such as
                // total 0, exchanged 0, available 5 is caught instead by the equality test below.
                if (totalscore == 0 && remainpoint > 0 && totalExchange > 0)
                {
                    sblineresult.Append(String.Format("第{0}列，【累计积分】为0的情况，【已兑积分】与【可用积分】必须为0！", 9));
                }

                // Together with the else branch this requires available points to equal total
                // minus exchanged. For example, total 100 and exchanged 30 need available 70; 80
                // triggers the "cannot be less" message and 60 the "cannot be greater" one.
                if (totalscore - totalExchange > remainpoint)
                {
                    sblineresult.Append(String.Format("第{0}列，【累计积分】减【已兑积分】不能大于【可用积分】！", 11));
                }
                else if (totalscore - totalExchange < remainpoint)
                {
                    sblineresult.Append(String.Format("第{0}列，【累计积分】减【已兑积分】不能小于【可用积分】！", 11));
                }
                #endregion

                //充值赠送合计=充值金额+赠送金额
                #region (充值赠送合计)
                //充值金额
                decimal totalRecharge = 0;
                // Unlike the point columns, an empty money cell gets only the empty message,
                // because parsing happens only in the else branch.
                if (CheckIsNotNull(row, "充值金额", out value) == false)
                {
                    sblineresult.Append(String.Format("第{0}列，充值金额为空！", 12));
                }
                else
                {
                    decimal number;
                    // Negative amounts are rejected. Parsing uses the current culture, so group
                    // separators such as "1,000.50" can be accepted.
                    if (CheckDecimalZero(value, out number))
                    {
                        totalRecharge = number;
                    }
                    else
                    {
                        sblineresult.Append(String.Format("第{0}列，无效的充值金额！", 12));
                    }
                }
                //赠送金额
                decimal present = 0;
                if (CheckIsNotNull(row, "赠送金额", out value) == false)
                {
                    sblineresult.Append(String.Format("第{0}列，赠送金额为空！", 13));
                }
                else
                {
                    decimal number;
                    if (CheckDecimalZero(value, out number))
                    {
                        present = number;
                    }
                    else
                    {
                        sblineresult.Append(String.Format("第{0}列，无效的赠送金额！", 13));
                    }

                }
                //充值和赠送合计
                decimal totalMoney = 0;
                if (CheckIsNotNull(row, "充值赠送合计", out value) == false)
                {
                    sblineresult.Append(String.Format("第{0}列，充值赠送合计为空！", 14));
                }
                else
                {
                    decimal number;
                    if (CheckDecimalZero(value, out number))
                    {
                        totalMoney = number;
                    }
                    else
                    {
                        sblineresult.Append(String.Format("第{0}列，无效的充值赠送合计！", 14));
                    }

                }

                // Catches a non-zero total when recharge and present are both zero. The equality
                // test below already covers this case, so such a row gets both messages.
                if (totalRecharge == decimal.Zero && present == decimal.Zero && totalMoney > decimal.Zero)
                {
                    sblineresult.Append(String.Format("第{0}列，【充值金额】与【赠送金额】为0的情况，【充值赠送合计】必须是0！", 14));
                }

                // Requires recharge plus present to equal the total exactly, for example 100 + 20
                // needs 120; 110 and 130 each produce one message.
                if (totalRecharge + present > totalMoney)
                {
                    sblineresult.Append(String.Format("第{0}列，【充值金额】加【赠送金额】不能大于【充值赠送合计】！", 14));
                }
                else if (totalRecharge + present < totalMoney)
                {
                    sblineresult.Append(String.Format("第{0}列，【充值金额】加【赠送金额】不能小于【充值赠送合计】！", 14));
                }
                #endregion

                #region (消费合计)
                // Consumption total is only checked for format here; its only rule is in the
                // balance equation below.
                decimal totalConsume = 0;
                if (CheckIsNotNull(row, "消费合计", out value) == false)
                {
                    sblineresult.Append(String.Format("第{0}列，消费合计为空！", 15));
                }
                else
                {
                    decimal number;
                    if (CheckDecimalZero(value, out number))
                    {
                        totalConsume = number;
                    }
                    else
                    {
                        sblineresult.Append(String.Format("第{0}列，无效的消费合计！", 15));
                    }
                }
                #endregion

                #region (可用余额)
                decimal nuseable = 0;
                if (CheckIsNotNull(row, "可用余额", out value) == false)
                {
                    sblineresult.Append(String.Format("第{0}列，可用余额为空！", 16));
                }
                else
                {
                    decimal number;
                    if (CheckDecimalZero(value, out number))
                    {
                        nuseable = number;
                    }
                    else
                    {
                        sblineresult.Append(String.Format("第{0}列，无效的可用余额！", 16));
                    }

                }


                // A positive balance with a zero total is also caught by the equality below, so
                // this row gets two messages.
                if (totalMoney == decimal.Zero && nuseable > decimal.Zero)
                {
                    sblineresult.Append(String.Format("第{0}列，【充值赠送合计】为0的情况，【可用余额】必须为0！", 16));
                }

                // Requires available balance to equal total minus consumption, for example 120 -
                // 50 needs a balance of 70.
                if (totalMoney - totalConsume > nuseable)
                {
                    sblineresult.Append(String.Format("第{0}列，【充值赠送合计】减【消费合计】不能大于【可用余额】！", 16));
                }
                else if (totalMoney - totalConsume < nuseable)
                {
                    sblineresult.Append(String.Format("第{0}列，【充值赠送合计】减【消费合计】不能小于【可用余额】！", 16));
                }


                #endregion
                // Any appended text makes the builder differ from the bare prefix, so the row's
                // errors are kept and the loop goes on with the next row.
                if (sblineresult.ToString() != lineIndex)//如果验证失败那么要插入错误信息，并继续验证余下的行数
                {
                    sbmsg.Append(sblineresult);
                    sbmsg.Append("\n");
                    // Once any row fails, IsImportOk is false; the final branch also sets it
                    // false.
                    IsImportOk = false;
                }

                #endregion


            }
            // No collected message means every row passed. Only then does the result become the
            // success text and the method return true.
            if (sbmsg.ToString() == String.Empty)
            {
                IsImportOk = true;
                sbmsg.Append("全部验证成功;");
                result = sbmsg.ToString();
                return true;
            }
            result = sbmsg.ToString();
            IsImportOk = false;
            return false;
        }



        /// <summary>
        /// 检查配置字典excel文件表头是否被修改
        /// </summary>
        /// <param name="cols"></param>
        /// <returns></returns>
        private static bool CheckExcelColumns(DataColumnCollection cols)
        {
            // Copies the column names into a list so CurrentColumns can be tested against them.
            List<string> excelcols = new List<string>();
            for (int i = 0; i < cols.Count; i++)
            {
                excelcols.Add(cols[i].ColumnName);

            }
            // Every expected header must appear by exact name. Extra columns are allowed and their
            // order is not checked.
            return CurrentColumns.All(x => excelcols.Contains(x));

            
        }
     

        /// <summary>
        /// 检查列是否为空，如果为空返回false,如果列不存在返回false
        /// </summary>
        /// <param name="row"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        private static bool? CheckIsNotNull(DataRow row, string colName)
        {
            // The return type is nullable but this overload only returns true or false. A missing
            // column gives false, the same as an empty cell.
            if (row.Table.Columns.Contains(colName))
            {
                if (Convert.IsDBNull(row[colName]))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// 检查列是否存在，如果不存在返回null，如果存在判断是否为空（返回值相反）
        /// 同时得到列的值。
        /// </summary>
        /// <param name="row"></param>
        /// <param name="colName"></param>
        /// <param name="value">excel列的值</param>
        /// <returns></returns>
        private static bool? CheckIsNotNull(DataRow row, string colName, out  string value)
        {
            // Three outcomes: true with trimmed text, false with null for a DBNull cell, or null
            // for a missing column. In the last case value holds a "missing column" message, which
            // then fails any numeric parse.
            if (row.Table.Columns.Contains(colName))
            {
                var v = row[colName];
                if (Convert.IsDBNull(v))
                {
                    value = null;
                    return false;
                }
                else
                {
                    value = v.ToString().Trim();
                    return true;
                }
            }
            else
            {
                value = string.Format("不包含{0}列;", colName);
                return null;
            }
        }


        /// <summary>
        /// 非负整数验证
        /// </summary>
        /// <param name="strNum"></param>
        /// <returns></returns>
        public static bool IsNumVerify(string strNum)
        {
            // Accepts one or more ASCII digits with no sign, decimal point or length limit, so
            // "007" passes and "-1" fails.
            return Regex.IsMatch(strNum, @"^([0-9]\d*|0)$");//非负整数
           
        }
     
        /// <summary>
        /// 检测文本是否为正整数，包括0
        /// </summary>
        /// <param name="number"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool CheckIsPositiveOrZero(string number, out  int value)
        {
            // Rejects text that is not a whole number in Int32 range, such as "12.5" or a value
            // past the Int32 maximum. It also rejects negatives: "-1" parses but fails the >= 0
            // test.
            if (Int32.TryParse(number, out value) && value >= 0)
            {
                return true;
            }
            else
            {

                return false;
            }
        }

        /// <summary>
        /// 检测文本是否为decimal数字，可以为0
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private static bool CheckDecimalZero(string number, out decimal value)
        {
            // Zero passes and negatives fail. On failure value is left as TryParse set it, 0 for
            // unparseable text or the parsed negative number.
            if (decimal.TryParse(number, out value) && value >= decimal.Zero)
            {
                return true;
            }
            else
            {

                return false;
            }
        }



        /// <summary>
        /// 检测文本是否为正整数，不包括0
        /// </summary>
        /// <param name="number"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool CheckIsPositive(string number, out  int value)
        {
            // Same as CheckIsPositiveOrZero except zero is rejected, for example "0" returns false
            // with value 0.
            if (Int32.TryParse(number, out value) && value > 0)
            {
                return true;
            }
            else
            {

                return false;
            }
        }



        /// <summary>
        /// The setter raises a notification so bound views refresh after an import.
        /// </summary>
        public string Result
        {
            get { return _result; }
            set
            {
                _result = value;
                RaisePropertyChanged("Result");
            }
        }

        /// <summary>
        /// The setter raises a notification on every assignment, including repeated assignments of
        /// the same value.
        /// </summary>
        public bool IsImportOk
        {
            get { return isImportOk; }
            set
            {
                isImportOk = value;
                RaisePropertyChanged("IsImportOk");
            }

        }

        /// <summary>
        /// 界面会员信息
        /// </summary>
        public GuestModel GuestModelItem
        {
            // Never returns null: the first read creates an empty GuestModel that later rows keep
            // reusing.
            get
            {
                if (_GuestModelItem == null) _GuestModelItem = new GuestModel();
                return _GuestModelItem;
            }
            set
            {
                _GuestModelItem = value;
                RaisePropertyChanged("GuestModelItem");
            }
        }

        /// <summary>
        /// Never returns null: the first read creates an empty MemberModel, shared by all rows of
        /// an import.
        /// </summary>
        public MemberModel MemberItem
        {
            get
            {
                if (_MemberItem == null) _MemberItem = new MemberModel();
                return _MemberItem;
            }
            set
            {
                _MemberItem = value;
                RaisePropertyChanged("MemberItem");
            }
        }


        /// <summary>
        /// 导入excel会员信息;
        /// </summary>
        /// <param name="excelFilePath"></param>
        /// <returns></returns>
        public bool ImportExcelToMember(string excelFilePath)
        {
            // Stays true unless the outer catch runs. The normal exits return from inside the try
            // block.
            bool result = true;

            // Loaded outside the try, so a failure while reading the workbook reaches the caller
            // as an exception instead of a false return.
            DataTable dt = GetDataFromExcelToDataTableByCOM.ExcelToDateTable(excelFilePath);
            try
            {
                GetPingyin gp = new GetPingyin();

                // inserOk counts saved rows, inserFail counts rows the save reports as -2, and
                // totalnum counts other negative results. Rows skipped because their card type
                // could not be created fall into none of them.
                int inserOk = 0, inserFail = 0, totalnum = 0;

                //保存错误的卡
                List<string> Phoneerror = new List<string>();
                // Card numbers are grouped by the duplicate reason the save reports, for the
                // summary text.
                List<string> Identerror = new List<string>();



                if (dt.Rows.Count > 0)
                {
                    // Once reading the optional password column throws, this flag stops further
                    // attempts, so the remaining rows use the default password without another
                    // exception.
                    bool hasPasord = true;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {

                        //添加会员类型
                        string tpyename = dt.Rows[i]["卡类型"].ToString().Trim();
                        // If the card-type cell is blank, typecode stays empty and the member is
                        // saved without a type.
                        string typecode = String.Empty;
                        if (!String.IsNullOrWhiteSpace(tpyename))
                        {
                            // Looks the type up by name and uses the first match. Only when
                            // nothing matches is a new type created with a fresh serial code.
                            var tl = SysConnect.SearchMemberType(new MemberTypeModel() { TypeName = tpyename });
                            if (tl.Count <= 0)//如果找不到「卡类型」就进行插入
                            {
                                var code = SysConnect.GetSerialNo(Constants.UHYLX);
                                string n = SysConnect.UpdateorAddUMemberType(new TUMemberType()
                                {
                                    TypeCode = code,
                                    TypeName = tpyename, Level = "2", Recharge = 1, Overdraw = 0, BusinessSource = StockUsers.GetStockUser().BusinessSource,
                                    SiteCode = StockUsers.GetStockUser().SiteCode, HotelCode = StockUsers.GetStockUser().HotelCode
                                });
                                // If creating the type fails, the row is skipped without counting,
                                // so the totals can no longer equal the row count.
                                if (n != Constants.SUCCESS)//插入类型失败           导入此会员记录失败，跳过此会员记录
                                {
                                    continue;
                                }
                                else
                                {
                                    typecode = code;
                                }

                            }
                            else
                            {
                                var item = tl.First();
                                typecode = item.TypeCode;
                            }

                        }





                        // The guest fields are overwritten on the shared instance for every row.
                        GuestModelItem.CertNo = dt.Rows[i]["证件号"].ToString().Trim();
                        GuestModelItem.Name = dt.Rows[i]["姓名"].ToString().Trim();
                        // gp.Convert fills Spell from the untrimmed name cell.
                        GuestModelItem.Spell = gp.Convert(dt.Rows[i]["姓名"].ToString(), false);
                        // The indexer returns DBNull rather than null for empty cells, and
                        // DBNull's ToString gives "", so an empty cell yields "" either way.
                        GuestModelItem.Mobile = dt.Rows[i]["手机号"] == null ? "" : dt.Rows[i]["手机号"].ToString().Trim();
                        GuestModelItem.Regions = dt.Rows[i]["籍贯"] == null ? "" : dt.Rows[i]["籍贯"].ToString().Trim();
                        GuestModelItem.Address = dt.Rows[i]["地址"] == null ? "" : dt.Rows[i]["地址"].ToString().Trim();
                        // 男 maps to 1 and 女 to 2. Any other text leaves Sex unchanged from its
                        // current value.
                        if (dt.Rows[i]["性别"].ToString() == null)
                        {
                            GuestModelItem.Sex = 1;
                        }
                        else
                        {
                            if (dt.Rows[i]["性别"].ToString() == "男")
                            {
                                GuestModelItem.Sex = 1;
                            }
                            else if (dt.Rows[i]["性别"].ToString() == "女")
                            {
                                GuestModelItem.Sex = 2;
                            }
                        }


                        GuestModelItem.CreateTime = DateTime.Now;



                        // dtm starts at the current time and is replaced only if the ID number can
                        // be parsed into a date. Otherwise Birthday is cleared to null.
                        DateTime dtm = DateTime.Now;
                        if (GuestModel.ParseCertNoToDate(GuestModelItem.CertNo, ref dtm))
                        {

                            GuestModelItem.Birthday = dtm;
                        }
                        else
                        {
                            GuestModelItem.Birthday = null;
                        }


                        // Takes the code found or created above, or an empty string for a blank
                        // type cell.
                        MemberItem.MemberType = typecode;
                        MemberItem.CardNo = dt.Rows[i]["卡号"].ToString().Trim();
                        MemberItem.Tel = dt.Rows[i]["手机号"] == null ? "" : dt.Rows[i]["手机号"].ToString().Trim();



                        MemberItem.Remark = dt.Rows[i]["备注"] == null ? "" : dt.Rows[i]["备注"].ToString().Trim();

                        // Starts from a fixed default password, used when there is no password
                        // column or the cell is blank.
                        MemberItem.Password = "888888";
                        if (hasPasord)
                        {
                            try
                            {
                                // A sheet without the password column throws here; the catch
                                // switches off further reads for the rest of the rows.
                                MemberItem.Password = dt.Rows[i]["密码"] == null ? "888888" : dt.Rows[i]["密码"].ToString().Trim();
                            }
                            catch (Exception)
                            {
                                hasPasord = false;

                            }
                        }

                        if (String.IsNullOrWhiteSpace(MemberItem.Password))
                        {
                            MemberItem.Password = "888888";
                        }

                        // Convert.ToInt32 throws on non-integer text. Outside the inner try, that
                        // exception goes straight to the outer catch, so the method returns false
                        // while earlier rows stay saved.
                        if (dt.Rows[i]["累计积分"] != null)
                        {
                            if (dt.Rows[i]["累计积分"].ToString().Trim() == "") MemberItem.TotalScore = 0;
                            else MemberItem.TotalScore = Convert.ToInt32(dt.Rows[i]["累计积分"].ToString().Trim());
                        }
                        else
                        {
                            MemberItem.TotalScore = 0;
                        }

                        if (dt.Rows[i]["已兑积分"] != null)
                        {
                            if (dt.Rows[i]["已兑积分"].ToString().Trim() == "") MemberItem.TotalExchange = 0;
                            else MemberItem.TotalExchange = Convert.ToInt32(dt.Rows[i]["已兑积分"].ToString().Trim());
                        }
                        else { MemberItem.TotalExchange = 0; }

                        if (dt.Rows[i]["可用积分"] != null)
                        {
                            if (dt.Rows[i]["可用积分"].ToString().Trim() == "") MemberItem.RemainPoint = 0;
                            else MemberItem.RemainPoint = Convert.ToInt32(dt.Rows[i]["可用积分"].ToString().Trim());
                        }
                        else { MemberItem.RemainPoint = 0; }



                        // All six stored money fields start at zero. Real balances reach the
                        // record only through the recharge call and the UpdateMember call below.
                        MemberItem.TotalRecharge =
                        MemberItem.Present =
                        MemberItem.TotalMoney =
                        MemberItem.ConsumeMoney =
                        MemberItem.Overage =
                        MemberItem.FreezeMoney = decimal.Zero;

                        // A blank consumption cell gives zero. Any other text must convert to
                        // decimal or the import stops at the outer catch.
                        if (dt.Rows[i]["消费合计"] != null)
                        {
                            if (dt.Rows[i]["消费合计"].ToString().Trim() == "")
                            {
                                MemberItem.TotalConsume = decimal.Zero;
                            }


                            else MemberItem.TotalConsume = Convert.ToDecimal(dt.Rows[i]["消费合计"].ToString().Trim());


                        }
                        else
                        {
                            MemberItem.TotalConsume = decimal.Zero;
                        }

                        // Overage is not taken from this cell. It is computed after the recharge
                        // as recharge plus present minus consumption.
                        if (dt.Rows[i]["可用余额"] != null)
                        {
                            if (dt.Rows[i]["可用余额"].ToString().Trim() == "")
                            { }
                            else Convert.ToSingle(dt.Rows[i]["可用余额"].ToString().Trim());
                        }
                        // Unrecognized state text leaves state null, while a blank cell means
                        // normal (1).
                        short? state = null;//1.正常 2.挂失 3.注销 4.未激活
                        if (!String.IsNullOrWhiteSpace(dt.Rows[i]["卡状态"].ToString().Trim()))
                        {
                            if (dt.Rows[i]["卡状态"].ToString().Trim() == "正常") state = 1;
                            else if (dt.Rows[i]["卡状态"].ToString().Trim() == "挂失") state = 2;
                            else if (dt.Rows[i]["卡状态"].ToString().Trim() == "注销") state = 3;
                            else if (dt.Rows[i]["卡状态"].ToString().Trim() == "未激活") state = 4;

                        }
                        else
                        {
                            state = 1;
                        }
                        string grantDate = dt.Rows[i]["发卡日期"].ToString();
                        string invalidDate = dt.Rows[i]["失效日期"].ToString();
                        // A blank grant date means today. In both branches the expiry is set to
                        // twenty years after the grant date.
                        if (String.IsNullOrWhiteSpace(grantDate))//发卡日期false为发当天，可以永久
                        {
                            MemberItem.GrantDate = DateTime.Now;
                            MemberItem.InvalidDate = DateTime.Now.AddYears(20);
                        }
                        else
                        {
                            // Convert.ToDateTime throws on text it cannot parse, which ends the
                            // import through the outer catch.
                            MemberItem.GrantDate = Convert.ToDateTime(grantDate);
                            MemberItem.InvalidDate = Convert.ToDateTime(grantDate).AddYears(20);
                        }

                        MemberItem.MemberState = state;
                        MemberItem.CreateTime = DateTime.Now;
                        MemberItem.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                        // The catch rethrows, so any failure while saving a row is handled by the
                        // outer catch and the method returns false.
                        try
                        {
                            // One archive number is given to both the member and the guest so the
                            // two saved records share it.
                            var NO_Archive = SysConnect.GetSerialNo(Constants.UGUEST);//生成档案号
                            MemberItem.Name = GuestModelItem.Name;
                            MemberItem.ArchivesNo = NO_Archive;//会员档案号
                            MemberItem.AccNo = SysConnect.GetSerialNo(Constants.HYA);//会员账号
                            GuestModelItem.ArchivesNo = NO_Archive;
                            MemberItem.SiteCode = StockUsers.GetStockUser().SiteCode;
                            MemberItem.HotelCode = StockUsers.GetStockUser().HotelCode;
                            MemberItem.Creater = StockUsers.GetStockUser().UserId;

                            // The save returns the new id on success. The summary treats -2 as a
                            // skipped duplicate, -3 as a duplicate mobile and -4 as a duplicate ID
                            // number.
                            var result_id = SysConnect.SaveMemberGuest(MemberItem, GuestModelItem, StockUsers.GetStockUser().HotelCode);

                            if (result_id > -1)//插入成功
                            {

                                MemberItem.Id = result_id;

                                // Reads the saved member back so later records use the account and
                                // archive numbers as stored.
                                var testresult = SysConnect.SearchMemberForList(new MemberModel { Id = result_id });

                                if (testresult.Count > 0)
                                {
                                    MemberItem.AccNo = testresult.First().AccNo;
                                    MemberItem.ArchivesNo = testresult.First().ArchivesNo;
                                }


                                // Recharge and present are read again from the cells because the
                                // member fields were zeroed above. A blank cell gives 0.
                                decimal totalmoney = dt.Rows[i]["充值金额"] == null ? 0 :
                                dt.Rows[i]["充值金额"].ToString().Trim() == "" ?
                                0 : Convert.ToDecimal(dt.Rows[i]["充值金额"].ToString().Trim());//充值金额

                                decimal totalpresent = dt.Rows[i]["赠送金额"] == null ? 0
                                    : dt.Rows[i]["赠送金额"].ToString().Trim() == "" ?
                                0 : Convert.ToDecimal(dt.Rows[i]["赠送金额"].ToString().Trim());//充值有赠送金额
                                //累计消费

                                decimal totalcost = MemberItem.TotalConsume.Value;
                                // Caps consumption at the money available, for example a
                                // consumption of 150 with 100 + 20 recharged is recorded as 120.
                                if (totalcost > (totalmoney + totalpresent))
                                {
                                    totalcost = totalmoney + totalpresent;
                                }
                                // Without any recharge or present no money records are written,
                                // and the consumption total is not recorded for this member.
                                if ((totalmoney + totalpresent) > decimal.Zero)
                                {
                                    MELREVIO.Server.NewModel.Hotel.AliWeChatQueryModel hqueryModel = SysConnect.SaveRechargeInfo(new TUMember
                                        {
                                            Id = MemberItem.Id,
                                            AccNo = MemberItem.AccNo,
                                            ArchivesNo = MemberItem.ArchivesNo,
                                            CardNo = MemberItem.CardNo,
                                            CardSerialNo = MemberItem.CardSerialNo,
                                            ConsumeMoney = MemberItem.ConsumeMoney,
                                            Creater = MemberItem.Creater,
                                            CreateTime = MemberItem.CreateTime,
                                            FreezeMoney = MemberItem.FreezeMoney,
                                            GrantDate = MemberItem.GrantDate,
                                            HotelCode = MemberItem.HotelCode,
                                            IntrArchNo = MemberItem.IntrArchNo,
                                            InvalidDate = MemberItem.InvalidDate,
                                            LastModTime = MemberItem.LastModTime,
                                            MemberState = MemberItem.MemberState,
                                            MemberType = MemberItem.MemberType,
                                            Name = MemberItem.Name,
                                            OpenId = MemberItem.OpenId,
                                            Overage = MemberItem.Overage,
                                            OverdrawAmount = MemberItem.OverdrawAmount,
                                            Password = MemberItem.Password,
                                            Present = MemberItem.Present,
                                            RemainPoint = MemberItem.RemainPoint,
                                            Remark = MemberItem.Remark,
                                            Salesman = MemberItem.Salesman,
                                            Source = MemberItem.Source,
                                            Tel = MemberItem.Tel,
                                            TotalConsume = MemberItem.TotalConsume,
                                            TotalExchange = MemberItem.TotalExchange,
                                            TotalMoney = MemberItem.TotalMoney,
                                            TotalRecharge = MemberItem.TotalRecharge,
                                            TotalScore = MemberItem.TotalScore,
                                            Uid = MemberItem.Uid,
                                            Weixin = MemberItem.Weixin

                                        }, totalmoney, totalpresent, 1, null, null, StockUsers.GetStockUser().BusinessSource ?? 1, StockUsers.GetStockUser().HotelCode, StockUsers.GetStockUser().UserId, StockUsers.GetStockUser().SiteCode);
                                    // RelationId holds at least two comma-separated integers.
                                    // Fewer parts or non-numeric text throws, which ends the
                                    // import through the outer catch.
                                    string[] ids = hqueryModel.RelationId.Split(',');
                                    // Goes on unless both ids are -1, for example "5,-1" sums to 4
                                    // and proceeds while "-1,-1" sums to -2 and skips.
                                    if (Convert.ToInt32(ids[0]) + Convert.ToInt32(ids[1]) > -2)
                                    {
                                        string classNo = hqueryModel.ClassNo;

                                        // Writes a consumption record only when the capped
                                        // consumption is positive. Otherwise itemid is 1 so the
                                        // balance update below still runs.
                                        long itemid = totalcost > decimal.Zero ? //如果有消费消费，保存一条新的消费记录
                                                SysConnect.SaveHUnitAccount(new THUnitAccount
                                                {
                                                    CustomAcc = MemberItem.AccNo,
                                                    CustomType = 2,
                                                    CardNo = MemberItem.CardNo,
                                                    BusinessType = "YW-JS-SK-HYK",
                                                    BusinessDetail = "会员卡收款",
                                                    OrderNo = MemberItem.AccNo,
                                                    Time = DateTime.Now,
                                                    Money = totalcost,
                                                    Creater = StockUsers.GetStockUser().UserId,
                                                    ClassNo = classNo,
                                                    HotelCode = StockUsers.GetStockUser().HotelCode,
                                                    SiteCode = StockUsers.GetStockUser().SiteCode,
                                                    BusinessSource = StockUsers.GetStockUser().BusinessSource
                                                }) : 1;
                                        // Sets the balance to recharge plus present minus
                                        // consumption, for example 100 + 20 - 50 = 70.
                                        // ConsumeMoney gets the same value.
                                        if (result_id > -1 && itemid > 0)//更新会员，可用余额为： 充值+赠送-消费
                                        {
                                            SysConnect.UpdateMember(new MemberModel()
                                            {
                                                Id = result_id,
                                                ConsumeMoney = (totalmoney + totalpresent) - totalcost,
                                                Overage = (totalmoney + totalpresent) - totalcost,
                                                FreezeMoney = decimal.Zero,
                                                TotalConsume = totalcost
                                            });
                                        }

                                    }
                                }
                                #region 积分库 保存积分 兑换积分 历史记录
                                // Logs the imported total points as one entry, with the capped
                                // consumption as its money. No entry is written for zero points.
                                if (MemberItem.TotalScore > 0)
                                {
                                    SysConnect.SaveMPointLog(new TMPointLog
                                    {
                                        MemberId = result_id,
                                        CardNumber = MemberItem.CardNo,
                                        Point = MemberItem.TotalScore,
                                        Operator = StockUsers.GetStockUser().UserId,
                                        Remark = "会员导入累计积分",
                                        OperateTime = DateTime.Now,
                                        PointType = 3,
                                        Money = totalcost,
                                        CheckInTime = DateTime.Now,
                                        CheckOutTime = DateTime.Now,
                                        SiteCode = StockUsers.GetStockUser().SiteCode,
                                        HotelCode = StockUsers.GetStockUser().HotelCode,
                                        BusinessSource = StockUsers.GetStockUser().BusinessSource
                                    });
                                }


                                //添加积分兑换
                                if (MemberItem.TotalExchange > 0)
                                {
                                    // Logs the imported exchanged points as one exchange with zero
                                    // money, only when the exchanged total is positive.
                                    var tp = new TMPointExchangeLog()
                                    {
                                        CardNumber = MemberItem.CardNo,
                                        UsePoint = MemberItem.TotalExchange,
                                        ExchangeTime = DateTime.Now,
                                        Money = decimal.Zero,
                                        GiftVoucher = "会员导入积分兑换",
                                        Operator = StockUsers.GetStockUser().UserId,
                                        MemberId = result_id,
                                        HotelCode = StockUsers.GetStockUser().HotelCode,
                                        BusinessSource = StockUsers.GetStockUser().BusinessSource,
                                        SiteCode = StockUsers.GetStockUser().SiteCode
                                    };
                                    SysConnect.SaveMPointExchangeLog(tp);

                                }


                                #endregion

                                // A row counts as inserted once the member is saved, even if no
                                // recharge or point records were written.
                                inserOk++;


                            }
                            else if (result_id == -2)
                            {
                                inserFail++;


                            }
                            else
                            {
                                if (result_id == -3)
                                {
                                    Phoneerror.Add(MemberItem.CardNo);
                                }
                                else if (result_id == -4)
                                {
                                    Identerror.Add(MemberItem.CardNo);
                                }
                                // Negative results other than -2 are counted here; those other
                                // than -3 and -4 get no listed reason in the summary.
                                totalnum++;
                            }

                        }
                        catch (Exception)
                        {

                            throw;
                        }
                    }

                }

                // Full success only when every row was saved, for example 10 of 10.
                if (inserOk == dt.Rows.Count)
                {
                    Result = "成功";
                    return true;
                }
                else if (inserFail == dt.Rows.Count)
                {
                    Result = "失败，所有记录重复！";
                    return false;

                }
                else
                {
                    // Mixed outcome, for example 10 rows with 7 saved, 2 reported as -2 and 1
                    // skipped for its card type gives "inserted 7, skipped 2". That returns true,
                    // because only rows with other negative results make it false.
                    Result = String.Format("成功,插入{0}条记录,跳过{1}条记录", inserOk, inserFail);
                    if (totalnum > 0)
                    {
                        string str = string.Empty;
                        if (Phoneerror.Count > 0)
                        {
                            str += "会员(" + string.Join(", ", Phoneerror.ToArray()) + "对应的手机号重复)";
                        }
                        if (Identerror.Count > 0)
                        {
                            str += "会员(" + string.Join(", ", Identerror.ToArray()) + "对应的证件号重复)";
                        }

                        // Appends the error count and the reasons, and the method reports false
                        // even though some rows were saved.
                        Result += "," + totalnum + "条错误，原因:" + str;
                        return false;
                    }
                    else
                    {
                        return true;
                    }

                }


            }
            catch (Exception)
            {
                // Any exception during the rows ends the import with false and leaves Result as it
                // was. Members saved before the failure are kept.
                result = false;

            }

            return result;

        }

        #region 创建excel模板
        /// <summary>
        /// Builds the import template with a card-type dropdown filled from the member types that
        /// exist at the time of the call.
        /// </summary>
        public string Creatertemplate()
        {
            ExcelOperation eoa = new ExcelOperation("会员数据导入模板");

            //创建卡类型下拉列表
            List<string> items = new List<string>();

            // An empty filter model is passed, and every returned type name goes into the
            // dropdown.
            var cardlist = SysConnect.SearchMemberType(new MemberTypeModel());
            foreach (var item in cardlist)
            {
                items.Add(item.TypeName);
            }

            eoa.AddExcelCommoBox(3, "卡类型", items, true, "");
            // Returns whatever the Excel helper's Save produces.
            return eoa.Save();
        }


        #endregion


    }
}

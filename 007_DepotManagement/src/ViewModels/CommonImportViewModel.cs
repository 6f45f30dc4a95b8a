/*
 * Imports commodity records from an Excel sheet and builds the blank import template. Import reads
 * the sheet into a DataTable and rejects it unless its headers match
 * Constants.excelCommodityImport in count and order. It then checks each row against local rules
 * and server lookups, adding one ImportResult per problem with that problem's spreadsheet row
 * number. Rows that pass are collected into a batch, which is sent to the server in one call only
 * when no problem was recorded for any row. BusinessCode turns a business point name into a code,
 * and Creatertemplate fills the template's dropdown columns from server data.
 */
using Common;
using Common.ExcelOperation;
using Common.Utils;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Hotel;
using Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using Common.ViewModelBase;

namespace DepotManagement.ViewModels
{
    /// <summary>
    /// Holds the counters and result list a view binds to; Import refills ImportResultList and
    /// updates the counters on each run.
    /// </summary>
    public class CommonImportViewModel : BaseViewModel
    {
        private int successCount;
        private int errorCount;
        /// <summary>
        /// Import increments this field for every data row and never resets it, so the count
        /// accumulates across imports on the same instance.
        /// </summary>
        private int totalCount;
        private ObservableCollection<ImportResult> importResultList;
        /// <summary>
        /// Only the header checks set this to true; row-level problems leave it unchanged, so
        /// callers must read ImportResultList to see them.
        /// </summary>
        public bool IsError { get; set; }

        public CommonImportViewModel()
        {
            importResultList = new ObservableCollection<ImportResult>();
            successCount = 0;
            totalCount = 0;
            errorCount = 0;
            IsError = false;
        }
        public int SuccessCount
        {
            get
            {
                return successCount;
            }
            set
            {
                successCount = value;
                this.RaisePropertyChanged("SuccessCount");
            }
        }
        public int ErrorCount
        {
            get
            {
                return errorCount;
            }
            set
            {
                errorCount = value;
                this.RaisePropertyChanged("ErrorCount");
            }
        }
        public int TotalCount
        {
            get
            {
                return totalCount;
            }
            set
            {
                totalCount = value;
                this.RaisePropertyChanged("TotalCount");
            }
        }
        public ObservableCollection<ImportResult> ImportResultList
        {
            get
            {
                return importResultList;
            }
            set
            {
                importResultList = value;
                this.RaisePropertyChanged("ImportResultList");
            }
        }
        /// <summary>
        /// 导入商品方法
        /// </summary>
        public void Import(string excelFilePath)
        {
            // Results from a previous import are cleared first, because the steps below treat any
            // entry in this list as a failure of the current import.
            importResultList.Clear();
            // The DataTable's column names come from the sheet's header row, which is why the
            // template check below compares column names.
            DataTable dt = ALMERO.Common.Utils.GetDataFromExcelToDataTableByCOM.ExcelToDateTable(excelFilePath);

            #region 导入前严格检查模板文件是否被更改表头信息，如果是就提供重新下载模板功能
            // The column count must equal the template header array; an extra or missing column
            // stops the import with a single result reported on row 1.
            if (dt.Columns.Count != Constants.excelCommodityImport.Length)
            {
                importResultList.Add(new ImportResult()
                {
                    RomNumber = 1,
                    Reason = @"检测到模板文件表头被更改，请重新下载模板文件"
                });
                IsError = true;
                return;
            }
            // Each column name must equal the template entry at the same position, so a sheet
            // whose columns are only reordered also fails.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                string columnName = dt.Columns[i].ColumnName;
                if (Constants.excelCommodityImport[i] != columnName)
                {
                    importResultList.Add(new ImportResult()
                    {
                        RomNumber = 1,
                        Reason = @"检测到模板文件表头被更改，请重新下载模板文件"
                    });
                    IsError = true;
                    return;
                }
            }
            #endregion

            // An empty sheet passes the header check and then does nothing, leaving the counters
            // and result list unchanged.
            if (dt.Rows.Count > 0)
            {
                // The batch is also searched for duplicates, so two rows with the same name and
                // business point in one file are caught before anything reaches the server.
                List<TWCommodity> commodityBatch = new List<TWCommodity>();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    totalCount++;
                    //得到excel文档中各个列的值
                    string name = dt.Rows[i]["名称"] == null ? "" : dt.Rows[i]["名称"].ToString();
                    string businesspointname = dt.Rows[i]["营业点"] == null ? "" : dt.Rows[i]["营业点"].ToString();
                    // Category, sale point and price are read as text; an empty cell yields an
                    // empty string, which the checks below report as missing.
                    string categoryname = dt.Rows[i]["类别"].ToString();
                    string salepointname = dt.Rows[i]["销售点"].ToString();
                    string saleprice = dt.Rows[i]["售价"].ToString();
                    decimal salepriceValue;

                    // These codes start empty and stay empty when their lookup fails; the row is
                    // then also flagged, so an empty code never reaches the batch.
                    string businesspointcode = "", salepointcode = "", categorycode = "";
                    #region 数据合法性检查
                    // The checks do not stop at the first problem: the name and business point
                    // chain, the category, the sale point and the price each add at most one
                    // result, so one row can add up to four. The row number is i + 2 because the
                    // header is spreadsheet row 1; for example the first data row, i = 0, is
                    // reported as row 2.
                    if (name == "")
                    {
                        importResultList.Add(new ImportResult()
                        {
                            RomNumber = i + 2,
                            Reason = @"商品名称不能为空"
                        });
                    }
                    else if (businesspointname == "")
                    {
                        importResultList.Add(new ImportResult()
                        {
                            RomNumber = i + 2,
                            Reason = @"营业点不能为空"
                        });
                    }
                    else
                    {
                        // BusinessCode returns an empty string for any name it does not know,
                        // which is reported here as a nonexistent business point.
                        businesspointcode = BusinessCode(businesspointname);
                        if (string.IsNullOrEmpty(businesspointcode))
                        {
                            importResultList.Add(new ImportResult()
                            {
                                RomNumber = i + 2,
                                Reason = @"营业点不存在"
                            });
                        }
                        else if (commodityBatch.Any(c => c.CommodityName == name && c.BusinessPointCode == businesspointcode)
                            || ServiceConnect.WareHouseConnect.SearchWCommodityExsit(new TWCommodity() { CommodityName = name, BusinessPointCode = businesspointcode }) > 0)
                        {
                            // Reached when the name and business point pair is already in this
                            // file's batch or the server count for it is above zero; the same name
                            // under another business point is accepted.
                            importResultList.Add(new ImportResult()
                            {
                                RomNumber = i + 2,
                                Reason = @"该商品已存在（不允许同营业点的商品重名）"
                            });
                        }

                    }
                    if (categoryname == "")
                    {
                        importResultList.Add(new ImportResult()
                        {
                            RomNumber = i + 2,
                            Reason = @"类别不能为空"
                        });
                    }
                    else
                    {
                        // The category is looked up by name. When none is found it is created on
                        // the server at once with an import remark and then looked up again for
                        // its code. This creation is not undone if this row or a later row fails
                        // and the batch is never saved.
                        ObservableCollection<TWCommodityCategory> ocCategoryCategory = ServiceConnect.WareHouseConnect.SearchWCommodityCategory(new TWCommodityCategory()
                        {
                            CategoryName = categoryname
                        });
                        if(ocCategoryCategory.Count==0)
                        {
                            if (ServiceConnect.WareHouseConnect.SaveWCommodityCategory(new TWCommodityCategory() { CategoryName = categoryname,Remark= "EXCEL导入创建" }))
                            {
                                categorycode = ServiceConnect.WareHouseConnect.SearchWCommodityCategory(new TWCommodityCategory() { CategoryName = categoryname }).FirstOrDefault().CategoryCode;
                            }
                            else
                            {
                                importResultList.Add(new ImportResult()
                                {
                                    RomNumber = i + 2,
                                    Reason = @"新建商品分类出错"
                                });
                            }
                        }
                        else
                        {                        
                            // When several categories share the name, the first one returned
                            // supplies the code.
                            categorycode = ocCategoryCategory.FirstOrDefault().CategoryCode;                            
                        }
                    }
                    if (salepointname == "")
                    {
                        importResultList.Add(new ImportResult()
                        {
                            RomNumber = i + 2,
                            Reason = "销售点不能为空"
                        });
                        
                    }
                    else
                    {
                        // Sale points are settlement records matched by Name; the first match's
                        // Code is used.
                        ObservableCollection<THSettlement> ocTHSettlements = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement(){Name = salepointname});
                        if (ocTHSettlements.Count == 0)
                        {
                            importResultList.Add(new ImportResult()
                            {
                                RomNumber = i + 2,
                                Reason = "销售点不存在"
                            });
                        }
                        else
                        {
                            salepointcode = ocTHSettlements.FirstOrDefault().Code;
                        }
                    }
                    if (saleprice == "")
                    {
                        importResultList.Add(new ImportResult()
                        {
                            RomNumber = i + 2,
                            Reason = @"销售价不能为空"
                        });
                    }
                    else if (!decimal.TryParse(saleprice, out salepriceValue))
                    {
                        // decimal.TryParse uses the current culture; the parsed value is discarded
                        // here, and the text is converted again when the record is built.
                        importResultList.Add(new ImportResult()
                        {
                            RomNumber = i + 2,
                            Reason = @"销售价格式不正确"
                        });
                    }

                    #endregion
                    // A record is built only while no problem has been recorded in this import.
                    // After the first failing row, later rows are still validated and reported,
                    // but they are not added to the batch, since the batch will not be saved
                    // anyway.
                    if (importResultList.Count <= 0)
                    {
                        string employeeprice = dt.Rows[i]["员工价"] == null ? "" : dt.Rows[i]["员工价"].ToString();
                        string sort = dt.Rows[i]["排序"] == null ? "" : dt.Rows[i]["排序"].ToString();
                        decimal employeepriceValue;
                        int sortValue;
                        // Employee price and sort are optional: blank is accepted, but non-blank
                        // text must parse. A failure adds one result, and continue skips building
                        // the record.
                        if ((!string.IsNullOrEmpty(employeeprice) && !decimal.TryParse(employeeprice, out employeepriceValue))
                            || (!string.IsNullOrEmpty(sort) && !int.TryParse(sort, out sortValue)))
                        {
                            importResultList.Add(new ImportResult()
                            {
                                RomNumber = i + 2,
                                Reason = @"员工价或排序格式不正确"
                            });
                            continue;
                        }
                        // IsEmployeePrice is 1 only when an employee price was given. The shelf
                        // and bargaining flags are 1 only when the cell text is exactly "是", and
                        // anything else gives 0. A blank sort becomes 0.
                        TWCommodity commodityinfo = new TWCommodity()
                        {
                            CommodityName = name,
                            Spell = new GetPingyin().Convert(name),
                            BusinessPointCode = businesspointcode,
                            SalePointCode = salepointcode,
                            CategoryCode = categorycode,
                            SalePrice = Convert.ToDecimal(saleprice),
                            EmployeePrice = string.IsNullOrEmpty(employeeprice) ? null : (decimal?)Convert.ToDecimal(employeeprice),
                            IsEmployeePrice = string.IsNullOrEmpty(employeeprice) ? Convert.ToInt16(0) : Convert.ToInt16(1),
                            IsHitShelve = Convert.ToInt16(dt.Rows[i]["上架"].ToString() == "是" ? 1 : 0),
                            IsBargainingPrice = Convert.ToInt16(dt.Rows[i]["可议价"].ToString() == "是" ? 1 : 0),
                            Sort = string.IsNullOrEmpty(sort) ? 0 : Convert.ToInt32(sort),
                            Barcode = dt.Rows[i]["条码"].ToString(),
                            Remark = dt.Rows[i]["备注"].ToString()
                        };
                        commodityBatch.Add(commodityinfo);
                    }
                }
                if (commodityBatch.Count > 0)
                {
                    // The save is attempted only when every row passed: the batch is non-empty and
                    // no result was recorded. SuccessCount is set to the batch size only when the
                    // server reports success, and a failed save adds no result entry.
                    if (importResultList.Count == 0)
                    {
                        //批量插入
                        if (ServiceConnect.WareHouseConnect.SaveWCommodityBatch(commodityBatch))
                        {
                            successCount = commodityBatch.Count;
                        }
                    }
                }

            }

        }
        /// <summary>
        /// Maps the three fixed business point names to fixed codes and returns an empty string for
        /// any other name; Import relies on that empty string to detect unknown names.
        /// </summary>
        public string BusinessCode(string businessName)
        {
            switch (businessName)
            {
                case "客房及前厅":
                    return "YYD171220000000010001";
                case "客房":
                    return "YYD171220000000010002";
                case "前厅":
                    return "YYD171220000000010003";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Builds the commodity import template with dropdown lists for category, business point
        /// and sale point, saves it, and returns the path that Save reports.
        /// </summary>
        public string Creatertemplate()
        {
            ExcelOperation excelHelper = new ExcelOperation("商品设置导入模板");
            List<string> categorylist = new List<string>();
            List<string> businesspointlist = new List<string>();
            List<string> salepointlist = new List<string>();
            TWCommodityCategory twcommodityCategory = new TWCommodityCategory();
            // Only categories whose IsDelete is 0 are offered in the dropdown.
            twcommodityCategory.IsDelete = 0;
            foreach (var item in ServiceConnect.WareHouseConnect.SearchWCommodityCategory(twcommodityCategory))
            {
                categorylist.Add(item.CategoryName);
            }
            THSettlement thsettlement = new THSettlement();
            // The quotes are part of the value passed to the settlement search.
            thsettlement.ParentCode = "'YW-SR-XF'";
            foreach (var item in ServiceConnect.HotelConnect.SearchHSettlement(thsettlement))
            {
                salepointlist.Add(item.Name);
            }
            businesspointlist.Add("客房");
            // "客房" is always offered. The other two names are added only when the CK-QT system
            // constant's FirstValue is "1". First throws if that constant is not returned.
            if (ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant()
            {
                Code = "CK-QT"
            }).First().FirstValue == "1")
            {
                businesspointlist.Add("客房及前厅");
                businesspointlist.Add("前厅");
            }
            // The category dropdown allows manual entry, and its hint matches Import, which
            // creates any category name it cannot find.
            excelHelper.AddExcelCommoBox(1, "类别", categorylist, false, "如选择手动输入，将自动新增商品类别");
            excelHelper.AddExcelCommoBox(2, "营业点", businesspointlist);
            excelHelper.AddExcelCommoBox(3, "销售点", salepointlist);
            string dest = excelHelper.Save();

   
            return dest;
        }
    }
}

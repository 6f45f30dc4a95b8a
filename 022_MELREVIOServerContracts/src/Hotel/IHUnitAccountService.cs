/*
 * Declares the WCF contract for THUnitAccount data: typed, Hashtable and paged searches, aggregate
 * and report queries, single-record writes, and settlement operations over lists of accounts.
 * Paged operations pair a filter with a PageUtil and return a Page of either THUnitAccount or
 * Hashtable. Report operations take UnitInPara, ReportComQuery, a Hashtable or a class number, and
 * return model types from the NewModel namespaces. Write results differ: update returns bool, save
 * returns long, and delete and the settlement calls return strings.
 */
using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.User;

namespace MELREVIO.Server.Contracts.Hotel
{	
	/// <summary>
	/// 单位账户
	/// </summary>
	[ServiceContract]
	public interface IHUnitAccountService
	{
		[OperationContract]
		
		 List<THUnitAccount> SearchHUnitAccount(THUnitAccount hUnitAccount);
		 
		/// <summary>
		/// It has the same input and result types as SearchHUnitAccount, so at the contract level
		/// the two differ only in the operation name exposed to clients.
		/// </summary>
		[OperationContract]
		
		 List<THUnitAccount> LS_SearchHUnitAccount(THUnitAccount hUnitAccount);
		 
		/// <summary>
		/// Takes a THUnitAccount but returns Hashtable rows instead of typed objects.
		/// SelectUnitAccountNew further down has an identical signature.
		/// </summary>
		[OperationContract]
		
		 IList<Hashtable> SelectUnitAccount(THUnitAccount hUnitAccount);
		 
		 /// <summary>
		/// 分页查询单位账户
		/// </summary>
		/// <param name="hUnitAccount"></param>
		/// <param name="pageUtil"></param>
		/// <returns></returns>
		[OperationContract]
		
		Page<Hashtable> SelectUnitAccountPage(THUnitAccount hUnitAccount, PageUtil pageUtil);
		
		/// <summary>
		/// 分页查询单位账户
		/// </summary>
		/// <param name="hUnitAccount"></param>
		/// <param name="pageUtil"></param>
		/// <returns></returns>
		[OperationContract]
		
		 Page<THUnitAccount> SearchHUnitAccountPage(THUnitAccount hUnitAccount,PageUtil pageUtil);
		 
		 /// <summary>
		 /// 分页根据单位名称查询单位账户信息
		 /// </summary>
		 /// <param name="hUnitAccount"></param>
		 /// <param name="pageUtil"></param>
		 /// <returns></returns>
		[OperationContract]
		
		 Page<THUnitAccount> SearchAccountByUnitNamePage(THUnitAccount hUnitAccount, PageUtil pageUtil);
		 
		 /// <summary>
		 /// 分页根据媒介名称查询媒介账户信息
		 /// </summary>
		 /// <param name="hUnitAccount"></param>
		 /// <param name="pageUtil"></param>
		 /// <returns></returns>
		[OperationContract]

        Page<THUnitAccount> SearchMediAccountByMediNamePage(THUnitAccount hUnitAccount, PageUtil pageUtil);
		 
		/// <summary>
		/// Unlike the typed searches, the filter here is a Hashtable, so the criteria keys must be
		/// agreed between caller and service because the compiler does not check them.
		/// </summary>
		[OperationContract]
		
		 IList<Hashtable> QueryHUnitAccount(Hashtable hasTable);
		 
		 /// <summary>
		/// 查询挂帐和结算帐单位账户
		/// </summary>
		/// <param name="pageUtil"></param>
		/// <param name="hasTable"></param>
		/// <returns></returns>
		[OperationContract]
		
		 Page<Hashtable> QueryHUnitAccountPage(Hashtable hasTable, PageUtil pageUtil);
		 
		/// <summary>
		/// Takes and returns a Hashtable, so both the criteria and the aggregated values are keyed
		/// entries rather than typed fields.
		/// </summary>
		[OperationContract]
		
		 Hashtable GetHUnitAccountAggregated(Hashtable hashtable);
		 
		[OperationContract]
		
		string DeleteHUnitAccount(THUnitAccount hUnitAccount);
		
		[OperationContract]
		
		bool UpdateHUnitAccount(THUnitAccount hUnitAccount);
		
		/// <summary>
		/// Returns a long, unlike UpdateHUnitAccount, which returns bool, and DeleteHUnitAccount,
		/// which returns a string.
		/// </summary>
		[OperationContract]
		
		long SaveHUnitAccount(THUnitAccount hUnitAccount);
		
		/// <summary>
		/// Takes a single THUnitAccount and returns a string result, like the list-based settlement
		/// writes below.
		/// </summary>
		[OperationContract]
		
		 string SaveUnitRefundHAccounts(THUnitAccount hUnitAccount);
		 
		 /// <summary>
		/// 消账单位结算或取消结算
		/// </summary>
		/// <param name="hAccounts"></param>
		/// <returns></returns>
		[OperationContract]
		
		 string SaveUnitAccountSet(IList<THUnitAccount> hAccounts, int flag, string UserId);
		 
		[OperationContract]
		
		string UpdateorAddHUnitAccount(THUnitAccount hUnitAccount);
		
		/// <summary>
		/// Takes two separate lists, named pending and settlement, together with a UserId string.
		/// AccountsClear_Third takes the same two lists but no UserId.
		/// </summary>
		[OperationContract]
		
		string SaveAccountsClear(List<THUnitAccount> pendingAccountsList, List<THUnitAccount> settlementAccountsList, string UserId);
		
		[OperationContract]
		
		string AccountsClear_Third(List<THUnitAccount> pendingAccountsList, List<THUnitAccount> settlementAccountsList);
		
		/// <summary>
		/// The null default for BusinessSource is a C# compile-time default. It applies only to
		/// callers that invoke this interface directly and leave the argument out, and the nullable
		/// short lets the value be absent.
		/// </summary>
		[OperationContract]
		
		Page<Hashtable> SearchHAccountPage(Hashtable hasTable, PageUtil pageUtil, short? BusinessSource = null);
		
		/// <summary>
		///单位查询挂帐明细
		/// </summary>
		/// <param name="hashtable"></param>
		/// <returns></returns>
		[OperationContract]
		
		List<UnitResultPara> SelectUnitUnSettleAccountList(UnitInPara hashtable);

		/// <summary>
		/// 获取客户消费信息
		/// </summary>
		/// <param name="account"></param>
		/// <returns></returns>
		[OperationContract]
		
		List<MemberConsumeTotalModel> SelectMemberConsumeTotal(THUnitAccount account);

        /// <summary>
        /// Shares the UnitInPara input and UnitResultPara output of SelectUnitUnSettleAccountList,
        /// as do SelectUnitGuaDetail and SelectMediGuaDetail below.
        /// </summary>
        [OperationContract]
		
		List<UnitResultPara> SelectUnitSettleAccountList(UnitInPara hashtable);
		
		[OperationContract]
		
		List<UnitResultPara> SelectUnitGuaDetail(UnitInPara hashtable);
		
		[OperationContract]
		
		List<UnitResultPara> SelectMediGuaDetail(UnitInPara hashtable);
		
		/// <summary>
		/// 查询单位应收款明细
		/// </summary>
		/// <param name="table"></param>
		/// <returns></returns>
		[OperationContract]

        List<CommChildReport> SelectTHUnitAndMediYSKAcc(System.Collections.Hashtable table);

		
		/// <summary>
		/// Takes one THUnitAccount and returns a list of the same type. SelectMediSkRpt takes the
		/// same input but returns UnitMediSummaryRpt.
		/// </summary>
		[OperationContract]
		
		List<THUnitAccount> SelectMediSkChildrenRpt(THUnitAccount unitacc);
		
		[OperationContract]
		
		List<UnitMediSummaryRpt> SelectMediSkRpt(THUnitAccount hUnitAccount);
		
		/// <summary>
		/// 查询消费收入
		/// </summary>
		/// <param name="rptCon"></param>
		/// <param name="customType"></param>
		/// <returns></returns>
		[OperationContract]
		
		List<MELREVIO.Server.NewModel.User.CustomerBusinessYear> SelectCustomXfByYear(ReportComQuery rptCon, short customType);
		
		/// <summary>
		/// 查询支付方式
		/// </summary>
		/// <param name="rptCon"></param>
		/// <param name="customType"></param>
		/// <returns></returns>
		[OperationContract]
		List<CustomerBusinessYear> SelectCustomZfByYear(ReportComQuery rptCon, short customType);
		
		/// <summary>
		/// 单位账户选择框查询(返回hashtable)
		/// </summary>
		/// <param name="hUnitAccount"></param>
		/// <returns></returns>
		[OperationContract]
		IList<Hashtable> SelectUnitAccountNew(THUnitAccount hUnitAccount);

        /// <summary>
		/// 统计单位应收款
		/// </summary>
		/// <param name="classno"></param>
		/// <returns></returns>
		[OperationContract]
		List<UnitStatistic> SelectStatisticByClass(string classno);
	}
}

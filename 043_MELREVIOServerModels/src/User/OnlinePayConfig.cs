/*
 * Carries one hotel's online payment settings for two providers, Alipay and WeChat Pay, together
 * with the hotel code and type that identify the hotel. Every value is a string behind a plain
 * get/set property with no validation or conversion, so callers must check for null themselves.
 * Fields can be filled in any order.
 */
namespace MELREVIO.Server.Models.User
{
	// 在线支付配置
	public class OnlinePayConfig
	{
		/// <summary>
		/// Alipay settings. The merchant key pair and the Alipay public key are stored as raw
		/// strings, and no key format is enforced here.
		/// </summary>
		private string _aliParterId;
		private string _merchantPrivateKey;
		private string _merchantPublicKey;
		private string _aliMerchantAppid;
		private string _aliPaypublicKey;
		private string _hotelcode;
		private string _hoteltype;
		
		/// <summary>
		/// WeChat Pay settings: the two SUB_ values, the app and merchant IDs, the key, and three
		/// values used to obtain a certificate.
		/// </summary>
		private string wechatPaySUB_APPID;
		private string wechatPaySUB_MCHID;
		private string wechatPayAPPID;
		private string wechatPayMCHID;
		private string wechatPayKEY;		
		private string wechatPayCERT_DOWN_URL;
		private string wechatPayCERT_PASSWORD;
		private string wechatPayCERT_DOWN_TOKEN;
				
		/// <summary>
		/// _hotelcode is not assigned here, but a string field already defaults to null, so every
		/// property starts out null.
		/// </summary>
		public OnlinePayConfig()
		{
			_aliParterId = null;
			_merchantPrivateKey = null;
			_merchantPublicKey = null;
			_aliMerchantAppid =null;
			_aliPaypublicKey = null;
			_hoteltype=null;
			
			wechatPayAPPID=null;
			wechatPayMCHID=null;
			wechatPayKEY=null;
			wechatPayCERT_DOWN_URL=null;
			wechatPayCERT_PASSWORD=null;
			wechatPayCERT_DOWN_TOKEN=null;
			
			wechatPaySUB_APPID=null;
			wechatPaySUB_MCHID=null;			
		}
				
		public string WechatPaySUB_APPID
		{
			get { return wechatPaySUB_APPID; }
			set { wechatPaySUB_APPID = value; }
		}
				
		public string WechatPaySUB_MCHID
		{
			get { return wechatPaySUB_MCHID; }
			set { wechatPaySUB_MCHID = value; }
		}
		public string WechatPayAPPID
		{
			get { return wechatPayAPPID; }
			set { wechatPayAPPID = value; }
		}
		
		public string WechatPayMCHID
		{
			get { return wechatPayMCHID; }
			set { wechatPayMCHID = value; }
		}
		
		public string WechatPayKEY
		{
			get { return wechatPayKEY; }
			set { wechatPayKEY = value; }
		}
		
		/// <summary>
		/// Each of these three certificate values is stored on its own, and nothing here requires
		/// them to be set together.
		/// </summary>
		public string WechatPayCERT_DOWN_URL
		{
			get { return wechatPayCERT_DOWN_URL; }
			set { wechatPayCERT_DOWN_URL = value; }
		}
		public string WechatPayCERT_PASSWORD
		{
			get { return wechatPayCERT_PASSWORD; }
			set { wechatPayCERT_PASSWORD = value; }
		}
		public string WechatPayCERT_DOWN_TOKEN
		{
			get { return wechatPayCERT_DOWN_TOKEN; }
			set { wechatPayCERT_DOWN_TOKEN = value; }
		}
		
		public string HotelCode
		{
			get { return _hotelcode; }
			set { _hotelcode = value; }
		}
		
		public string Hoteltype
		{
			get { return _hoteltype; }
			set { _hoteltype = value; }
		}
		
		public string AliParterId
		{
			get { return _aliParterId; }
			set { _aliParterId = value; }
		}
		
		public string MerchantPrivateKey
		{
			get { return _merchantPrivateKey; }
			set { _merchantPrivateKey = value; }
		}
		
		public string MerchantPublicKey
		{
			get { return _merchantPublicKey; }
			set { _merchantPublicKey = value; }
		}
		
		public string AliMerchantAppid
		{
			get { return _aliMerchantAppid; }
			set { _aliMerchantAppid = value; }
		}
		
		public string AliPaypublicKey
		{
			get { return _aliPaypublicKey; }
			set { _aliPaypublicKey = value; }
		}
		
	}


}

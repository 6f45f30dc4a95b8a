/*
 * Holds one hotel's configuration as a flat set of strings: payment-channel parameters, messaging
 * connection settings, hotel code, hotel type, area, address and a result text. Each setting lives
 * in a public field and a matching public property that reads and writes that field with no
 * checks, so code may use either form and they always agree. Nothing validates or converts values,
 * so on/off switches such as isAliOpen and isDepositOpen stay as text. The nested ConfigType enum
 * lists three setting groups as named values.
 */
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class hotel
    {
        /// <summary>
        /// Sets every backing field except _resulst to null. String fields already default to null,
        /// so a fresh instance reads null for every setting, and consumers must handle null for
        /// each one.
        /// </summary>
        public hotel()
        {
            this._aliAppkey = null;
            this._aliAppSecret = null;
            this._aliSessionKey = null;
            this._aliVendor = null;
            this._aliParterId = null;
            this._aliUrl = null;
            this._isAliOpen = null;
            this._aliPayNo = null;
            this._aliPayName = null;
            this._merchantPrivateKey = null;
            this._aliPayPublicKey = null;
            this._aliMerchantAppid = null;
            this._merchantPublicKey = null;
            this._hotelcode = null;
            this._jmsUrl = null;
            this._jmsUsername = null;
            this._jmsPassword = null;
            this._hotelType = null;
            this._hotelAliPayKey = null;
            this._appid = null;
            this._partner = null;
            this._partnerkey = null;
            this._downUrl = null;
            this._token = null;
            this._certificatePwd = null;
            this._appidServer = null;
            this._partnerServer = null;
            this._isDepositOpen = null;
            this._wxPayNo = null;
            this._wxPayName = null;
            this._areaCode = null;
            this._address = null;
        }

        /// <summary>
        /// Members have no explicit values, so they get 0, 1 and 2 in declared order, and
        /// reordering them changes any stored numeric value.
        /// </summary>
        public enum ConfigType
        {
            /// <summary>
            /// 信用住
            /// </summary>
            信用住,
            /// <summary>
            /// 支付参数
            /// </summary>
            支付参数,
            /// <summary>
            /// 消息中间件
            /// </summary>
            jms
        }
        /// <summary>
        /// The backing fields are public and the properties below add no logic, so writing _wxPayNo
        /// or wxPayNo has the same effect.
        /// </summary>
        public string _appidServer;
        public string _partnerServer;
        /// <summary>
        /// Kept as text rather than bool. No conversion to a truth value happens in this class.
        /// </summary>
        public string _isDepositOpen;
        public string _wxPayNo;
        public string _wxPayName;
        public string _areaCode;
        public string _address;
        public string appidServer
        {
            get { return this._appidServer; }
            set { this._appidServer = value; }
        }
        public string partnerServer
        {
            get { return this._partnerServer; }
            set { this._partnerServer = value; }
        }
        public string isDepositOpen
        {
            get { return this._isDepositOpen; }
            set { this._isDepositOpen = value; }
        }
        public string wxPayNo
        {
            get { return this._wxPayNo; }
            set { this._wxPayNo = value; }
        }
        public string wxPayName
        {
            get { return this._wxPayName; }
            set { this._wxPayName = value; }
        }


        public string areaCode
        {
            get { return this._areaCode; }
            set { this._areaCode = value; }
        }
        public string address
        {
            get { return this._address; }
            set { this._address = value; }
        }


        public string _appid;
        public string appid
        {
            get { return this._appid; }
            set { this._appid = value; }
        }
        public string _partner;
        public string partner
        {
            get { return this._partner; }
            set { this._partner = value; }
        }
        public string _partnerkey;
        public string partnerkey
        {
            get { return this._partnerkey; }
            set { this._partnerkey = value; }
        }
        public string _downUrl;
        public string downUrl
        {
            get { return this._downUrl; }
            set { this._downUrl = value; }
        }
        public string _token;
        public string token
        {
            get { return this._token; }
            set { this._token = value; }
        }
        public string _certificatePwd;
        public string certificatePwd
        {
            get { return this._certificatePwd; }
            set { this._certificatePwd = value; }
        }

        public string _aliAppkey;
        public string _aliAppSecret;
        public string _aliSessionKey;
        public string _aliVendor;
        public string _aliUrl;
        /// <summary>
        /// Key material and passwords, including the merchant keys, jmsPassword and certificatePwd,
        /// are held as plain public strings with no encoding or masking in this class.
        /// </summary>
        public string _merchantPrivateKey;
        public string _aliPayPublicKey;
        public string _aliMerchantAppid;
        public string _merchantPublicKey;
        public string _aliParterId;
        public string _hotelAliPayKey;
        public string _isAliOpen;
        public string _aliPayNo;
        public string _aliPayName;
        public string _jmsUrl;
        public string _jmsUsername;
        public string _jmsPassword;
        public string aliAppkey
        {
            get { return this._aliAppkey; }
            set { this._aliAppkey = value; }
        }
        public string _hotelType;
        /// <summary>
        /// Unlike most of its siblings, this property name starts with a capital letter, so
        /// name-based lookups must use HotelType exactly.
        /// </summary>
        public string HotelType
        {
            get { return this._hotelType; }
            set { this._hotelType = value; }

        }
        public string aliAppSecret
        {
            get { return this._aliAppSecret; }
            set { this._aliAppSecret = value; }
        }
        public string aliSessionKey
        {
            get { return this._aliSessionKey; }
            set { this._aliSessionKey = value; }
        }
        public string aliVendor
        {
            get { return this._aliVendor; }
            set { this._aliVendor = value; }
        }
        public string aliParterId
        {
            get { return this._aliParterId; }
            set { this._aliParterId = value; }
        }
        public string aliUrl
        {
            get { return this._aliUrl; }
            set { this._aliUrl = value; }
        }
        public string merchantPrivateKey
        {
            get { return this._merchantPrivateKey; }
            set { this._merchantPrivateKey = value; }
        }
        public string aliPayPublicKey
        {
            get { return this._aliPayPublicKey; }
            set { this._aliPayPublicKey = value; }
        }
        public string aliMerchantAppid
        {
            get { return this._aliMerchantAppid; }
            set { this._aliMerchantAppid = value; }
        }
        public string merchantPublicKey
        {
            get { return this._merchantPublicKey; }
            set { this._merchantPublicKey = value; }
        }
        public string hotelAliPayKey
        {
            get { return this._hotelAliPayKey; }
            set { this._hotelAliPayKey = value; }
        }
        /// <summary>
        /// hotelCode reads and writes _hotelcode, which is declared further down; the field's
        /// lower-case c differs from the property's casing.
        /// </summary>
        public string hotelCode
        {
            get { return this._hotelcode; }
            set { this._hotelcode = value; }
        }
        public string jmsUrl
        {
            get { return this._jmsUrl; }
            set { this._jmsUrl = value; }
        }
        public string jmsUsername
        {
            get { return this._jmsUsername; }
            set { this._jmsUsername = value; }
        }
        public string jmsPassword
        {
            get { return this._jmsPassword; }
            set { this._jmsPassword = value; }
        }
        public string _hotelcode;
        /// <summary>
        /// _resulst backs result and is the one field the constructor doesn't assign. It still
        /// starts as null by default.
        /// </summary>
        public string _resulst;
        public string result
        {
            get { return this._resulst; }
            set { this._resulst = value; }
        }
        /// <summary>
        /// Another switch held as a string, like isDepositOpen. Any text is accepted.
        /// </summary>
        public string isAliOpen
        {
            get { return this._isAliOpen; }
            set { this._isAliOpen = value; }
        }
        public string aliPayNo
        {
            get { return this._aliPayNo; }
            set { this._aliPayNo = value; }
        }
        public string aliPayName
        {
            get { return this._aliPayName; }
            set { this._aliPayName = value; }
        }

    }
}

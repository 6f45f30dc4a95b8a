/*
 * Holds one hotel's online payment settings: an Ali-prefixed group (partner id, merchant keys, app
 * id, pay public key, hotel key, open flag, account number and name), a wechatPay group (app and
 * merchant ids, sub ids, key, and certificate URL, password and token), a deposit flag, the Wx
 * account number and name, and an area code and address. Every property reads and writes its own
 * field directly, with no validation, no change tracking and no link between fields. A caller sets
 * the values it needs and reads them back exactly as stored.
 */
using MELREVIO.Shared.BaseModel;
using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class OnlinePayConfig
    {
        #region Variable Declaration
        private string _aliParterId;

        private string _merchantPrivateKey;

        private string _merchantPublicKey;

        private string _aliMerchantAppid;

        private string _aliPaypublicKey;

        private string _hotelcode;

        private string _hoteltype;

        private string _hotelAliPayKey;

        private string _isAliOpen;

        private string _aliPayNo;

        private string _aliPayName;

        /// <summary>
        /// The SUB_APPID and SUB_MCHID pair is stored apart from the APPID and MCHID pair below,
        /// and nothing here requires either pair to be filled, or both together.
        /// </summary>
        private string wechatPaySUB_APPID;
        private string wechatPaySUB_MCHID;

        private string wechatPayAPPID;
        private string wechatPayMCHID;
        private string wechatPayKEY;
        private string wechatPayCERT_DOWN_URL;
        private string wechatPayCERT_PASSWORD;
        private string wechatPayCERT_DOWN_TOKEN;

        private string isDepositOpen;

        private string wxPayNo;
        private string wxPayName;
        private string areaCode;
        private string address;
        #endregion


        #region Constructors

        /// <summary>
        /// This constructor nulls eighteen of the fields. _hotelcode, isDepositOpen, wxPayNo,
        /// wxPayName, areaCode and address are not listed, but they start null anyway as the
        /// default for string fields, so a new instance reads null from every property.
        /// </summary>
        public OnlinePayConfig()
        {
            _aliParterId = null;
            _merchantPrivateKey = null;
            _merchantPublicKey = null;
            _aliMerchantAppid = null;
            _aliPaypublicKey = null;
            _hoteltype = null;
            _isAliOpen = null;
            _aliPayNo = null;
            _aliPayName = null;
            _hotelAliPayKey = null;

            wechatPayAPPID = null;
            wechatPayMCHID = null;
            wechatPayKEY = null;
            wechatPayCERT_DOWN_URL = null;
            wechatPayCERT_PASSWORD = null;
            wechatPayCERT_DOWN_TOKEN = null;
            wechatPaySUB_APPID = null;
            wechatPaySUB_MCHID = null;
        }


        public String WechatPaySUB_APPID
        {
            get
            {
                return wechatPaySUB_APPID;
            }
            set
            {
                wechatPaySUB_APPID = value;
            }
        }

        public String WechatPaySUB_MCHID
        {
            get
            {
                return wechatPaySUB_MCHID;
            }
            set
            {
                wechatPaySUB_MCHID = value;
            }
        }

        public String WechatPayAPPID
        {
            get
            {
                return wechatPayAPPID;
            }
            set
            {
                wechatPayAPPID = value;
            }
        }

        public String WechatPayMCHID
        {
            get
            {
                return wechatPayMCHID;
            }
            set
            {
                wechatPayMCHID = value;
            }
        }



        /// <summary>
        /// WechatPayKEY is returned exactly as it was set, with no trimming or format check.
        /// </summary>
        public String WechatPayKEY
        {
            get
            {
                return wechatPayKEY;
            }
            set
            {
                wechatPayKEY = value;
            }
        }



        /// <summary>
        /// The certificate URL, password and token are three independent strings, and setting one
        /// does not fetch or check the others.
        /// </summary>
        public String WechatPayCERT_DOWN_URL
        {
            get
            {
                return wechatPayCERT_DOWN_URL;
            }
            set
            {
                wechatPayCERT_DOWN_URL = value;
            }
        }

        public String WechatPayCERT_PASSWORD
        {
            get
            {
                return wechatPayCERT_PASSWORD;
            }
            set
            {
                wechatPayCERT_PASSWORD = value;
            }
        }


        public String WechatPayCERT_DOWN_TOKEN
        {
            get
            {
                return wechatPayCERT_DOWN_TOKEN;
            }
            set
            {
                wechatPayCERT_DOWN_TOKEN = value;
            }
        }


        /// <summary>
        /// IsDepositOpen is text, not a bool, as IsAliOpen is, so null and an empty string are
        /// distinct values that a reader must handle.
        /// </summary>
        public String IsDepositOpen
        {
            get
            {
                return isDepositOpen;
            }
            set
            {
                isDepositOpen = value;
            }
        }

        /// <summary>
        /// WxPayNo and WxPayName are separate from the wechatPay ids above and are not filled from
        /// them.
        /// </summary>
        public String WxPayNo
        {
            get
            {
                return wxPayNo;
            }
            set
            {
                wxPayNo = value;
            }
        }

        public String WxPayName
        {
            get
            {
                return wxPayName;
            }
            set
            {
                wxPayName = value;
            }
        }


        /// <summary>
        /// AreaCode and Address are free text with no length limit here.
        /// </summary>
        public String AreaCode
        {
            get
            {
                return areaCode;
            }
            set
            {
                areaCode = value;
            }
        }



        public String Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }
        #endregion //Constructors

        #region Persistent Properties


        /// <summary>
        /// HotelCode is the only field that says which hotel this configuration belongs to, and it
        /// stays null until it is assigned.
        /// </summary>
        public string HotelCode
        {
            get
            {
                return _hotelcode;
            }
            set
            {
                _hotelcode = value;
            }
        }

        /// <summary>
        /// Hoteltype is stored as a string, and this class defines no fixed set of values for it.
        /// </summary>
        public string Hoteltype
        {
            get
            {
                return _hoteltype;
            }
            set
            {
                _hoteltype = value;
            }
        }

        public string AliParterId
        {
            get
            {
                return _aliParterId;
            }
            set
            {
                _aliParterId = value;
            }
        }

        /// <summary>
        /// MerchantPrivateKey and MerchantPublicKey are plain strings; nothing here decodes them or
        /// checks that they form a matching pair.
        /// </summary>
        public string MerchantPrivateKey
        {
            get
            {
                return _merchantPrivateKey;
            }
            set
            {
                _merchantPrivateKey = value;
            }
        }

        public string MerchantPublicKey
        {
            get
            {
                return _merchantPublicKey;
            }
            set
            {
                _merchantPublicKey = value;
            }
        }

        public string AliMerchantAppid
        {
            get
            {
                return _aliMerchantAppid;
            }
            set
            {
                _aliMerchantAppid = value;
            }
        }

        /// <summary>
        /// AliPaypublicKey is kept apart from MerchantPublicKey, and the two are set independently.
        /// </summary>
        public string AliPaypublicKey
        {
            get
            {
                return _aliPaypublicKey;
            }
            set
            {
                _aliPaypublicKey = value;
            }
        }

        /// <summary>
        /// IsAliOpen is a string rather than a bool, so the code that reads it decides which text
        /// means open.
        /// </summary>
        public string IsAliOpen
        {
            get
            {
                return _isAliOpen;
            }
            set
            {
                _isAliOpen = value;
            }
        }

        /// <summary>
        /// AliPayNo and AliPayName mirror WxPayNo and WxPayName for the Ali group, each held in its
        /// own field.
        /// </summary>
        public string AliPayNo
        {
            get
            {
                return _aliPayNo;
            }
            set
            {
                _aliPayNo = value;
            }
        }

        public string AliPayName
        {
            get
            {
                return _aliPayName;
            }
            set
            {
                _aliPayName = value;
            }
        }

        /// <summary>
        /// HotelAliPayKey is one more independent string, and setting it changes no other field.
        /// </summary>
        public string HotelAliPayKey
        {
            get
            {
                return _hotelAliPayKey;
            }
            set
            {
                _hotelAliPayKey = value;
            }
        }
        #endregion


    }
}

/*
 * Holds the JMS endpoint URL, user name, password and hotel code for one hotel as plain strings.
 * The constructor sets all four to null, and the properties read and write the fields without
 * checks.
 */
namespace MELREVIO.Server.Models.User
{
	// JMS秘钥实体类
	public class JmsConfig
	{
		private string _jmsUrl;
		private string _jmsUsername;
		private string _jmsPassword;
		private string _hotelcode;
		
		public JmsConfig()
		{
			_jmsUrl = null;
			_jmsUsername = null;
			_jmsPassword = null;
			_hotelcode = null;
		}
		
		public string JmsUrl
		{
			get { return _jmsUrl; }
			set { _jmsUrl = value; }
		}
		
		public string JmsUsername
		{
			get { return _jmsUsername; }
			set { _jmsUsername = value; }
		}
		
		public string JmsPassword
		{
			get { return _jmsPassword; }
			set { _jmsPassword = value; }
		}
		
		public string HotelCode
		{
			get { return _hotelcode; }
			set { _hotelcode = value; }
		}
		
	}


}

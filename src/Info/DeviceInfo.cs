/*
 * Holds a device's properties as plain public strings, with no parsing or validation.
 */
namespace Info
{
	public class DeviceInfo
	{
		public string ipAddress;
		public string type;
		public string reg;
		public string ver;
		public string pow;
		public string err;
		public string location;
		public string name;
		public string icon;
		public string method;
		public string port;
		public string id;
		public string pw;
		public string lpw_flag;
		public string adp_kind;
		public string pv;
		public string cpv;
		public string led;
		public string mac;

		/// <summary>
		/// Every field starts as an empty string rather than null, so code can read any field
		/// before it has been filled in without checking for null first.
		/// </summary>
		public DeviceInfo()
		{
			ipAddress = "";
			type = "";
			reg = "";
			ver = "";
			pow = "";
			err = "";
			location = "";
			name = "";
			icon = "";
			method = "";
			port = "";
			id = "";
			pw = "";
			lpw_flag = "";
			adp_kind = "";
			pv = "";
			cpv = "";
			led = "";
			mac = "";
		}
	}
}

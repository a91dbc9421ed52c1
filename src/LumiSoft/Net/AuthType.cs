/*
 * Authentication methods for mail protocol logins, numbered from 0 in declaration order.
 */
namespace LumiSoft.Net {
	public enum AuthType : int {
		Plain = 0,
		APOP = 1,
		LOGIN = 2,
		CRAM_MD5 = 3,
		DIGEST_MD5 = 4
	}
}

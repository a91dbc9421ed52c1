// Stand-in for LumiSoft's MIME entity: MimeEntityCollection holds them, nothing calls their members.
namespace LumiSoft.Net.Mime {
	public class MimeEntity {
	}
}

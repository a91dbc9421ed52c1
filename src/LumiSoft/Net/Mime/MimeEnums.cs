/*
 * MIME content disposition, transfer encoding and media type codes; NotSpecified and Unknown sit
 * apart from the real values.
 */
namespace LumiSoft.Net.Mime {
	public enum ContentDisposition_enum : int {
		Attachment = 0,
		Inline = 1,
		NotSpecified = 30,
		Unknown = 40
	}

	public enum ContentTransferEncoding_enum : int {
		_7bit = 1,
		_8bit = 2,
		Binary = 3,
		QuotedPrintable = 4,
		Base64 = 5,
		NotSpecified = 30,
		Unknown = 40
	}

	/// <summary>
	/// Each subtype includes its parent's bit: Text_html 5 = Text 1 | 4, and Multipart_mixed 24576
	/// = 8192 | 16384.
	/// </summary>
	public enum MediaType_enum : int {
		Text = 1,
		Text_plain = 3,
		Text_html = 5,
		Text_xml = 9,
		Text_rtf = 17,
		Image = 32,
		Image_gif = 96,
		Image_tiff = 160,
		Image_jpeg = 288,
		Audio = 512,
		Video = 1024,
		Application = 2048,
		Application_octet_stream = 6144,
		Multipart = 8192,
		Multipart_mixed = 24576,
		Multipart_alternative = 40960,
		Multipart_parallel = 73728,
		Multipart_related = 139264,
		Multipart_signed = 270336,
		Message = 532480,
		NotSpecified = 1048576,
		Unknown = 2097152
	}
}

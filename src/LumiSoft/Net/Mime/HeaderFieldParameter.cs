/*
 * Holds a single header field parameter as a name and value pair that can only be read.
 */
namespace LumiSoft.Net.Mime
{
	/// <summary>
	/// This class represents RFC 2822  header field parameter. Defined in RFC 2045 5.1.
	/// </summary>
	public class HeaderFieldParameter
	{
		#region Members

		/// <summary>
		/// Both fields start as empty strings rather than null, so Name and Value can be read
		/// before anything is assigned.
		/// </summary>
		private string m_Name = "";
		private string m_Value = "";

		#endregion

		#region Properties

		/// <summary>
		/// Gets header field parameter name.
		/// </summary>
		public string Name
		{
			get{ return m_Name; }
		}
		
		/// <summary>
		/// Gets header field parameter value.
		/// </summary>
		public string Value
		{
			get{ return m_Value; }
		}

		#endregion

	}
}

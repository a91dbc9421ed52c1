/*
 * Keeps the string a reader was built over and returns it through a property that can only be
 * read.
 */
using System.IO;

namespace LumiSoft.Net
{
	/// <summary>
	/// Specialized reader for string class.
	/// </summary>
	public class StringReader
	{
		#region Members

		private string m_SourceString;

		#endregion

		#region Properties

		/// <summary>
		/// Gets StringReader source string.
		/// </summary>
		public string SourceString
		{
			get{ return m_SourceString; }
		}

		#endregion
	}
}

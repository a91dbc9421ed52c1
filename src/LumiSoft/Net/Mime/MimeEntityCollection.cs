/*
 * Gives read-only indexed access and a count over an untyped list of MIME entities that belongs to
 * one owner entity.
 */
using System.Collections;

namespace LumiSoft.Net.Mime
{
	/// <summary>
	/// Represents MIME entity collection.
	/// </summary>
	public partial class MimeEntityCollection : IEnumerable
	{
		#region Members

		private MimeEntity   m_pOwnerEntity;
		private ArrayList    m_pEntities;

		#endregion

		#region Properties

		/// <summary>
		/// Gets a mime entity object with the specified index.
		/// </summary>
		public MimeEntity this[int index]
		{
			// Casts the stored object back to MimeEntity; an index outside zero to Count minus one
			// throws from the list.
			get{ return (MimeEntity)m_pEntities[index]; }
		}

		/// <summary>
		/// Gets number of items in the collection.
		/// </summary>
		public int Count
		{
			get{ return m_pEntities.Count; }
		}

		#endregion

		public IEnumerator GetEnumerator()
		{
			return m_pEntities.GetEnumerator();
		}
	}
}

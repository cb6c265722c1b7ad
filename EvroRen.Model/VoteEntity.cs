/*
 * Holds one vote record as a serializable EntityObject subclass: five string constants, five
 * private fields and five plain properties. The properties read and write their fields with no
 * checks. VoteEntityAction builds these objects to save, fetch by id, or list them.
 */
using System;
using PersistenceLayer;

namespace EvroRen.Model
{
	//---------------------------------------------------------------------
	// File: _VoteEntity.cs
	//
	// Summary: This file contains VoteEntity implementation.
	//
	//---------------------------------------------------------------------
	[Serializable()]
	public class VoteEntity : EntityObject 
	{
		/// <summary>
		/// Each constant's text is exactly the name of the property it pairs with below.
		/// </summary>
		public const string __V_ID = "V_Id";
		public const string __V_TITLE = "V_Title";
		public const string __V_ITEMS = "V_Items";
		public const string __V_VOTEDATA = "V_VoteData";
		public const string __V_MULTIPLE = "V_Multiple";

		private Int32 m_V_Id;
		private String m_V_Title;
		private String m_V_Items;
		private String m_V_VoteData;
		/// <summary>
		/// A new instance starts with false here, 0 for the id and null for the strings.
		/// </summary>
		private Boolean m_V_Multiple;

		public VoteEntity()
		{
		}

		// Column [V_Id]
		public Int32 V_Id
		{
			// RetrieveAVoteEntity sets only this value before calling Retrieve, so it is the
			// lookup key.
			get { return m_V_Id; }
			set { m_V_Id = value; }
		}

		// Column [V_Title]
		public String V_Title
		{
			get { return m_V_Title; }
			set { m_V_Title = value; }
		}

		// Column [V_Items]
		public String V_Items
		{
			get { return m_V_Items; }
			set { m_V_Items = value; }
		}

		// Column [V_VoteData]
		public String V_VoteData
		{
			get { return m_V_VoteData; }
			set { m_V_VoteData = value; }
		}

		// Column [V_Multiple]
		public Boolean V_Multiple
		{
			get { return m_V_Multiple; }
			set { m_V_Multiple = value; }
		}

	}
}

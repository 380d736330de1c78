/*
 * Serializable product record holding an id, name and version number; since it is not a
 * MarshalByRefObject, it crosses the remoting channel as a copy, and it is the object the DAO
 * hands to Hibernate.
 */
using System;

namespace SpringClient.Utility.Product
{
	/// <summary>
	/// Summary description for UProductDTO.
	/// </summary>
	[Serializable()]
	public class UProductDTO
	{
		private System.Int32 versionNumber;

		private System.String name;

		private System.Int64 id;

		public UProductDTO()
		{
		}

		public System.Int32 VersionNumber
		{
			get
			{
				return versionNumber;
			}
			set
			{
				versionNumber = value;
			}
		}

		public System.String Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public System.Int64 ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

	}
}

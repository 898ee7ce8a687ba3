/*
 * Entity holding one group name, marked for OpenAccess persistence and data-contract
 * serialization.
 */
namespace Model
{
	using System.Runtime.Serialization;
	using Telerik.OpenAccess;
	[DataContract()]
	[PersistentAttribute()]
	public class ContactGroup
	{
		string _contactGroupName;
		/// <summary>
		/// Under DataContract only members marked DataMember serialize, so the backing field is
		/// excluded.
		/// </summary>
		[DataMember()]
		public string ContactGroupName { get { return _contactGroupName; } set { _contactGroupName = value; } }
	}
}

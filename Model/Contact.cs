/*
 * Holds a contact's name, phone and group in private fields, exposed through properties that
 * data-contract serialization writes out and OpenAccess persists.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Telerik.OpenAccess;

namespace Model
{
    [DataContract]
    [Persistent]
    public class Contact
    {
		private string _contactName;
		private string _phone;
		private ContactGroup _contactGroup;

		[DataMember]
		public string ContactName
		{
			get { return _contactName; }
			set { _contactName = value; }
		}
		
		[DataMember]
		public string Phone
		{
			get { return _phone; }
			set { _phone = value; }
		}
		
		/// <summary>
		/// Holds a reference to another object rather than a value, so serializing a contact
		/// carries its group along with it.
		/// </summary>
		[DataMember]
		public ContactGroup ContactGroup
		{
			get { return _contactGroup; }
			set { _contactGroup = value; }
		}
    }
}

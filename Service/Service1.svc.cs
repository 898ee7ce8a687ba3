/*
 * Implements the contract by passing each call straight to the matching static method of
 * Business.ContactBO; the class keeps no state of its own.
 */
namespace Service
{
    public class Service1 : IService1
    {        
        public Telerik.OpenAccess.ObjectContainer.ChangeSet GetContactGroups()
        {
            return Business.ContactBO.GetContactGroups();
        }

        public Telerik.OpenAccess.ObjectContainer.ChangeSet GetContacts()
        {
            return Business.ContactBO.GetContacts();
        }

        /// <summary>
        /// Whatever ChangeSet ContactBO returns is sent back to the caller.
        /// </summary>
        public Telerik.OpenAccess.ObjectContainer.ChangeSet SaveContacts(Telerik.OpenAccess.ObjectContainer.ChangeSet changeSet)
        {
            return Business.ContactBO.SaveContacts(changeSet);
        }
    }
}

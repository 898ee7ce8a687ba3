/*
 * WCF service contract that exposes contact groups and contacts to clients as ChangeSet objects,
 * read through two operations and written back through a third.
 */
namespace Service
{
    [System.ServiceModel.ServiceContract]
    public interface IService1
    {       
        [System.ServiceModel.OperationContract]
        Telerik.OpenAccess.ObjectContainer.ChangeSet GetContactGroups();

        [System.ServiceModel.OperationContract]
        Telerik.OpenAccess.ObjectContainer.ChangeSet GetContacts();

        [System.ServiceModel.OperationContract]
        Telerik.OpenAccess.ObjectContainer.ChangeSet SaveContacts(Telerik.OpenAccess.ObjectContainer.ChangeSet changeSet);
    }
}

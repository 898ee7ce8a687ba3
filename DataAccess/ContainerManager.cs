/*
 * Copies persistent objects between the database and detached ObjectContainer change sets:
 * LoadChangeSet copies all instances of T through the "Default" fetch group, and SaveChangeSet
 * commits a change set back. Each call opens and disposes its own object scope.
 */
using Telerik.OpenAccess;

namespace DataAccess
{
	public class ContainerManager
	{
		public static ObjectContainer.ChangeSet LoadChangeSet<T>()
		{
			using (var scope = DataAccessScopeProvider.GetNewObjectScope())
			{
				var query = scope.Extent<T>();
				var container = new ObjectContainer();
				var collector = new FetchGroupCollector("Default");
				container.CopyFrom(scope, typeof(T).Name, query, collector);
				return container.GetContent();
			}
		}
		public static ObjectContainer.ChangeSet SaveChangeSet(ObjectContainer.ChangeSet changeSet)
		{
			using (var scope = DataAccessScopeProvider.GetNewObjectScope())
			{
				// Verification is set to throw on failure, and the scope is disposed once the
				// commit returns.
				return ObjectContainer.CommitChanges(changeSet, ObjectContainer.Verify.VerifyAndThrow, scope, true, true);
			}
		}
	}
}

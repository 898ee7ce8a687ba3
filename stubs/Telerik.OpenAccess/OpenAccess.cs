// Stand-in for Telerik OpenAccess, which no registry serves: keeps the persistent objects of each
// named database in memory for as long as the process runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;

namespace Telerik.OpenAccess
{
	[AttributeUsage(AttributeTargets.Class)]
	public class PersistentAttribute : Attribute
	{
	}

	public interface IObjectScopeProvider
	{
	}

	public interface IObjectScope : IDisposable
	{
		IQueryable<T> Extent<T>();
	}

	public class FetchGroupCollector
	{
		public FetchGroupCollector(string fetchGroup)
		{
		}
	}

	public class Database
	{
		private static readonly Dictionary<string, Database> databases = new Dictionary<string, Database>();
		internal readonly Dictionary<int, object> Objects = new Dictionary<int, object>();
		internal int LastId;

		public static Database Get(string connectionId)
		{
			lock (databases)
			{
				if (!databases.ContainsKey(connectionId))
					databases[connectionId] = new Database();
				return databases[connectionId];
			}
		}

		public static Database Get(string connectionId, XmlElement mapping, Assembly[] assemblies)
		{
			return Get(connectionId);
		}

		public IObjectScope GetObjectScope()
		{
			return new Scope { Database = this };
		}

		internal class Scope : IObjectScope
		{
			internal Database Database;

			public IQueryable<T> Extent<T>()
			{
				lock (Database.Objects)
					return Database.Objects.Values.OfType<T>().ToList().AsQueryable();
			}

			public void Dispose()
			{
			}
		}
	}

	public class ObjectContainer
	{
		public enum Verify
		{
			VerifyAndThrow
		}

		private ChangeSet content = new ChangeSet();

		/// <summary>
		/// Ids and objects in step; id 0 marks an object to insert.
		/// </summary>
		[DataContract]
		[KnownType("PersistentTypes")]
		public class ChangeSet
		{
			[DataMember]
			public List<int> Ids = new List<int>();
			[DataMember]
			public List<object> Objects = new List<object>();

			private static IEnumerable<Type> PersistentTypes()
			{
				return AppDomain.CurrentDomain.GetAssemblies()
					.Where(a => a.GetReferencedAssemblies().Any(n => n.Name == "Telerik.OpenAccess"))
					.SelectMany(a => a.GetTypes())
					.Where(t => t.IsDefined(typeof(PersistentAttribute), false));
			}
		}

		public void CopyFrom(IObjectScope scope, string name, IQueryable query, FetchGroupCollector collector)
		{
			var stored = ((Database.Scope)scope).Database.Objects;
			lock (stored)
				foreach (object o in query)
				{
					content.Ids.Add(stored.First(p => p.Value == o).Key);
					content.Objects.Add(o);
				}
			content = Copy(content);
		}

		public ChangeSet GetContent()
		{
			return content;
		}

		/// <summary>
		/// Stores a copy of each object of the set, or, where an id is not stored, throws before
		/// anything is stored. Returns the objects that failed: none.
		/// </summary>
		public static ChangeSet CommitChanges(ChangeSet changeSet, Verify verify, IObjectScope scope, bool a, bool b)
		{
			var database = ((Database.Scope)scope).Database;
			var copy = Copy(changeSet);
			lock (database.Objects)
			{
				foreach (int id in copy.Ids)
					if (id != 0 && !database.Objects.ContainsKey(id))
						throw new InvalidOperationException("No stored object has the id " + id + ".");
				for (int i = 0; i < copy.Ids.Count; i++)
					database.Objects[copy.Ids[i] == 0 ? ++database.LastId : copy.Ids[i]] = copy.Objects[i];
			}
			return null;
		}

		/// <summary>
		/// A detached copy of the whole set; objects that share another keep sharing its copy.
		/// </summary>
		private static ChangeSet Copy(ChangeSet changeSet)
		{
			var serializer = new DataContractSerializer(typeof(ChangeSet), new DataContractSerializerSettings { PreserveObjectReferences = true });
			using (var stream = new MemoryStream())
			{
				serializer.WriteObject(stream, changeSet);
				stream.Position = 0;
				return (ChangeSet)serializer.ReadObject(stream);
			}
		}
	}
}

namespace Telerik.OpenAccess.Util
{
	public interface IObjectContextProvider
	{
	}
}

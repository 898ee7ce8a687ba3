/*
 * Keeps one lazily created Database and one reusable object scope in a static instance, and hands
 * out scopes from that Database. AdjustForDynamicLoad only takes effect if it runs before
 * Database(), ObjectScope() or GetNewObjectScope(), because once myDatabase is set nothing
 * replaces it. ObjectScope returns the same shared scope on every call, while GetNewObjectScope
 * opens a new one each time.
 */
using System;
using System.Reflection;
using Telerik.OpenAccess.Util;
using Telerik.OpenAccess;

namespace DataAccess
{
	public class DataAccessScopeProvider : IObjectScopeProvider, Telerik.OpenAccess.Util.IObjectContextProvider
	{
		private Database myDatabase;
		private Telerik.OpenAccess.IObjectScope myScope;

		public DataAccessScopeProvider()
		{
		}

		/// <summary>
		/// Whichever static method runs first creates this holder.
		/// </summary>
		private static DataAccessScopeProvider theObjectScopeProvider1;

		public static void AdjustForDynamicLoad()
		{
			if (theObjectScopeProvider1 == null)
				theObjectScopeProvider1 = new DataAccessScopeProvider();
			if (theObjectScopeProvider1.myDatabase == null)
			{
				// Make Database look for our persistent classes in the dynamic assembly
				// by finding the type we are using to build this accessor.
				String dynamicMappingInfo = @"<openaccess><references><reference assemblyname='PLACEHOLDER' configrequired='True'/></references></openaccess>";
				Assembly assembly = theObjectScopeProvider1.GetType().Assembly;

				// If this class's assembly is named DataAccess, the reference becomes
				// assemblyname='DataAccess'.
				dynamicMappingInfo = dynamicMappingInfo.Replace("PLACEHOLDER", assembly.GetName().Name);

				System.Xml.XmlDocument metaData = new System.Xml.XmlDocument();
				metaData.LoadXml(dynamicMappingInfo);

				// The same assembly is also passed explicitly so its persistent classes are found.
				theObjectScopeProvider1.myDatabase = Telerik.OpenAccess.Database.Get("MyDatabaseConnection", metaData.DocumentElement, new Assembly[] { assembly });
			}
		}

		public static Database Database()
		{
			if (theObjectScopeProvider1 == null)
				theObjectScopeProvider1 = new DataAccessScopeProvider();
			if (theObjectScopeProvider1.myDatabase == null)
				theObjectScopeProvider1.myDatabase = Telerik.OpenAccess.Database.Get("MyDatabaseConnection");
			return theObjectScopeProvider1.myDatabase;
		}

		public static Telerik.OpenAccess.IObjectScope ObjectScope()
		{
			// Called only to make sure the holder and Database exist before myScope is read.
			Database();
			// reuse object scope
			if (theObjectScopeProvider1.myScope == null)
				theObjectScopeProvider1.myScope = GetNewObjectScope();
			return theObjectScopeProvider1.myScope;
		}

		public static Telerik.OpenAccess.IObjectScope GetNewObjectScope()
		{
			// fetches a new object scope
			Database database = Database();
			Telerik.OpenAccess.IObjectScope scope = database.GetObjectScope();
			return scope;
		}
	}
}

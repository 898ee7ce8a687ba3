/*
 * Tests call Service1 directly, with no host, checking that inserts come back with ids and their
 * group, that loaded objects stay detached until saved, that an unknown id refuses the whole set,
 * and that the shared scope sees saves.
 */
using System;
using System.Linq;
using DataAccess;
using Model;
using Service;
using Telerik.OpenAccess;
using Xunit;

namespace Tests
{
    /// <summary>
    /// All tests share one database, so each uses names of its own.
    /// </summary>
    public class ServiceTests
    {
        private readonly Service1 service = new Service1();

        /// <summary>
        /// Reads through the service each time, so it reports what is stored now; the array lets
        /// callers check the count.
        /// </summary>
        private Contact[] Stored(string name)
        {
            return service.GetContacts().Objects.Cast<Contact>().Where(c => c.ContactName == name).ToArray();
        }

        [Fact]
        public void SavedContactsComeBackWithTheirGroup()
        {
            var group = new ContactGroup { ContactGroupName = "Saved group" };
            // Each id 0 marks an insert, and both contacts reference the one group object.
            Assert.Null(service.SaveContacts(new ObjectContainer.ChangeSet
            {
                Ids = { 0, 0, 0 },
                Objects = { group, new Contact { ContactName = "Saved 1", Phone = "1", ContactGroup = group }, new Contact { ContactName = "Saved 2", Phone = "2", ContactGroup = group } }
            }));

            var contacts = service.GetContacts();
            foreach (string number in new[] { "1", "2" })
            {
                // Ids and Objects run in step, so one index gives both the contact and its id.
                int at = contacts.Objects.FindIndex(o => ((Contact)o).ContactName == "Saved " + number);
                var contact = (Contact)contacts.Objects[at];
                Assert.Equal(number, contact.Phone);
                Assert.Equal("Saved group", contact.ContactGroup.ContactGroupName);
                Assert.NotEqual(0, contacts.Ids[at]);
            }
            Assert.Contains(service.GetContactGroups().Objects, o => ((ContactGroup)o).ContactGroupName == "Saved group");
        }

        [Fact]
        public void AnEditedContactReplacesTheStoredOneOnlyWhenSaved()
        {
            service.SaveContacts(new ObjectContainer.ChangeSet { Ids = { 0 }, Objects = { new Contact { ContactName = "Edited", Phone = "1" } } });
            var contacts = service.GetContacts();
            int at = contacts.Objects.FindIndex(o => ((Contact)o).ContactName == "Edited");
            ((Contact)contacts.Objects[at]).Phone = "2";
            // Changing the loaded copy must leave the stored contact untouched.
            Assert.Equal("1", Stored("Edited").Single().Phone);

            // Sending the loaded id back replaces the stored contact rather than inserting
            // another.
            service.SaveContacts(new ObjectContainer.ChangeSet { Ids = { contacts.Ids[at] }, Objects = { contacts.Objects[at] } });
            Assert.Equal("2", Stored("Edited").Single().Phone);
        }

        [Fact]
        public void AChangeSetNamingAnUnknownIdIsRefusedWhole()
        {
            // The valid insert sits before the unknown id to show nothing is stored when any id
            // fails.
            var changeSet = new ObjectContainer.ChangeSet { Ids = { 0, int.MaxValue }, Objects = { new Contact { ContactName = "Refused" }, new Contact() } };
            Assert.Throws<InvalidOperationException>(() => service.SaveContacts(changeSet));
            Assert.Empty(Stored("Refused"));
        }

        [Fact]
        public void TheSharedScopeSeesWhatWasSaved()
        {
            var scope = DataAccessScopeProvider.ObjectScope();
            // ObjectScope hands back the same scope on every call.
            Assert.Same(scope, DataAccessScopeProvider.ObjectScope());
            service.SaveContacts(new ObjectContainer.ChangeSet { Ids = { 0 }, Objects = { new Contact { ContactName = "Scoped" } } });
            // Extent is read when called, so a scope fetched before the save still sees it.
            Assert.Contains(scope.Extent<Contact>(), c => c.ContactName == "Scoped");
        }
    }
}

using System;
using System.Data;
using System.Linq;

using CMS.CMSImportExport;
using CMS.DataEngine;
using CMS.Membership;
using CMS.Relationships;

using NUnit.Framework;

namespace CMS.Modules017to035.Tests
{
    [TestFixture]
    public class RelationshipsTests
    {
        [SetUp]
        public void SetUp()
        {
            ModulesTestSetup.ClearTables("CMS_ObjectRelationship", "CMS_User");
        }


        private static UserInfo CreateUser(string userName)
        {
            var user = new UserInfo();
            user.SetValue("UserName", userName);
            user.Insert();

            return user;
        }


        [Test]
        public void Relationships_AreAddedListedAndRemoved()
        {
            var andy = CreateUser("andy");
            var bob = CreateUser("bob");

            ObjectRelationshipInfoProvider.AddRelationship(andy.ObjectID, "cms.user", bob.ObjectID, "cms.user", 3);

            Assert.IsTrue(ObjectRelationshipInfoProvider.RelationshipExists(andy.ObjectID, "cms.user", bob.ObjectID, "cms.user", 3));
            Assert.AreEqual(1, ObjectRelationshipInfoProvider.GetRelationships(bob.ObjectID, "cms.user", 3, false, true).Count());
            Assert.IsEmpty(ObjectRelationshipInfoProvider.GetRelationships(bob.ObjectID, "cms.user", 3, true, false));
            var users = new ObjectQuery<UserInfo>(UserInfo.TYPEINFO).WhereEquals("UserName", "andy");
            Assert.AreEqual(bob.ObjectID, users.GetObjectRelationships(3, true, false).Single().RelationshipRightObjectID);

            ObjectRelationshipInfoProvider.RemoveRelationship(andy.ObjectID, "cms.user", bob.ObjectID, "cms.user", 3);
            Assert.IsFalse(ObjectRelationshipInfoProvider.RelationshipExists(andy.ObjectID, "cms.user", bob.ObjectID, "cms.user", 3));
        }


        [Test]
        public void Relationship_WithoutItsData_IsNotSaved()
        {
            var ex = Assert.Throws<Exception>(() => ObjectRelationshipInfoProvider.AddRelationship(0, "cms.user", 2, "cms.user", 3));
            StringAssert.Contains("Missing relationship data", ex.Message);
            Assert.AreEqual("((RelationshipLeftObjectID = 5) AND (RelationshipLeftObjectType = 'cms.user')) OR ((RelationshipRightObjectID = 5) AND (RelationshipRightObjectType = 'cms.user'))",
                            ObjectRelationshipInfoProvider.GetWhereCondition(5, "cms.user", 0, true, true));
        }


        [Test]
        public void ImportedBindings_ReplaceTheRelationshipsOfTheObjectWithTranslatedIDs()
        {
            var andy = CreateUser("andy");
            var bob = CreateUser("bob");
            ObjectRelationshipInfoProvider.AddRelationship(andy.ObjectID, "cms.user", andy.ObjectID, "cms.user", 9);

            // The package knows bob as user 100
            var th = new TranslationHelper();
            th.TranslationTable.Rows.Add("cms.user", 100, "bob", DBNull.Value);
            var data = new DataSet();
            var table = data.Tables.Add("CMS_ObjectRelationship");
            foreach (var column in new[] { "RelationshipLeftObjectID", "RelationshipLeftObjectType", "RelationshipNameID", "RelationshipRightObjectID", "RelationshipRightObjectType" })
            {
                table.Columns.Add(column, column.EndsWith("ID") ? typeof(int) : typeof(string));
            }
            table.Rows.Add(andy.ObjectID, "cms.user", 3, 100, "cms.user");

            UserInfo.TYPEINFO.HasObjectRelationships = true;
            try
            {
                var imported = new UserInfo();
                imported.SetValue("UserID", andy.ObjectID);
                ImportExportEvents.ImportBindings.StartEvent(new ImportEventArgs { Object = imported, TranslationHelper = th, Parameters = new ImportSettings { Data = data } }, true).FinishEvent();
            }
            finally
            {
                UserInfo.TYPEINFO.HasObjectRelationships = false;
            }

            var relationship = ObjectRelationshipInfoProvider.GetRelationships().Single();
            Assert.AreEqual(andy.ObjectID, relationship.RelationshipLeftObjectID);
            Assert.AreEqual(bob.ObjectID, relationship.RelationshipRightObjectID);
            Assert.AreEqual(3, relationship.RelationshipNameID);
        }
    }
}

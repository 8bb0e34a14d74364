using System.IO;
using System.Linq;
using System.Text;

using CMS.ContinuousIntegration;
using CMS.ContinuousIntegration.Internal;
using CMS.DataEngine;

using NUnit.Framework;

namespace CMS.Modules.Tests
{
    [TestFixture]
    public class ContinuousIntegrationTests
    {
        private string mRepository;


        [SetUp]
        public void SetUp()
        {
            mRepository = Path.Combine(Path.GetTempPath(), "ci-repository-" + TestContext.CurrentContext.Test.ID);
            Directory.CreateDirectory(Path.Combine(mRepository, DataClassInfo.OBJECT_TYPE));
        }


        [TearDown]
        public void TearDown()
        {
            Directory.Delete(mRepository, true);
        }


        [Test]
        public void FileHash_IsMD5InHexadecimal_TruncatedOnRequest()
        {
            string file = Path.Combine(mRepository, "item.xml");
            File.WriteAllText(file, "abc", Encoding.ASCII);

            byte[] hash;
            using (var algorithm = FileSystemCryptoHelper.GetHashAlgorithm())
            using (var stream = File.OpenRead(file))
            {
                hash = algorithm.ComputeHash(stream);
            }

            Assert.AreEqual("900150983cd24fb0d6963f7d28e17f72", FileSystemCryptoHelper.BytesToHexa(hash));
            Assert.AreEqual("9001509", FileSystemCryptoHelper.BytesToHexa(hash, 7));
        }


        [Test]
        public void RestoreJob_CreatesTheClassTableAndUpsertsTheClass()
        {
            ModulesTestSetup.ClearTables("CMS_Class");
            ConnectionHelper.ExecuteNonQuery("DROP TABLE IF EXISTS Custom_Sample", null);
            WriteClass("custom.sample", "Sample", "Custom_Sample", "<form><field column=\"SampleID\" columntype=\"integer\" isPK=\"true\" /><field column=\"SampleName\" columntype=\"text\" size=\"50\" /></form>");
            WriteClass("custom.empty", "Empty", "Custom_Empty", "");

            var job = new DataClassInfoFileSystemUpsertObjectsByTypeJob(new FileSystemRepositoryConfiguration(mRepository));
            job.Run<DataClassInfo>();
            WriteClass("custom.sample", "Sample renamed", "Custom_Sample", "<form><field column=\"SampleID\" columntype=\"integer\" isPK=\"true\" /><field column=\"SampleName\" columntype=\"text\" size=\"50\" /></form>");
            job.Run<DataClassInfo>();

            var classes = new ObjectQuery<DataClassInfo>(DataClassInfo.TYPEINFO).OrderBy("ClassName").ToList();
            CollectionAssert.AreEqual(new[] { "custom.empty", "custom.sample" }, classes.Select(c => c.ClassName));
            Assert.AreEqual("Sample renamed", classes[1].GetValue("ClassDisplayName"));

            ConnectionHelper.ExecuteNonQuery("INSERT INTO Custom_Sample (SampleName) VALUES ('row')", null);
            Assert.AreEqual(0L, ConnectionHelper.ExecuteScalar("SELECT COUNT(*) FROM information_schema.tables WHERE table_name = 'custom_empty'", null));
        }


        private void WriteClass(string className, string displayName, string tableName, string formDefinition)
        {
            var element = new System.Xml.Linq.XElement("cms.class",
                new System.Xml.Linq.XElement("ClassName", className),
                new System.Xml.Linq.XElement("ClassDisplayName", displayName),
                new System.Xml.Linq.XElement("ClassTableName", tableName),
                new System.Xml.Linq.XElement("ClassFormDefinition", formDefinition));
            element.Save(Path.Combine(mRepository, DataClassInfo.OBJECT_TYPE, className + ".xml"));
        }
    }
}

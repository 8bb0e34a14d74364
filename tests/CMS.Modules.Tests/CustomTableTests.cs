using CMS.CustomTables;

using NUnit.Framework;

namespace CMS.Modules.Tests
{
    [TestFixture]
    public class CustomTableTests
    {
        [Test]
        public void LoaderAppliedAtStart_CreatesItemsOfTheRegisteredType()
        {
            Assert.IsInstanceOf<SampleTableItem>(CustomTableItem.New("customtable.sample"));
            Assert.AreEqual(typeof(CustomTableItem), CustomTableItem.New("customtable.other").GetType());
        }


        [CustomTable("customtable.sample", typeof(SampleTableItem))]
        public class SampleTableItem : CustomTableItem
        {
        }
    }
}

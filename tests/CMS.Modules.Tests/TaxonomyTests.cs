using CMS.DataEngine;
using CMS.Taxonomy;

using NUnit.Framework;

namespace CMS.Modules.Tests
{
    [TestFixture]
    public class TaxonomyTests
    {
        [SetUp]
        public void SetUp()
        {
            ModulesTestSetup.ClearTables("CMS_Tag");
            foreach (var name in new[] { "rex", "red wine", "blue", "red" })
            {
                new TagInfo { TagName = name, TagGroupID = 1 }.Insert();
            }
        }


        [Test]
        public void TagsAutoComplete_AnswersTheFirstTagsWithThePrefix_QuotingThoseWithSpaces()
        {
            var service = new TagSelectorService();

            CollectionAssert.AreEqual(new[] { "red", "\"red wine\"" }, service.TagsAutoComplete("re", 2, null));
            CollectionAssert.AreEqual(new[] { "red", "\"red wine\"", "rex" }, service.TagsAutoComplete("re", 10, "1"));
            Assert.IsNull(service.TagsAutoComplete("re", 10, "2"));
        }
    }
}

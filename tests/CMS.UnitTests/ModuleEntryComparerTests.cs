using CMS.Core;

using NUnit.Framework;

namespace CMS.UnitTests
{
    /// <summary>
    /// The order of the modules: links to other modules win over the name order.
    /// </summary>
    [TestFixture]
    public class ModuleEntryComparerTests
    {
        private readonly ModuleEntryComparer comparer = new ModuleEntryComparer();


        private static Module CreateModule(string name, params string[] extends)
        {
            var metadata = new ModuleMetadata(name);
            metadata.Extends.AddRange(extends);
            return new Module(metadata, false);
        }


        [Test]
        public void Compare_ExtendingModuleSortsAfterExtendedOne()
        {
            var extended = CreateModule("Zulu");
            var extending = CreateModule("Alpha", "Zulu");

            Assert.AreEqual(1, comparer.Compare(extending, extended));
            Assert.AreEqual(-1, comparer.Compare(extended, extending));
        }


        [Test]
        public void Compare_ModuleOfReferencingAssemblySortsAfter()
        {
            var testModule = new ZuluModule();
            var cmsModule = CreateModule("Tests.Zz");

            Assert.AreEqual(1, comparer.Compare(testModule, cmsModule));
            Assert.AreEqual(-1, comparer.Compare(cmsModule, testModule));
        }


        [Test]
        public void Compare_UnlinkedModules_ByNameIgnoringCase()
        {
            Assert.Less(comparer.Compare(CreateModule("alpha"), CreateModule("Beta")), 0);
            Assert.AreEqual(0, comparer.Compare(CreateModule("Alpha", "ALPHA"), CreateModule("ALPHA")));
        }
    }
}

namespace CMS.Tests
{
    /// <summary>
    /// Base class for unit tests. Each test runs alone, in its own static context, with the event handlers cleared and no database.
    /// </summary>
    [Category.Unit]
    public class UnitTests : AbstractsTestsBase
    {
        /// <summary>
        /// Protected ctor.
        /// </summary>
        protected UnitTests()
            : base(true)
        {
        }


        /// <summary>
        /// Unit tests use no database.
        /// </summary>
        protected override void InitDatabase()
        {
        }


        /// <summary>
        /// Unit tests use no database.
        /// </summary>
        protected override void CleanUpDatabase()
        {
        }
    }
}

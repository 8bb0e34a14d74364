namespace CMS.Tests
{
    /// <summary>
    /// Base class for isolated unit tests
    /// </summary>
    [Category.Unit]
    public class IsolatedUnitTests : UnitTests
    {
        /// <summary>
        /// Protected ctor.
        /// </summary>
        protected IsolatedUnitTests()
            : base()
        {
        }
    }
}

namespace CMS.Tests
{
    /// <summary>
    /// Test categories.
    /// </summary>
    public static class Category
    {
        /// <summary>
        /// Category of the unit tests.
        /// </summary>
        public class UnitAttribute : NUnit.Framework.CategoryAttribute
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public UnitAttribute()
                : base("Unit")
            {
            }
        }
    }
}

using System;

namespace CMS.Helpers
{
    /// <summary>
    /// String representation of an enumeration value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumStringRepresentationAttribute : Attribute
    {
        /// <summary>
        /// String representation.
        /// </summary>
        public string StringRepresentation
        {
            get;
            private set;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="stringRepresentation">String representation</param>
        public EnumStringRepresentationAttribute(string stringRepresentation)
        {
            StringRepresentation = stringRepresentation;
        }
    }
}

using System;

namespace CMS.DataCom
{
    /// <summary>
    /// Specifies human-readable format for entity attribute names.
    /// Use this attribute to add nicer names of entity attributes shown in administration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    internal sealed class DisplayAttribute : Attribute
    {
        private string mDisplayName;
        
        public string DisplayName => mDisplayName;

        public DisplayAttribute(string displayName) =>
            mDisplayName = displayName;
    }
}

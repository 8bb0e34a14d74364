using System;

namespace CMS.Base
{
    /// <summary>
    /// Marks a property of a data container as one of its columns.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class RegisterColumnAttribute : Attribute
    {
    }
}

using System;

namespace CMS.DataEngine
{
    /// <summary>
    /// Marks a property of an info class that is stored in a database column of the same name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DatabaseFieldAttribute : Attribute
    {
    }
}

using System;

using CMS.Base;

namespace CMS.CustomTables
{
    /// <summary>
    /// Attribute which tells the system that specific class should be a factory for CustomTableItem.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class CustomTableAttribute : CMSLoaderAttribute
    {
        /// <summary>
        /// Gets type of the custom class.
        /// </summary>
        /// <value>The name of the class.</value>
        public string ClassName
        {
            get;
            protected set;
        }


        /// <summary>
        /// Gets the type of the factory class.
        /// </summary>
        /// <value>The type of the generator.</value>
        public Type Type
        {
            get;
            protected set;
        }


        /// <summary>
        /// Initializes a new instance of the class that will be used as a generator method for <see cref="CustomTableItem" />.
        /// </summary>
        /// <param name="className">Custom table class name</param>
        /// <param name="type">The factory class.</param>
        public CustomTableAttribute(string className, Type type)
        {
            ClassName = className;
            Type = type;
        }


        /// <summary>
        /// Activates this attribute effect.
        /// </summary>
        public override void Init()
        {
            var faktory = new CustomTableItemFactory(Type);
            CustomTableItemGenerator.RegisterCustomTable(ClassName, faktory);
        }
    }
}

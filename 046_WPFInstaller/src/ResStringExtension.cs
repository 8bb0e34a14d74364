using System;
using System.Windows.Markup;

namespace WPFInstaller
{
    /// <summary>
    /// Gives a view the text of the resource string of the key: <c>Text="{local:ResString stepwelcome.welcome}"</c>.
    /// </summary>
    public class ResStringExtension : MarkupExtension
    {
        /// <summary>
        /// Key of the resource string.
        /// </summary>
        [ConstructorArgument("key")]
        public string Key { get; set; }


        public ResStringExtension(string key)
        {
            Key = key;
        }


        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return ResHelper.GetString(Key);
        }
    }
}

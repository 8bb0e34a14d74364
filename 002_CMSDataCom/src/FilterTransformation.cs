/*
 * Turns a Filter's public properties that carry DataMemberAttribute into name/value pairs, such as
 * for a query string. Execute finds those properties by reflection, picks each key and hands the
 * property to Transform, which dispatches on the exact property type to one typed overload. Each
 * overload formats with the invariant culture and adds to the shared collection, skipping null
 * values and empty strings. A list adds one entry per item under the same key, which
 * NameValueCollection keeps as several values for that key.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Globalization;

namespace CMS.DataCom
{
    internal sealed class FilterTransformation
    {
        public NameValueCollection Execute(Filter filter)
        {
            var result = new NameValueCollection();

            // GetType returns the runtime type, so public properties of a derived filter are
            // included as well.
            var propertyInfos = filter.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

            foreach (var propertyInfo in propertyInfos)
            {
                // Passing false reads only attributes declared directly on the property.
                var attributes = propertyInfo.GetCustomAttributes(typeof(System.Runtime.Serialization.DataMemberAttribute), false);

                if (attributes.Length > 0)
                {
                    var attribute = (System.Runtime.Serialization.DataMemberAttribute)attributes[0];
                    // A property Foo marked DataMember(Name = "x") is keyed "x"; with no Name set
                    // it is keyed "Foo".
                    var name = string.IsNullOrEmpty(attribute.Name) ? propertyInfo.Name : attribute.Name;
                    Transform(name, propertyInfo, filter, result);
                }
            }

            return result;
        }

        private void Transform(string name, PropertyInfo property, Filter filter, NameValueCollection collection)
        {
            var propertyType = property.PropertyType;
            var value = property.GetValue(filter, null);

            // Types are matched exactly, so a non-nullable int or DateTime, or any other type,
            // reaches the throw below and fails the whole Execute.
            if (propertyType == typeof(DateTime?))
            {
                var input = (DateTime?)value;
                Transform(name, input, collection);
            }
            else if (propertyType == typeof(bool))
            {
                var input = (bool)value;
                Transform(name, input, collection);
            }
            else if ((propertyType == typeof(int?)) || (propertyType == typeof(long?)))
            {
                // Both int? and long? are widened to long so one overload serves both; an int? of
                // 42 becomes 42L and then "42".
                var input = (value == null) ? (long?)null : Convert.ToInt64(value, CultureInfo.InvariantCulture);
                Transform(name, input, collection);
            }
            else if (propertyType == typeof(List<string>))
            {
                var input = (List<string>)value;
                Transform(name, input, collection);
            }
            else if (propertyType == typeof(string))
            {
                var input = (string)value;
                Transform(name, input, collection);
            }
            else
            {
                throw new Exception(string.Format("[FilterTransformation.Transform]: Invalid filter property type - {0}.", propertyType));
            }
        }

        private void Transform(string name, DateTime? input, NameValueCollection collection)
        {
            if (input.HasValue)
            {
                // Only the date is sent; the time of day is dropped.
                var parametr = input.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                collection.Add(name, parametr);
            }
        }

        private void Transform(string name, bool input, NameValueCollection collection)
        {
            // Lowercase literals are used because bool.ToString would give "True" or "False".
            var parametr = input ? "true" : "false";
            collection.Add(name, parametr);
        }

        private void Transform(string name, long? input, NameValueCollection collection)
        {
            if (input.HasValue)
            {
                // The "D" format gives plain digits with a leading minus for negatives and no
                // group separators.
                var parametr = input.Value.ToString("D", CultureInfo.InvariantCulture);
                collection.Add(name, parametr);
            }
        }

        private void Transform(string name, List<string> input, NameValueCollection collection)
        {
            if (input != null)
            {
                foreach (var item in input)
                {
                    // Each item goes through the string overload, so null or empty items add
                    // nothing and their spaces are collapsed.
                    Transform(name, item, collection);
                }
            }
        }

        private void Transform(string name, string input, NameValueCollection collection)
        {
            if (!string.IsNullOrEmpty(input))
            {
                if (input.Contains(" "))
                {
                    // Only the space character is handled, not tabs; removing empty entries also
                    // trims the ends, so "  New   York " becomes "New York".
                    var splitted = input.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    input = string.Join(" ", splitted);// Save just one whitespace
                }

                collection.Add(name, input);
            }
        }
    }
}

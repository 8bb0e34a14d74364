// Stand-in for the FiftyOne device detection library (not served by any package registry): its data set entities.
using System;
using System.Collections.Generic;
using System.Linq;

namespace FiftyOne.Foundation.Mobile.Detection.Entities
{
    /// <summary>Property of the devices, e.g. HardwareVendor.</summary>
    public class Property
    {
        public string Name { get; set; }
    }


    /// <summary>Properties of a data set.</summary>
    public class PropertiesList : List<Property>
    {
    }


    /// <summary>Value of a property in a profile.</summary>
    public class Value
    {
        public Property Property { get; set; }

        public string Name { get; set; }
    }


    /// <summary>Values of a missing or present value, read with a default.</summary>
    public static class ValueExtensions
    {
        public static string ToString(this Value value, string defaultValue)
        {
            return (value == null) ? defaultValue : value.Name;
        }


        public static int ToInteger(this Value value, int defaultValue)
        {
            int result;

            return ((value != null) && int.TryParse(value.Name, out result)) ? result : defaultValue;
        }


        public static bool ToBool(this Value value)
        {
            return (value != null) && string.Equals(value.Name, "True", StringComparison.OrdinalIgnoreCase);
        }
    }


    /// <summary>Device profile: the values of one device and the user agent fragments that identify it.</summary>
    public class Profile
    {
        public Value[] Values { get; set; }

        public string[] UserAgents { get; set; }
    }


    /// <summary>Devices data: properties and profiles.</summary>
    public class DataSet
    {
        public string Name { get; set; }

        public PropertiesList Properties { get; } = new PropertiesList();

        public List<Profile> Profiles { get; } = new List<Profile>();


        public Property GetProperty(string name)
        {
            return Properties.FirstOrDefault(property => property.Name == name);
        }
    }
}

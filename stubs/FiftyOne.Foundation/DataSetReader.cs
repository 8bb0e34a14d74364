// Stand-in for the FiftyOne device detection library (not served by any package registry): reads the devices data file,
// <DataSet name="..."><Property name="..."/>...<Profile><UserAgent>fragment</UserAgent><Value property="...">text</Value>...</Profile></DataSet>.
using System.Linq;
using System.Xml.Linq;

namespace FiftyOne.Foundation.Mobile.Detection.Entities.Memory
{
    /// <summary>Reads a data set into memory.</summary>
    public static class DataSetReader
    {
        public static DataSet Read(string path)
        {
            var root = XDocument.Load(path).Root;
            var dataSet = new DataSet { Name = (string)root.Attribute("name") };
            dataSet.Properties.AddRange(root.Elements("Property").Select(element => new Property { Name = (string)element.Attribute("name") }));
            dataSet.Profiles.AddRange(root.Elements("Profile").Select(profile => new Profile
            {
                UserAgents = profile.Elements("UserAgent").Select(element => element.Value).ToArray(),
                Values = profile.Elements("Value").Select(element => new Value { Property = dataSet.GetProperty((string)element.Attribute("property")), Name = element.Value }).ToArray()
            }));

            return dataSet;
        }
    }
}

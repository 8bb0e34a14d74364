using System.IO;
using System.Xml;
using System.Xml.Xsl;

namespace InstallationHelper
{
    /// <summary>
    /// XSLT helper class.
    /// </summary>
    public static class XSLTHelper
    {
        /// <summary>
        /// Transforms XML file with XSLT definition.
        /// </summary>
        /// <param name="inputXmlFile">Input XML file path.</param>
        /// <param name="outputXmlFile">Output XML file path.</param>
        /// <param name="xslt">XSLT.</param>
        public static void TransformXml(string inputXmlFile, string outputXmlFile, string xslt)
        {
            var inputXml = new XmlDocument();
            inputXml.Load(inputXmlFile);

            var newXSLT = new XslCompiledTransform();

            newXSLT.Load(new XmlTextReader(xslt, XmlNodeType.Document, null));

            using (StreamWriter writer = new StreamWriter(outputXmlFile))
            {
                newXSLT.Transform(inputXml, null, writer);
            }
        }
    }
}

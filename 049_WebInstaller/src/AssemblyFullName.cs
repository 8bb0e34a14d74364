using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace WebInstaller
{
    /// <summary>
    /// Class for list of assemblies
    /// </summary>
    public class AssemblyFullName
    {
        /// <summary>
        /// Versions
        /// </summary>
        private Dictionary<string, DLLs> Versions;


        /// <summary>
        /// Constructor
        /// </summary>
        public AssemblyFullName()
        {
        }


        /// <summary>
        /// Load XML file
        /// </summary>
        public string LoadFile(string path, string key)
        {
            if (Versions == null)
            {
                Versions = new Dictionary<string, DLLs>();
            }

            try
            {
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                try
                {
                    XmlSerializer serializerFrom = new XmlSerializer(typeof(DLLs));
                    DLLs dlls = (DLLs)serializerFrom.Deserialize(fs);

                    Versions.Add(key, dlls);
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
                finally
                {
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return null;
        }


        /// <summary>
        /// Remove version dir from name of the key
        /// </summary>
        /// <param name="key">Version key</param>
        /// <param name="fileName">File name</param>
        public string GetFullName(string key, string fileName)
        {
            if (Versions == null || Versions.Count == 0 || !Versions.ContainsKey(key))
            {
                return null;
            }

            if (Versions[key] != null)
            {
                return Versions[key].GetFullName(fileName);
            }

            return null;
        }


        /// <summary>
        /// File with full name structure
        /// </summary>
        public struct DLLItem
        {
            public string FileName;
            public string FullName;

            public DLLItem(string fileName, string fullName)
            {
                FileName = fileName;
                FullName = fullName;
            }
        }


        /// <summary>
        /// Class for list of full dll names for specific version
        /// </summary>
        public class DLLs
        {
            public List<DLLItem> List;


            /// <summary>
            /// Returns full name for given file
            /// </summary>
            /// <param name="dllName">File name</param>
            public string GetFullName(string dllName)
            {
                if (List == null || List.Count <= 0)
                {
                    return null;
                }
                else
                {
                    DLLItem dllItem = List.Find(delegate(DLLItem dli)
                    {
                        return String.Compare(dli.FileName, dllName) == 0;
                    });

                    return dllItem.FullName;
                }
            }
        }

    }
}

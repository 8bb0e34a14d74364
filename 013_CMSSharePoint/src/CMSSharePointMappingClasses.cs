using System;
using System.Linq;
using System.Xml.Serialization;

using CMS.Base;
using CMS.DataEngine;

namespace CMS.SharePoint
{
    /// <summary>
    /// The class represents single SP and CMS class mapping.
    /// </summary>
    [Serializable]
    [Obsolete("This class is obsolete and will be removed in the next version.")]
    public class SPClassMapping : AbstractMapping
    {
        #region "Variables"

        private SafeDictionary<string, string> mSPCMSMapping;

        #endregion


        #region "Public properties"

        /// <summary>
        /// SharePoint path.
        /// </summary>
        public string SPPath { get; set; }


        /// <summary>
        /// Mapping of SharePoint and CMS fields.
        /// </summary>
        [XmlElement("SPCMSMapping")]
        public SafeDictionary<string, string> SPCMSMapping
        {
            get
            {
                if (mSPCMSMapping == null)
                {
                    mSPCMSMapping = new SafeDictionary<string, string>();
                }
                return mSPCMSMapping;
            }
            set
            {
                mSPCMSMapping = value;
            }
        }

        #endregion


        #region "Constructor"

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SPClassMapping()
            : base()
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="SharePointPath">SharePoint path.</param>
        public SPClassMapping(string SharePointPath)
            : base()
        {
            SPPath = SharePointPath;
        }

        #endregion
    }


    /// <summary>
    /// The class represents single SP path to desired CMS Document Type. Contains more these two information and culture code. 
    /// This class is used to specify the SP list id (via SPPath property) to migrated CMS Document Type.
    /// </summary>
    [Obsolete("This class is obsolete and will be removed in the next version.")]
    public class SPDocTypeMapping : SPClassMapping
    {
        #region "Public properties"

        /// <summary>
        /// Path to the CMS Document Type. Path is computed from Alias path of root CMS Tree node and Alias name of desired CMS Tree node.
        /// </summary>
        public string AliasPath { get; set; }


        /// <summary>
        /// Culture of the CMS Document Type. 3-chars code.
        /// </summary>
        public string Culture { get; set; }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Default constructor. 
        /// </summary>
        public SPDocTypeMapping()
            : base()
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="aliasPath">Path to the CMS Document Type. Path is computed from Alias path of root CMS Tree node and Alias name of desired CMS Tree node.</param>
        /// <param name="culture">Culture of the CMS Document Type. 3-chars code.</param>
        /// <param name="spPath">SharePoint path.</param>
        public SPDocTypeMapping(string aliasPath, string culture, string spPath)
            : base()
        {
            AliasPath = aliasPath;
            Culture = culture;
            SPPath = spPath;
        }

        #endregion
    }


    /// <summary>
    /// The class represents single SP path to desired CMS Media Library. Contains name of the library and its code name.
    /// This class is used to specify the SP list id (via SPPath property) to migrated CMS Media Library.
    /// </summary>
    [Obsolete("This class is obsolete and will be removed in the next version.")]
    public class SPMediaMapping : SPClassMapping
    {
        #region "Public properties"

        /// <summary>
        /// Name of the Media library.
        /// </summary>
        public string MediaLibraryName { get; set; }


        /// <summary>
        /// Code name of the Media library.
        /// </summary>
        public string MediaLibraryPath { get; set; }

        #endregion
        

        #region "Constructors"

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SPMediaMapping()
            : base()
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="mlName">Name of the Media library.</param>
        /// <param name="mlPath">Code name of the Media library.</param>
        /// <param name="spPath">SharePoint path.</param>
        public SPMediaMapping(string mlName, string mlPath, string spPath)
            : base()
        {
            MediaLibraryName = mlName;
            MediaLibraryPath = mlPath;
            SPPath = spPath;
        }

        #endregion
    }
    
    [Obsolete("This class is obsolete and will be removed in the next version.")]
    public class SharepointHelper
    {
    }
}

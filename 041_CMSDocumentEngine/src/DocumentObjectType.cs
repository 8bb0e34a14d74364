using System;

namespace CMS.DocumentEngine
{
    /// <summary>
    /// Document object types.
    /// </summary>
    public static class DocumentObjectType
    {
        #region "Constants"

        /// <summary>
        /// Object type identificator, node.
        /// </summary>
        public const string NODE = "cms.node";


        /// <summary>
        /// Object type identificator, document.
        /// </summary>
        public const string DOCUMENT = "cms.document";


        /// <summary>
        /// Object type identificator, document list.
        /// </summary>
        public const string USERDOCUMENTSLIST = "cms.userdocumentslist";


        /// <summary>
        /// Object type identificator, access-control list.
        /// </summary>
        public const string ACL = "cms.acl";


        /// <summary>
        /// Object type identificator, access-control list item.
        /// </summary>
        public const string ACLITEM = "cms.aclitem";


        /// <summary>
        /// Object type identificator, relationship.
        /// </summary>
        public const string RELATIONSHIP = "cms.relationship";

        /// <summary>
        /// Object type identifier, relationship list.
        /// </summary>
        public const string RELATIONSHIPLIST = "cms.relationshiplist";


        /// <summary>
        /// Object type identificator, documentalias.
        /// </summary>
        public const string DOCUMENTALIAS = "cms.documentalias";


        /// <summary>
        /// Object type identificator, documentcategory.
        /// </summary>
        public const string DOCUMENTCATEGORY = "cms.documentcategory";


        /// <summary>
        /// Object type identificator, documenttag.
        /// </summary>
        public const string DOCUMENTTAG = "cms.documenttag";


        /// <summary>
        /// Object type identificator, attachment.
        /// </summary>
        public const string ATTACHMENT = "cms.attachment";


        /// <summary>
        /// Object type identificator, file system mapping.
        /// </summary>
        public const string FILESYSTEMMAP = "cms.filesystemmap";


        /// <summary>
        /// Object type identificator, version history.
        /// </summary>
        public const string VERSIONHISTORY = "cms.versionhistory";


        /// <summary>
        /// Object type identifier, version history list.
        /// </summary>
        public const string VERSIONHISTORYLIST = "cms.versionhistorylist";


        /// <summary>
        /// Object type identificator, attachment history.
        /// </summary>
        public const string ATTACHMENTHISTORY = "cms.attachmenthistory";

        
        /// <summary>
        /// Object type identifier, booking event list.
        /// </summary>
        public const string BOOKINGEVENTLIST = "cms.bookingeventlist";

        
        /// <summary>
        /// Object type identifier, document list.
        /// </summary>
        public const string DOCUMENTLIST = "cms.documentlist";


        /// <summary>
        /// Object type identifier, document recycle bin list.
        /// </summary>
        public const string DOCUMENTRECYCLEBINLIST = "cms.documentrecyclebinlist";


        /// <summary>
        /// Object type identificator, version attachment.
        /// </summary>
        public const string VERSIONATTACHMENT = "cms.versionattachment";


        /// <summary>
        /// Object type identificator, personalization.
        /// </summary>
        public const string PERSONALIZATION = "cms.personalization";

        /// <summary>
        /// Object type identificator, dashboard.
        /// </summary>
        public const string DASHBOARD = "cms.dashboard";

        #endregion
    }
}

using System;
using CMS.DataEngine;
using CMS.SiteProvider;
using System.Data;
using System.Web;

namespace CMS.DocumentEngine
{
    /// <summary>
    /// Attachment manager class. Manipulation with attachments.
    /// </summary>
    [Obsolete("This class is obsolete, use static methods from class AttachmentInfoProvider.")]
    public class AttachmentManager : AbstractInfoProvider<AttachmentInfo, AttachmentManager>
    {
        #region "Constants"

        // Maximal attachment name lenght
        public const int MAXATTACHMENTNAMELENGTH = 255;

        #endregion


        #region "Properties"

        /// <summary>
        /// Delete physical files
        /// </summary>
        public static bool DeletePhysicalFiles
        {
            // Reads and writes go straight to AttachmentInfoProvider, so this value is shared by
            // both APIs and is not stored on this class.
            get
            {
                return AttachmentInfoProvider.DeletePhysicalFiles;
            }
            set
            {
                // Setting this changes the provider-wide value for every caller, not only for code
                // going through AttachmentManager.
                AttachmentInfoProvider.DeletePhysicalFiles = value;
            }
        }


        /// <summary>
        /// Thumbnail quality
        /// </summary>
        public static int ThumbnailQuality
        {
            get
            {
                return AttachmentInfoProvider.ThumbnailQuality;
            }
            set
            {
                // Writes the shared provider value, so the thumbnail quality changes for all later
                // thumbnail work in the process.
                AttachmentInfoProvider.ThumbnailQuality = value;
            }
        }


        /// <summary>
        /// Physical path of "Web" application
        /// </summary>
        public static string WebApplicationPhysicalPath
        {
            get
            {
                return CMS.GlobalHelper.URLHelper.WebApplicationPhysicalPath;
            }
            set
            {
                // This writes the global value on URLHelper, and GetFilesFolderPath below builds
                // every physical path from it. A change here moves the files folder for all
                // callers.
                CMS.GlobalHelper.URLHelper.WebApplicationPhysicalPath = value;
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns true if files should be stored in file system
        /// </summary>
        public static bool StoreFilesInFileSystem(string siteName)
        {
            return AttachmentInfoProvider.StoreFilesInFileSystem(siteName);
        }


        /// <summary>
        /// Returns true if files should be stored in database
        /// </summary>
        public static bool StoreFilesInDatabase(string siteName)
        {
            return AttachmentInfoProvider.StoreFilesInDatabase(siteName);
        }


        /// <summary>
        /// Returns true if thumbnails should be generated
        /// </summary>        
        public static bool GenerateThumbnails(string siteName)
        {
            return AttachmentInfoProvider.GenerateThumbnails(siteName);
        }


        /// <summary>
        /// Returns true if folders should be created
        /// </summary>
        public static bool CheckFilesPermissions(string siteName)
        {
            return AttachmentInfoProvider.CheckFilesPermissions(siteName);
        }


        /// <summary>
        /// Returns true if published directory should be created
        /// </summary>
        public static bool CheckPublishedFiles(string siteName)
        {
            return AttachmentInfoProvider.CheckPublishedFiles(siteName);
        }


        /// <summary>
        /// Returns the dependencies for the current attachment
        /// </summary>
        /// <param name="ai">AttachmentInfo instance</param>
        public static string[] GetDependencyCacheKeys(AttachmentInfo ai)
        {
            return AttachmentInfoProvider.GetDependencyCacheKeys(ai);
        }


        /// <summary>
        /// Gets array of cache dependency keys for the current document's attachments.
        /// </summary>
        /// <param name="documentId">Document ID</param>
        public static string[] GetDependencyCacheKeys(int documentId)
        {
            return AttachmentInfoProvider.GetDependencyCacheKeys(documentId);
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public AttachmentManager()
        {
        }
        

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="conn">General connection</param>
        [Obsolete()]
        public AttachmentManager(GeneralConnection conn)
        {
            // Cannot use connection since parameters are not transformed in generic info provider methods
        }


        /// <summary>
        /// Gets the attachment.
        /// </summary>
        /// <param name="documentId">Document ID</param>
        /// <param name="fileName">File name</param>
        /// <param name="getBinary">Include binary data</param>
        public AttachmentInfo GetAttachmentInfo(int documentId, string fileName, bool getBinary)
        {
            return AttachmentInfoProvider.GetAttachmentInfo(documentId, fileName, getBinary);
        }


        /// <summary>
        /// Gets the attachment
        /// </summary>
        /// <param name="attachmentGuid">Attachment guid</param>
        /// <param name="siteName">Site name</param>
        public AttachmentInfo GetAttachmentInfo(Guid attachmentGuid, string siteName)
        {
            return AttachmentInfoProvider.GetAttachmentInfo(attachmentGuid, siteName);
        }


        /// <summary>
        /// Gets the attachment
        /// </summary>
        /// <param name="attachmentGuid">Attachment guid</param>
        /// <param name="siteName">Site name</param>
        public AttachmentInfo GetAttachmentInfo(string attachmentGuid, string siteName)
        {
            // The string must parse as a Guid. new Guid throws FormatException on a malformed
            // value and ArgumentNullException on null, before any lookup happens.
            return GetAttachmentInfo(new Guid(attachmentGuid), siteName);
        }


        /// <summary>
        /// Gets the attachment
        /// </summary>
        /// <param name="attachmentGuid">Attachment guid</param>
        /// <param name="siteName">Site name</param>
        public AttachmentInfo GetAttachmentInfoWithoutBinary(Guid attachmentGuid, string siteName)
        {
            return AttachmentInfoProvider.GetAttachmentInfoWithoutBinary(attachmentGuid, siteName);
        }


        /// <summary>
        /// Gets the attachment.
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        /// <param name="getBinary">Include binary data</param>
        public AttachmentInfo GetAttachmentInfo(int attachmentId, bool getBinary)
        {
            return AttachmentInfoProvider.GetAttachmentInfo(attachmentId, getBinary);
        }


        /// <summary>
        /// Sets the attachment info.
        /// </summary>
        /// <param name="attachment">Attachment info to save</param>
        public void SetAttachmentInfo(AttachmentInfo attachment)
        {
            AttachmentInfoProvider.SetAttachmentInfo(attachment);
        }


        /// <summary>
        /// Moves attachment to another site
        /// </summary>
        /// <param name="attachment">Attachment object</param>
        /// <param name="oldSiteId">Old site ID</param>
        /// <param name="newSiteId">New site ID</param>
        public void MoveAttachment(AttachmentInfo attachment, int oldSiteId, int newSiteId)
        {
            AttachmentInfoProvider.MoveAttachment(attachment, oldSiteId, newSiteId);   
        }


        /// <summary>
        /// Deletes the attachment info
        /// </summary>
        /// <param name="atInfo">Attachment info object</param>
        public void DeleteAttachmentInfo(AttachmentInfo atInfo)
        {
            // This overload always asks for the physical file to be deleted as well.
            DeleteAttachmentInfo(atInfo, true);
        }


        /// <summary>
        /// Deletes the attachment info
        /// </summary>
        /// <param name="atInfo">Attachment info object</param>
        /// <param name="deletePhysicalFile">Indicates if physical file should be deleted by this method</param>
        public void DeleteAttachmentInfo(AttachmentInfo atInfo, bool deletePhysicalFile)
        {
            AttachmentInfoProvider.DeleteAttachmentInfo(atInfo, deletePhysicalFile);
        }


        /// <summary>
        /// Deletes the attachment info.
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        public void DeleteAttachmentInfo(int attachmentId, bool deletePhysicalFile)
        {
            // Loads the attachment without binary data, because only its identity is needed to
            // delete it.
            AttachmentInfo fi = GetAttachmentInfo(attachmentId, false);
            DeleteAttachmentInfo(fi, deletePhysicalFile);
        }


        /// <summary>
        /// Deletes the attachment info.
        /// </summary>
        /// <param name="attachmentId">Attachment ID</param>
        public void DeleteAttachmentInfo(int attachmentId)
        {
            DeleteAttachmentInfo(attachmentId, true);
        }


        /// <summary>
        /// Deletes all attachments.
        /// </summary>
        /// <param name="documentId">Document ID</param>
        public void DeleteAtachments(int documentId)
        {
            // This misspelled name only forwards to DeleteAttachments with the same document ID.
            DeleteAttachments(documentId);
        }


        /// <summary>
        /// Deletes all attachments.
        /// </summary>
        /// <param name="documentId">Document ID</param>
        public void DeleteAttachments(int documentId)
        {
            // The condition is built from an int, so it is the column name followed by the number.
            // For example, 42 gives "AttachmentDocumentID=42".
            DeleteAttachments("AttachmentDocumentID=" + documentId);
        }


        /// <summary>
        /// Deletes all attachments matching the given condition
        /// </summary>
        /// <param name="where">Where condition</param>
        public void DeleteAttachments(string where)
        {
            // The where text is passed on as given, so it must already be a complete condition on
            // attachment columns.
            AttachmentInfoProvider.DeleteAttachments(where);
        }


        /// <summary>
        /// Gets attachments
        /// </summary>
        /// <param name="documentId">Document ID</param>
        public DataSet GetAttachments(int documentId, bool getBinary)
        {
            return AttachmentInfoProvider.GetAttachments(documentId, getBinary);
        }


        /// <summary>
        /// Gets attachments
        /// </summary>
        /// <param name="whereCondition">Where condition</param>
        /// <param name="orderBy">Order by statement</param>
        /// <param name="getBinary">Include binary data</param>
        public DataSet GetAttachments(string whereCondition, string orderBy, bool getBinary)
        {
            // This overload passes -1 for topN, and the next one adds null for columns, so all
            // these overloads end in the same provider call.
            return GetAttachments(whereCondition, orderBy, getBinary, -1);
        }


        /// <summary>
        /// Gets attachments
        /// </summary>
        /// <param name="whereCondition">Where condition</param>
        /// <param name="orderBy">Order by statement</param>
        /// <param name="getBinary">Include binary data</param>
        /// <param name="topN">Top N</param>
        public DataSet GetAttachments(string whereCondition, string orderBy, bool getBinary, int topN)
        {
            return GetAttachments(whereCondition, orderBy, getBinary, topN, null);
        }


        /// <summary>
        /// Gets attachments
        /// </summary>
        /// <param name="whereCondition">Where condition</param>
        /// <param name="orderBy">Order by statement</param>
        /// <param name="getBinary">Include binary data</param>
        /// <param name="topN">Top N</param>
        /// <param name="columns">Columns to retrieve</param>
        public DataSet GetAttachments(string whereCondition, string orderBy, bool getBinary, int topN, string columns)
        {
            return AttachmentInfoProvider.GetAttachments(whereCondition, orderBy, getBinary, topN, columns);
        }


        /// <summary>
        /// Gets the attachment file
        /// </summary>
        /// <param name="atInfo">Attachment info object</param>
        /// <param name="siteName">Site name</param>
        public byte[] GetFile(AttachmentInfo atInfo, string siteName)
        {
            return AttachmentInfoProvider.GetFile(atInfo, siteName);
        }


        /// <summary>
        /// Gets the attachment file
        /// </summary>
        /// <param name="guid">File guid</param>
        /// <param name="siteName">Site name</param>
        public byte[] GetFile(Guid guid, string siteName)
        {
            return AttachmentInfoProvider.GetFile(guid, siteName);
        }


        /// <summary>
        /// Gets physical thumbnail file
        /// </summary>
        /// <param name="guid">File guid</param>
        /// <param name="siteName">Site name</param>
        /// <param name="width">Width of thumbnail</param>
        /// <param name="height">Height of thumbnail</param>
        public byte[] GetImageThumbnailFile(Guid guid, string siteName, int width, int height)
        {
            return AttachmentInfoProvider.GetImageThumbnailFile(guid, siteName, width, height);
        }


        /// <summary>
        /// Returns thumbnail image stream (if a thumbnail file exists, its content is loaded)
        /// </summary>
        /// <param name="atInfo">Attachment info object</param>
        /// <param name="siteName">Site name</param>
        /// <param name="width">Thumbnail width</param>
        /// <param name="height">Thumbnail height</param>
        /// <param name="maxSideSize">Max side size</param>
        public byte[] GetImageThumbnail(AttachmentInfo atInfo, string siteName, int width, int height, int maxSideSize)
        {
            return GetImageThumbnail(atInfo, siteName, width, height, maxSideSize, true);
        }

        /// <summary>
        /// Returns thumbnail image stream (if a thumbnail file exists, its content is loaded)
        /// </summary>
        /// <param name="atInfo">Attachment info object</param>
        /// <param name="siteName">Site name</param>
        /// <param name="width">Thumbnail width</param>
        /// <param name="height">Thumbnail height</param>
        /// <param name="maxSideSize">Max side size</param>
        /// <param name="searchThumbnailFile">Specifies if physical thumbnail file search should be performed</param>
        public byte[] GetImageThumbnail(AttachmentInfo atInfo, string siteName, int width, int height, int maxSideSize, bool searchThumbnailFile)
        {
            return AttachmentInfoProvider.GetImageThumbnail(atInfo, siteName, width, height, maxSideSize, searchThumbnailFile);
        }


        /// <summary>
        /// Generates thumbnail image and returns thumbnail image stream
        /// </summary>
        /// <param name="guid">Guid</param>
        /// <param name="imageData">Image data</param>
        /// <param name="extension">Extension</param>
        /// <param name="siteName">Site name</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <param name="maxSideSize">Max side size</param>
        /// <param name="originalWidth">Original width</param>
        /// <param name="originalHeight">Original height</param>
        public byte[] GetImageThumbnail(Guid guid, byte[] imageData, string extension, string siteName, int width, int height, int maxSideSize, int originalWidth, int originalHeight)
        {
            return AttachmentInfoProvider.GetImageThumbnail(guid, imageData, extension, siteName, width, height, maxSideSize, originalWidth, originalHeight);
        }


        /// <summary>
        /// Ensures that the file is physically available on the disk. If not, the file is tored to the disk and the path to the file is returned.
        /// </summary>
        /// <param name="atInfo">Attachment info</param>
        /// <param name="siteName">Site name</param>
        public string EnsurePhysicalFile(AttachmentInfo atInfo, string siteName)
        {
            return AttachmentInfoProvider.EnsurePhysicalFile(atInfo, siteName);
        }


        /// <summary>
        /// Ensures that the image thumbnail file is physically available on the disk. 
        /// If not and if the attachment does not exist in database, return null, otherwise if the attachment is stored in database and if the file size is not too large,
        /// a new thumbnail file is generated and stored on the disk. In both cases the path to the file is returned.
        /// </summary>
        /// <param name="atInfo">Attachment info whose thumbnail file is to be ensured</param>
        /// <param name="siteName">Site name</param>
        /// <param name="width">Thumbnail width</param>
        /// <param name="height">Thumbnail height</param>
        /// <param name="maxSideSize">Thumbnail max side size</param>
        public string EnsureThumbnailFile(AttachmentInfo atInfo, string siteName, int width, int height, int maxSideSize)
        {
            return AttachmentInfoProvider.EnsureThumbnailFile(atInfo, siteName, width, height, maxSideSize);
        }


        /// <summary>
        /// Saves the specified file to the disk.
        /// </summary>
        /// <param name="siteName">Name of the site on which the file should be stored</param>
        /// <param name="guid">Guid of the file</param>
        /// <param name="fileName">Filename (safe)</param>
        /// <param name="fileExtension">File extension</param>
        /// <param name="fileData">Binary data</param>
        /// <param name="deleteOldFiles">If true, deletes the old physical files</param>
        /// <param name="synchronization">If true, information is synchronized with the web farm servers</param>
        /// <returns>File download URL if the file is saved to the disk, empty string if file is stored to the database</returns>
        public static string SaveFileToDisk(string siteName, string guid, string fileName, string fileExtension, object fileData, bool deleteOldFiles, bool synchronization)
        {
            // Static: it needs no instance and delegates file writing, old-file deletion and web
            // farm synchronization entirely to the provider.
            return AttachmentInfoProvider.SaveFileToDisk(siteName, guid, fileName, fileExtension, fileData, deleteOldFiles, synchronization);
        }


        /// <summary>
        /// Deletes the file of the attachment
        /// </summary>
        /// <param name="fileGuid">Guid of the file to delete</param>
        /// <param name="siteName">Site name</param>
        /// <param name="deleteDirectory">If true, the directory is deleted is the file is the last in the directory</param>
        /// <param name="synchronization">Indicates if the file operations should be synchronized within the web farm</param>
        public static void DeleteFile(Guid fileGuid, string siteName, bool deleteDirectory, bool synchronization)
        {
            AttachmentInfoProvider.DeleteFile(fileGuid, siteName, deleteDirectory, synchronization);
        }


        /// <summary>
        /// Returns true if specified image can be resized to the specified dimensions
        /// </summary>
        /// <param name="atInfo">Attachment info object</param>
        /// <param name="width">Width to resize</param>
        /// <param name="height">Height to resize</param>
        /// <param name="maxSideSize">Max side size to resize</param>
        public static bool CanResizeImage(AttachmentInfo atInfo, int width, int height, int maxSideSize)
        {
            return AttachmentInfoProvider.CanResizeImage(atInfo, width, height, maxSideSize);
        }  


        /// <summary>
        /// Resizes the specified images
        /// </summary>
        /// <param name="where">Where condition specifying which attachments should be resized</param> 
        /// <param name="width">Width to resize</param>
        /// <param name="height">Height to resize</param>
        /// <param name="maxSideSize">Max side size to resize</param>
        public void ResizeAttachments(string where, int width, int height, int maxSideSize)
        {
            AttachmentInfoProvider.ResizeAttachments(where, width, height, maxSideSize);            
        }


        /// <summary>
        /// Sets the attachments quality
        /// </summary>
        /// <param name="where">Where condition specifying which attachments will changed</param>
        /// <param name="quality">New quality</param>
        public void SetAttachmentsQuality(string where, int quality)
        {
            AttachmentInfoProvider.SetAttachmentsQuality(where, quality);
        }


        /// <summary>
        /// Return site info for the attachment
        /// </summary>
        /// <param name="attInfo">Attachment info object</param>
        public SiteInfo GetAttachmentSite(AttachmentInfo attInfo)
        {
            return AttachmentInfoProvider.GetAttachmentSite(attInfo);
        }


        /// <summary>
        /// Moves the attachment up in the passed sequence attachments.
        /// If the value of the passed attachmnet is not set, assigns it with the new order.
        /// </summary>
        /// <param name="attachmentGuid">Attachment guid</param>
        /// <param name="documentId">Document id</param>
        public void MoveAttachmentUp(Guid attachmentGuid, int documentId)
        {
            AttachmentInfoProvider.MoveAttachmentUp(attachmentGuid, documentId);
        }


        /// <summary>
        /// Moves the attachment down in the passed sequence attachments.
        /// If the value of the passed attachmnet is not set, assigns it with the new order.
        /// </summary>
        /// <param name="attachmentGuid">Attachment guid</param>
        /// <param name="documentId">Document id</param>
        public void MoveAttachmentDown(Guid attachmentGuid, int documentId)
        {
            AttachmentInfoProvider.MoveAttachmentDown(attachmentGuid, documentId);
        }


        /// <summary>
        /// Deletes old temporary attachments (which has a form GUID but are older than 1 day).
        /// </summary>
        public void DeleteOldTemporaryAttachments()
        {
            AttachmentInfoProvider.DeleteOldTemporaryAttachments();
        }


        /// <summary>
        /// Deletes all temporary attachments on the specified site (even those which are not 1 day old).
        /// </summary>
        /// <param name="siteId">Site ID</param>
        public void DeleteTemporaryAttachments(int siteId)
        {
            AttachmentInfoProvider.DeleteTemporaryAttachments(siteId);
        }


        /// <summary>
        /// Inserts a temporary attachment (which as a FormGUID item set).
        /// </summary>
        /// <param name="formGuid">Form GUID</param>
        /// <param name="guidColumnName">Form GUID column name</param>
        /// <param name="attachmentGuid">Attachment GUID</param>
        /// <param name="groupGuid">Group GUID</param>
        /// <param name="file">File object</param>
        /// <param name="siteId">ID of the site where the document resides</param>
        /// <param name="width">Image width</param>
        /// <param name="height">Image height</param>
        /// <param name="maxSideSize">Image max. side size</param>        
        public static AttachmentInfo AddTemporaryAttachment(Guid formGuid, string guidColumnName, Guid attachmentGuid, Guid groupGuid, object file, int siteId, int width, int height, int maxSideSize)
        {
            return AttachmentInfoProvider.AddTemporaryAttachment(formGuid, guidColumnName, attachmentGuid, groupGuid, file, siteId, width, height, maxSideSize);
        }


        /// <summary>
        /// Deletes the specified temporary attachment.
        /// </summary>
        /// <param name="attachmentGuid">Attachment GUID</param>
        /// <param name="siteName">Site name</param>
        public void DeleteTemporaryAttachment(Guid attachmentGuid, string siteName)
        {
            AttachmentInfoProvider.DeleteTemporaryAttachment(attachmentGuid, siteName);
        }
        
        
        /// <summary>
        /// Resize the image
        /// </summary>
        /// <param name="newAttachment">Attachment object</param>
        /// <param name="width">Width to resize</param>
        /// <param name="height">Height to resize</param>
        /// <param name="maxSideSize">Max side size to resize</param>
        public static void ResizeImageAttachment(AttachmentInfo newAttachment, int width, int height, int maxSideSize)
        {
            AttachmentInfoProvider.ResizeImageAttachment(newAttachment, width, height, maxSideSize);            
        }


        /// <summary>
        /// Generates a new unique file name for a temporary attachment.
        /// </summary>
        /// <param name="formGuid">Form GUID</param>
        /// <param name="fileName">Attachment file name</param>
        /// <param name="currentAttachmentId">Current attachment ID</param>
        /// <param name="siteId">Site ID</param>
        public string GetUniqueTemporaryAttachmentFileName(Guid formGuid, string fileName, int currentAttachmentId, int siteId)
        {
            return AttachmentInfoProvider.GetUniqueTemporaryAttachmentFileName(formGuid, fileName, currentAttachmentId, siteId);
        }


        /// <summary>
        /// Checks if the attachment name is unique.
        /// </summary>
        /// <param name="formGuid">Form GUID</param>
        /// <param name="fileName">Attachment file name (without file extension)</param>
        /// <param name="extension">Attachment extension</param>
        /// <param name="currentAttachmentId">Current attachment ID</param>
        public static bool IsUniqueTemporaryAttachmentName(Guid formGuid, string fileName, string extension, int currentAttachmentId)
        {
            return AttachmentInfoProvider.IsUniqueTemporaryAttachmentName(formGuid, fileName, extension, currentAttachmentId);
        }


        /// <summary>
        /// Inserts a temporary attachment (which as a FormGUID item set)
        /// </summary>
        /// <param name="formGuid">Form GUID</param>
        /// <param name="attachmentGuid">Attachment GUID</param>
        /// <param name="groupGuid">Group GUID</param>
        /// <param name="file">File Url</param>
        /// <param name="siteId">ID of the site where the document resides</param>
        public AttachmentInfo AddTemporaryAttachment(Guid formGuid, Guid attachmentGuid, Guid groupGuid, string file, int siteId)
        {
            // The null second argument can only bind to the string guidColumnName parameter,
            // because Guid cannot be null. The call therefore reaches the static overload with the
            // object file, not this method again.
            return AddTemporaryAttachment(formGuid, null, attachmentGuid, groupGuid, file, siteId, -1, -1, -1);
        }


        /// <summary>
        /// Inserts a temporary attachment (which as a FormGUID item set)
        /// </summary>
        /// <param name="formGuid">Form GUID</param>
        /// <param name="attachmentGuid">Attachment GUID</param>
        /// <param name="groupGuid">Group GUID</param>
        /// <param name="file">File Url</param>
        /// <param name="siteId">ID of the site where the document resides</param>
        /// <param name="width">Image width</param>
        /// <param name="height">Image height</param>
        /// <param name="maxSideSize">Image max. side size</param>        
        public AttachmentInfo AddTemporaryAttachment(Guid formGuid, Guid attachmentGuid, Guid groupGuid, string file, int siteId, int width, int height, int maxSideSize)
        {
            // Same routing as above: null selects the static overload, and the file URL string
            // travels as the object file argument.
            return AddTemporaryAttachment(formGuid, null, attachmentGuid, groupGuid, file, siteId, width, height, maxSideSize);
        }


        /// <summary>
        /// Inserts a temporary attachment (which as a FormGUID item set)
        /// </summary>
        /// <param name="formGuid">Form GUID</param>
        /// <param name="attachmentGuid">Attachment GUID</param>
        /// <param name="groupGuid">Group GUID</param>
        /// <param name="file">Posted file</param>
        /// <param name="siteId">ID of the site where the document resides</param>
        public AttachmentInfo AddTemporaryAttachment(Guid formGuid, Guid attachmentGuid, Guid groupGuid, HttpPostedFile file, int siteId)
        {
            // Same as the overload above, but the posted file travels as the object file argument.
            // -1 is passed for width, height and maxSideSize.
            return AddTemporaryAttachment(formGuid, null, attachmentGuid, groupGuid, file, siteId, -1, -1, -1);
        }


        /// <summary>
        /// Inserts a temporary attachment (which as a FormGUID item set)
        /// </summary>
        /// <param name="formGuid">Form GUID</param>
        /// <param name="attachmentGuid">Attachment GUID</param>
        /// <param name="groupGuid">Group GUID</param>
        /// <param name="file">Posted file</param>
        /// <param name="siteId">ID of the site where the document resides</param>
        /// <param name="width">Image width</param>
        /// <param name="height">Image height</param>
        /// <param name="maxSideSize">Image max. side size</param>        
        public AttachmentInfo AddTemporaryAttachment(Guid formGuid, Guid attachmentGuid, Guid groupGuid, HttpPostedFile file, int siteId, int width, int height, int maxSideSize)
        {
            // Null binds to guidColumnName, so this resolves to the static overload rather than
            // recursing.
            return AddTemporaryAttachment(formGuid, null, attachmentGuid, groupGuid, file, siteId, width, height, maxSideSize);
        }


        /// <summary>
        /// Returns path of files folder - ~/WebSiteName/files/ if no setting for the folder - Designed for internal use only.
        /// </summary>
        /// <param name="siteName">Site name</param>
        public static string GetFilesFolderPath(string siteName)
        {
            // An empty setting means no custom folder is configured, and the default folder under
            // the web application is used.
            string filesFolder = CMS.GlobalHelper.AttachmentHelper.FilesFolder(siteName);
            if (filesFolder == "")
            {
                // The trailing backslash matters because GetFileFolder appends the two-character
                // subfolder directly, with no separator. For a site named MySite this yields a
                // path ending in \MySite\files\.
                filesFolder = CMS.IO.DirectoryHelper.CombinePath(WebApplicationPhysicalPath, siteName, "files") + @"\";
            }
            else
            {
                // A configured folder may be relative or absolute. It is resolved against
                // WebApplicationPhysicalPath, so changing that property moves the result.
                filesFolder = CMS.GlobalHelper.FileHelper.GetFullFolderPhysicalPath(filesFolder, WebApplicationPhysicalPath);
                // If site specific custom folder is enabled then append a site name to the path
                if (CMS.GlobalHelper.AttachmentHelper.UseSiteSpecificCustomFolder(siteName))
                {
                    // With the site-specific option on, each site gets its own subfolder under the
                    // shared custom folder, again ending in a backslash.
                    filesFolder = CMS.IO.DirectoryHelper.CombinePath(filesFolder, siteName) + @"\";
                }
            }

            return filesFolder;
        }


        /// <summary>
        /// Returns relative path of files folder in format "SiteName/Files/"
        /// </summary>
        /// <param name="siteName">Site name</param>
        public static string GetFilesFolderRelativePath(string siteName)
        {
            // Same setting as GetFilesFolderPath, but the result here uses forward slashes and has
            // no physical root.
            string filesFolder = CMS.GlobalHelper.AttachmentHelper.FilesFolder(siteName);
            if (filesFolder == "")
            {
                // The default uses the lowercase "files" folder. MySite gives "MySite/files/".
                filesFolder = siteName + @"/files/";
            }
            // Path isn't relative
            else if (CMS.IO.Path.IsPathRooted(filesFolder))
            {
                // An absolute folder has no path relative to the application, so callers receive
                // null, not a string. They must handle that.
                filesFolder = null;
            }
            else
            {
                // Path is in format similar to "~/files/"
                if (CMS.SettingsProvider.Extensions.StartsWithCSafe(filesFolder, "~/"))
                {
                    // Drops the application-root prefix. "~/media/files/" becomes "media/files/".
                    filesFolder = filesFolder.Substring(2);
                }

                // Normalizes the slashes so there is exactly one trailing slash and no leading
                // one. "/media/files//" becomes "media/files/".
                filesFolder = filesFolder.Trim('/') + '/';

                // If site specific custom folder is enabled then append a site name to the path
                if (CMS.GlobalHelper.AttachmentHelper.UseSiteSpecificCustomFolder(siteName))
                {
                    // With the site-specific option on, "media/files/" for site MySite becomes
                    // "media/files/MySite/".
                    filesFolder += siteName + '/';
                }
            }

            return filesFolder;
        }


        /// <summary>
        /// Gets the file folder - Returns WebName/Files/2a or if no setting for folder then C:/Inetpub/WebName/Files/2a
        /// </summary>
        /// <param name="siteName">Site name</param>
        /// <param name="guid">Guid</param>
        private static string GetFileFolder(string siteName, string guid)
        {
            string baseFolder = GetFilesFolderPath(siteName);
            // The guid string must have at least two characters, or Substring throws
            // ArgumentOutOfRangeException. Files are spread into subfolders named by the first two
            // characters: "2a5f..." goes into "2a".
            string sub = guid.Substring(0, 2);

            // baseFolder is expected to end with a separator, because the subfolder is appended
            // directly.
            return baseFolder + sub + "\\";
        }


        /// <summary>
        /// Gets attachment physical path
        /// </summary>
        /// <param name="siteName">Site name</param>
        /// <param name="guid">Guid</param>
        /// <param name="extension">Extension</param>
        public static string GetFilePhysicalPath(string siteName, string guid, string extension)
        {
            string path = GetFileFolder(siteName, guid);
            // The folder comes from the first two characters of the guid string, and the file name
            // from AttachmentHelper.GetFullFileName.
            return path + CMS.GlobalHelper.AttachmentHelper.GetFullFileName(guid, extension);
        }


        /// <summary>
        /// Gets attachment thumbnail physical path.
        /// </summary>
        /// <param name="siteName">Site name</param>
        /// <param name="guid">Guid</param>
        /// <param name="extension">Extension</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        public static string GetThumbnailPhysicalPath(string siteName, string guid, string extension, int width, int height)
        {
            // The thumbnail name is passed to GetFilePhysicalPath in place of the guid. Its
            // subfolder is therefore chosen from the first two characters of that name, not of the
            // original guid.
            string thumbnailGuid = CMS.GlobalHelper.ImageHelper.GetImageThumbnailFileName(guid, width, height);
            string path = GetFilePhysicalPath(siteName, thumbnailGuid, extension);

            return path;
        }


        /// <summary>
        /// Gets attachment physical URL
        /// </summary>
        /// <param name="siteName">Sitename</param>
        /// <param name="guid">Guid</param>
        /// <param name="extension">Extension</param>
        public static string GetFilePhysicalURL(string siteName, string guid, string extension)
        {
            // Passes 0 for both width and height to the sized overload.
            return GetFilePhysicalURL(siteName, guid, extension, 0, 0);
        }


        /// <summary>
        /// Gets attachment physical URL with provided size.
        /// </summary>
        /// <param name="siteName">Site name</param>
        /// <param name="guid">Guid</param>
        /// <param name="extension">Extension</param>
        public static string GetFilePhysicalURL(string siteName, string guid, string extension, int width, int height)
        {
            return AttachmentURLProvider.GetFilePhysicalURL(siteName, guid, extension, width, height);
        }


        /// <summary>
        /// Formats the permanent attachment URL
        /// </summary>
        /// <param name="nodeGuid">Node GUID</param>
        /// <param name="nodeAlias">Node alias</param>     
        public static string GetPermanentAttachmentUrl(Guid nodeGuid, string nodeAlias)
        {
            return AttachmentURLProvider.GetPermanentAttachmentUrl(nodeGuid, nodeAlias);
        }


        /// <summary>
        /// Formats the permanent attachment URL
        /// </summary>
        /// <param name="nodeGuid">Node GUID</param>
        /// <param name="nodeAlias">Node alias</param>
        /// <param name="extension">Extension</param>
        public static string GetPermanentAttachmentUrl(Guid nodeGuid, string nodeAlias, string extension)
        {
            return AttachmentURLProvider.GetPermanentAttachmentUrl(nodeGuid, nodeAlias, extension);
        }


        /// <summary>
        /// Gets the attachment URL
        /// </summary>
        /// <param name="attachmentGuid">Attachment GUID</param>
        /// <param name="nodeAlias">Node alias</param>
        public static string GetAttachmentUrl(Guid attachmentGuid, string nodeAlias)
        {
            return AttachmentURLProvider.GetAttachmentUrl(attachmentGuid, nodeAlias);
        }


        /// <summary>
        /// Gets the attachment URL
        /// </summary>
        /// <param name="safeFileName">Safe file name</param>
        /// <param name="nodeAlias">Node alias</param>
        public static string GetAttachmentUrl(string safeFileName, string nodeAlias)
        {
            return AttachmentURLProvider.GetAttachmentUrl(safeFileName, nodeAlias);
        }
        

        /// <summary>
        /// Formats the permanent attachment URL
        /// </summary>
        /// <param name="siteName">Site name</param>
        /// <param name="nodeGuid">Node GUID</param>
        /// <param name="nodeAlias">Node alias</param>     
        public static string GetPermanentAttachmentUrl(string siteName, Guid nodeGuid, string nodeAlias)
        {
            return AttachmentURLProvider.GetPermanentAttachmentUrl(siteName, nodeGuid, nodeAlias);
        }


        /// <summary>
        /// Formats the permanent file URL
        /// </summary>
        /// <param name="nodeGuid">Node GUID</param>
        /// <param name="nodeAlias">Node alias</param>        
        public static string GetPermanentFileUrl(Guid nodeGuid, string nodeAlias)
        {
            return AttachmentURLProvider.GetPermanentFileUrl(nodeGuid, nodeAlias);
        }


        /// <summary>
        /// Formats the permanent document URL from node GUID and alias
        /// </summary>
        /// <param name="nodeGuid">Node GUID</param>
        /// <param name="nodeAlias">Node alias</param>
        /// <param name="siteName">Site name</param>
        [Obsolete("This method is obsolete. Use TreeEngine.TreePathUtils.GetPermanentDocUrl(Guid nodeGuid, string nodeAlias, string siteName) instead.")]
        public static string GetPermanentDocUrl(Guid nodeGuid, string nodeAlias, string siteName)
        {
            // Only forwards to TreePathUtils.GetPermanentDocUrl with the same arguments.
            return TreePathUtils.GetPermanentDocUrl(nodeGuid, nodeAlias, siteName);
        }

        #endregion

    }
}

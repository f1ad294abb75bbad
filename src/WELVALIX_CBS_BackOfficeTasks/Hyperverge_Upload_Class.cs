/*
 * Describes a nested reply to a folder-add call as plain property-only classes: addfolderres wraps
 * NGOExecuteAPIResponseBDO, whose outputData holds NGOAddFolder_Output, which carries the created
 * Folder. There are no methods, so nothing here fills, checks or defaults the objects. Whatever
 * builds them sets each level, and any level may be null. Readers should check each step before
 * going deeper.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Policy;


namespace Hyperverge_Upload
{
    /// <summary>
    /// Every property here is a string. Counts, indexes, flags and date-times stay as text, and
    /// callers must parse them themselves.
    /// </summary>
    public class Folder
    {
        public string NoOfSubFolders { get; set; }
        public string FinalizedDateTime { get; set; }
        public string Owner { get; set; }
        public string DeletedDateTime { get; set; }
        public string FinalizedFlag { get; set; }
        public string ACLMoreFlag { get; set; }
        public string EnableFTS { get; set; }
        public string FinalizedBy { get; set; }
        public string FolderName { get; set; }
        public string OwnerType { get; set; }
        public string LockByUser { get; set; }
        public string AccessType { get; set; }
        public string FolderType { get; set; }
        public string LoginUserRights { get; set; }
        public string AccessDateTime { get; set; }
        public string ISSecureFlag { get; set; }
        public string FolderLock { get; set; }
        public string FolderIndex { get; set; }
        public string OwnerIndex { get; set; }
        public string VersionFlag { get; set; }
        public string CreationDateTime { get; set; }
        public string NoOfReferencedDocuments { get; set; }
        public string ImageVolumeIndex { get; set; }
        public string ExpiryDateTime { get; set; }
        public string RevisedDateTime { get; set; }
        public string DataDefinitionIndex { get; set; }
        public string NoOfDocuments { get; set; }
        public string ParentFolderIndex { get; set; }
        public string Location { get; set; }
        public string OwnerInheritance { get; set; }
    }

    public class NGOAddFolderOutput
    {
        public string Status { get; set; }
        public string UserDBId { get; set; }
        public string Option { get; set; }
        public Folder Folder { get; set; }
        public string LoginUserIndex { get; set; }
    }

    public class OutputData
    {
        /// <summary>
        /// The property name has an underscore that its type name NGOAddFolderOutput lacks. Keep
        /// this exact spelling when renaming, because code that matches it by name depends on it.
        /// </summary>
        public NGOAddFolderOutput NGOAddFolder_Output { get; set; }
    }

    public class NGOExecuteAPIResponseBDO
    {
        public string base64Encoded { get; set; }
        /// <summary>
        /// statusCode is text, not a number, so any check of it is a string comparison.
        /// </summary>
        public string statusCode { get; set; }
        public OutputData outputData { get; set; }
    }

    public class addfolderres
    {
        public NGOExecuteAPIResponseBDO NGOExecuteAPIResponseBDO { get; set; }
    }


}

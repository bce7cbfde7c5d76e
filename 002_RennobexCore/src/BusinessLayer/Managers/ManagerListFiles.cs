/*
 * Holds two lists, attachments and storage files, both created empty in the constructor so they
 * start non-null; nothing in this class fills them.
 */
namespace Rennobex.Core.BusinessLayer.Managers
{
    using System.Collections.Generic;

    using Rennobex.Core.BusinessLayer.Models.Storage;
    using Rennobex.Core.DataAccessLayer;

    using NorreRia;
    using NorreRia.HTTP;
    using NorreRia.Transport;

    public class ManagerListFiles
    {
        public ManagerListFiles()
        {
            ListModelFiles = new List<ModelAttachments>();
            ListModelStorageFile = new List<ModelStorageFile>();
        }

        public List<ModelStorageFile> ListModelStorageFile { get; set; }
        public List<ModelAttachments> ListModelFiles { get; set; }
    }
}

/*
 * Describes a stored file keyed by a generic struct ID. It holds the file's location, directory,
 * blob reference, name, type code and a SHA256 byte array.
 */
using System;

namespace Talrenia.Common.Models
{
    public interface IAttachment<TKey> where TKey : struct, IEquatable<TKey>
    {
        string AttachmentLocation { get; set; }
        string AttachmentTypeCode { get; set; }
        string BlobId { get; set; }
        string Description { get; set; }
        string Directory { get; set; }
        string FileName { get; set; }
        string FileType { get; set; }
        TKey IDAttachment { get; set; }
        byte[] SHA256 { get; set; }
    }
}

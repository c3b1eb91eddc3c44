/*
 * Models an email or note keyed by a generic struct ID. It holds address lists as strings, plain
 * and HTML bodies, threading headers, note and privacy flags, and optional mailbox and
 * privacy-group references.
 */
using System;
namespace Talrenia.Common.Models
{
    public interface IEmailNote<TKey> where TKey : struct, IEquatable<TKey>
    {
        string BCCAddress { get; set; }
        string Body { get; set; }
        string CCAddress { get; set; }
        /// <summary>
        /// These two keys are nullable, so a note can have no mailbox and no privacy group.
        /// </summary>
        TKey? EmailMailboxID { get; set; }
        TKey? EmailNotePrivacyGroupsID { get; set; }
        string EmailNoteType { get; set; }
        string FromAddress { get; set; }
        string HtmlBody { get; set; }
        TKey IDEmailNote { get; set; }
        string ImportEmailUsername { get; set; }
        string InReplyTo { get; set; }
        bool IsBodyHtml { get; set; }
        bool IsNote { get; set; }
        bool IsPrivate { get; set; }
        string MessageID { get; set; }
        string PrivateTypeCode { get; set; }
        string ReplyTo { get; set; }
        /// <summary>
        /// Null leaves the send time unset; this is a plain DateTime, unlike the DateTimeOffset
        /// audit fields.
        /// </summary>
        DateTime? SentDate { get; set; }
        string Subject { get; set; }
        string ToAddress { get; set; }
    }
}

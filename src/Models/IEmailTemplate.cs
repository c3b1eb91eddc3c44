/*
 * Defines an email template with subject, body, recipient, CC, BCC and reply-to strings. It also
 * carries an active flag, condition text, a continuous-email flag and type and view codes, all
 * keyed by a generic struct ID.
 */
using System;
namespace Talrenia.Common.Models
{
    public interface IEmailTemplate<TKey> where TKey : struct, IEquatable<TKey>
    {
        bool Active { get; set; }
        string Condition { get; set; }
        bool ContinuousEmail { get; set; }
        string Description { get; set; }
        string EmailBody { get; set; }

        string EmailTemplateViewSys { get; set; }
        string EmailTemplateType { get; set; }
        TKey IDEmailTemplate { get; set; }
        string Recipient { get; set; }
        string RecipientBCC { get; set; }
        string RecipientCC { get; set; }
        string ReplyTo { get; set; }
        string Subject { get; set; }
        string Title { get; set; }
    }
}

/*
 * Extends the SMTP configuration contract with per-user IMAP import settings, a default-user flag,
 * an authentication protocol with error state, and nonce and token timing fields. Because it
 * inherits IConfigurationSettings, one instance carries a user's outgoing SMTP details alongside
 * their incoming IMAP options, keyed by the inherited IDEmailNoteUserSettings.
 */
using System;
namespace Talrenia.Common.Models
{
    public interface IEmailNoteUserSettings<TKey> : IConfigurationSettings<TKey> where TKey : struct, IEquatable<TKey>
    {
        bool AuthenticationError { get; set; }
        string AuthenticationErrorMessage { get; set; }
        string AuthenticationProtocol { get; set; }
        bool DefaultUser { get; set; }
        string EmailImapHostname { get; set; }
        int? EmailImapPort { get; set; }
        bool EmailImapSsl { get; set; }
        bool ImapDeleteAfterImport { get; set; }
        bool ImapImport { get; set; }
        string Nonce { get; set; }
        string Notes { get; set; }
        bool SmtpUseBasicAuthentication { get; set; }
        int? TokenExpiration { get; set; }
        DateTime? TokenReceivedDate { get; set; }
        string UserName { get; set; }
    }
}

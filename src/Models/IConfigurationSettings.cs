using System;
namespace Talrenia.Common.Models
{
    /// <summary>
    /// SMTP connection and sender identity shared by configuration objects. The port is nullable,
    /// so callers must handle a missing value; the concrete class defaults it to 25.
    /// </summary>
    public interface IConfigurationSettings<TKey> where TKey : struct, IEquatable<TKey>
    {
        TKey IDEmailNoteUserSettings { get; set; }
        string EmailSmtpHostname { get; set; }
        int? EmailSmtpPort { get; set; }
        /// <summary>
        /// What is used if using authentication to the SMTP server
        /// </summary>
        string EmailSmtpUsername { get; set; }
        /// <summary>
        /// What is used if using authentication to the SMTP server
        /// </summary>
        string EmailSmtpPassword { get; set; }

        /// <summary>
        /// Sender identity used alongside the SMTP settings.
        /// </summary>
        string DisplayName { get; set; }
        string EmailAddress { get; set; }
    }
}

using System;
using System.Collections.Concurrent;
using System.Data.Common;

namespace Talrenia.Common.Models
{
    /// <summary>
    /// Concrete per-user mail server settings keyed by TKey. Only the SMTP port has a default;
    /// every other member starts unset.
    /// </summary>
    public class ConfigurationSettings<TKey> : IConfigurationSettings<TKey> where TKey : struct, IEquatable<TKey>
    {
        public TKey IDEmailNoteUserSettings { get; set; }
        public string EmailSmtpHostname { get; set; }
        /// <summary>
        /// Default is port 25
        /// </summary>
        public int? EmailSmtpPort { get; set; } = 25;
        /// <summary>
        /// What is used if using authentication to the SMTP server
        /// </summary>
        public string EmailSmtpUsername { get; set; }
        /// <summary>
        /// What is used if using authentication to the SMTP server
        /// </summary>
        public string EmailSmtpPassword { get; set; }

        public string DisplayName { get; set; }
        public string EmailAddress { get; set; }
    }
}

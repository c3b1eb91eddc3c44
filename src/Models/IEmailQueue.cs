/*
 * Queues an email note for sending. It tracks an attempt count, a status string and an optional
 * user-settings reference.
 */
using System;
namespace Talrenia.Common.Models
{
    public interface IEmailQueue<TKey> where TKey : struct, IEquatable<TKey>
    {
        int Attempts { get; set; }
        TKey EmailNoteID { get; set; }
        TKey? EmailNoteUserSettingsID { get; set; }
        TKey IDEmailQueue { get; set; }
        string ReplyTo { get; set; }
        string Status { get; set; }
    }
}

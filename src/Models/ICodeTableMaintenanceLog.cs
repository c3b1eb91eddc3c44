/*
 * Declares the get/set properties of an ICodeTableMaintenanceLog entry and extends IAudit;
 * CodeTable is required, while Description, NewValue and OldValue may be null.
 */
using System;

namespace Talrenia.Common.Models
{

    public interface ICodeTableMaintenanceLog<TKey> : IAudit
        where TKey : struct, IEquatable<TKey>
    {

        bool Active { get; set; }

        string CodeTable { get; set; }

        string? Description { get; set; }

        int IDCodeTableMaintenanceLog { get; set; }

        string? NewValue { get; set; }

        string? OldValue { get; set; }

        int Sequence { get; set; }
    }
}

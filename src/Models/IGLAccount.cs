/*
 * Declares the get/set properties of an IGLAccount entity keyed by TKey.
 */
using System;

namespace Talrenia.Common.Models
{


    public interface IGLAccount<TKey>
        where TKey : struct, IEquatable<TKey>
    {

        int AccountNumber { get; set; }

        bool Active { get; set; }

        DateTime? AddDate { get; set; }

        string? AddUser { get; set; }

        decimal BudgetAmount { get; set; }

        DateTime? ChangeDate { get; set; }

        string? ChangeUser { get; set; }

        string? Description { get; set; }

        /// <summary>
        /// GLCategorySys is required, while GLSubcategoryCode is nullable.
        /// </summary>
        string GLCategorySys { get; set; }

        string? GLSubcategoryCode { get; set; }

        TKey IDGLAccount { get; set; }

        string? Segment1 { get; set; }

        string? Segment2 { get; set; }

        /// <summary>
        /// AccountNumber and Sequence are plain ints, separate from the TKey IDGLAccount key.
        /// </summary>
        int Sequence { get; set; }
    }
}

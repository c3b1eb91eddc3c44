/*
 * Declares the get/set properties of an IARDetail entity keyed by TKey. ARHeaderID and
 * ItemMasterID are required keys, while SODetailID is Nullable<TKey> and may be left empty.
 */
using System;

namespace Talrenia.Common.Models
{


    public interface IARDetail<TKey>
        where TKey : struct, IEquatable<TKey>
    {

        DateTime? AddDate { get; set; }

        string? AddUser { get; set; }

        string? ARDetailTypeSys { get; set; }

        TKey ARHeaderID { get; set; }

        DateTime? ChangeDate { get; set; }

        string? ChangeUser { get; set; }

        decimal DiscountedPrice { get; set; }

        TKey IDARDetail { get; set; }

        string? ItemDescription { get; set; }

        TKey ItemMasterID { get; set; }

        int LineNumber { get; set; }

        DateTime? NeedBy { get; set; }

        string? PickNote { get; set; }

        string? PrintableNote { get; set; }

        /// <summary>
        /// Quantity, both prices, UnitCost and TaxRate are non-nullable decimals, so none of them
        /// can express an absent value.
        /// </summary>
        decimal Quantity { get; set; }

        decimal RegularPrice { get; set; }

        TKey? SODetailID { get; set; }

        bool TaxExempt { get; set; }

        decimal TaxRate { get; set; }

        decimal UnitCost { get; set; }

        string? UnitOfMeasureCode { get; set; }
    }
}

/*
 * Defines a payment term with a description, a term type code, and integer closing day, due days,
 * discount rate and discount days.
 */
namespace Talrenia.Common.Models;

public interface IPaymentTerm<TKey> where TKey : struct, IEquatable<TKey>
{
    TKey IDPaymentTerm { get; set; }
    string Description { get; set; }
    string TermTypeSys { get; set; }
    int ClosingDay { get; set; }
    int DueDays { get; set; }
    int DiscountRate { get; set; }
    int DiscountDays { get; set; }
}

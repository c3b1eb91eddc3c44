/*
 * Defines a sales rep with first and last name, email, location and territory codes, an Active
 * flag and IAudit members.
 */
namespace Talrenia.Common.Models;

public interface ISalesRep<TKey> : IAudit where TKey : struct, IEquatable<TKey>
{
    bool Active { get; set; }
    string EmailAddress { get; set; }
    string FirstName { get; set; }
    TKey IDSalesRep { get; set; }
    string LastName { get; set; }
    string LocationCode { get; set; }
    string SalesTerritoryCode { get; set; }
}

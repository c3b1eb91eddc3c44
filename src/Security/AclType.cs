/*
 * Three access levels: read and write, read only, or no access.
 */
namespace Talrenia.Common.Security;
public enum AclType
{
    ReadWrite,
    ReadOnly,
    NoAccess
}

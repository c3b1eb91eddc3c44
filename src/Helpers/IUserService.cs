/*
 * Declares getters for a user name, a user id and an authentication flag.
 */
namespace Talrenia.Common.Helpers
{
    public interface IUserService
    {
        string GetUserName();
        string GetUserId();
        bool IsAuthenticated();
    }
}

/*
 * Loads a user with group name and picture when both ID and password match; otherwise returns
 * null.
 */
using Duoe.Model;

namespace Duoe.BLL
{
    public class bllUser
    {
        public M_User GetModel(int userId, string password, bool cache)
        {
            return DbHelper.GetModel<M_User>(cache, "SELECT u.*, g.GroupName, g.GroupPic FROM `User` u LEFT JOIN UserGroup g ON g.GroupID=u.UserGroup WHERE u.UserID=@p0 AND u.Password=@p1", userId, password);
        }
    }
}

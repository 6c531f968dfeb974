/*
 * Holds a User row plus GroupName and GroupPic from the joined UserGroup row. bllUser fills it by
 * column name, while GetUserCookie sets only UserID and Password.
 */
using System;

namespace Duoe.Model
{
    /// <summary>
    /// 用户（表 User，GroupName、GroupPic 来自 UserGroup）
    /// </summary>
    public class M_User
    {
        public int UserID { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
        public int UserGroup { get; set; }
        public int Integral { get; set; }
        public string LastIP { get; set; }
        /// <summary>
        /// NULL dates stay DateTime.MinValue, since DbHelper skips NULL columns.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime OverDate { get; set; }
        public bool Lock { get; set; }
        public string nickname { get; set; }
        public DateTime LoginDate { get; set; }
        public int LoginNum { get; set; }
        public int VIPGroup { get; set; }
        public string Email { get; set; }
        public string GroupName { get; set; }
        public string GroupPic { get; set; }
    }
}

/*
 * Acts as the base page for user pages. Its constructor fills site settings from config record 1
 * and, when a user cookie exists, reloads that user and copies the record into protected fields
 * that derived pages such as GameLaunch read. When there is no cookie or the lookup fails, the
 * fields keep their defaults, with UserID at 0, which is why callers treat UserID < 1 as not
 * signed in. IsLogin and IsRef are guards that the constructor does not call itself.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Duoe.Common;
using Duoe.Model;
using Duoe.BLL;
namespace Web_Game
{
    /// <summary>
    /// 用户页公共类
    /// </summary>
    public class UserPage : System.Web.UI.Page
    {
        #region 变量定义
        protected internal string SiteName = "";//网站名称
        protected internal string SiteTitle = "";//系统title
        protected internal string SiteTcp = "";//备案号
        protected internal string Sitelx = "";//联系方式
        protected internal string SiteUrl = "";//网址
        protected internal int UserID = 0;//用户ID
        protected internal int UserGroup = 0;//用户组
        protected internal int UserIntergral = 0;//用户金币
        protected internal string UserName = "";//用户名
        protected internal string UserEmail = "";//用户邮箱
        protected internal bool UserLock = false;//用户锁定状态
        protected internal string Keywords = "";//关键词
        protected internal string Description = "";//系统描述
        protected internal string GroupName = "";//用户组
        protected internal string GroupPic = "";//用户头衔
        protected internal string LastIP = "";//最后登录IP
        protected internal DateTime StartDate = DateTime.Now;//会员有效期开始时间
        protected internal DateTime OverDate = DateTime.Now;//会员有效期结束时间
        protected internal bool IsUserCenter = false;//是否开启用户中心
        protected internal string Nickname = "";//用户昵称
        protected internal DateTime LoginDate = DateTime.Now;//最后登录时间
        protected internal int VipGroup = 0;//会员组
        protected internal int LoginNum = 0;//登录次数
        protected internal string md5key = "YOUR_MD5_KEY";
        #endregion
        #region 构造函数
        public UserPage()
        {
            //数据初始化
            //系统配置
            bllSiteConfig bll_SiteConfig = new bllSiteConfig();
            // Site settings are read from config ID 1 each time a page is constructed.
            M_Config modelConfig = bll_SiteConfig.GetConfig(1, true);
            SiteName = modelConfig.SiteTitle;
            SiteTitle = modelConfig.SiteTitle2;
            Keywords = modelConfig.SiteKeywords;
            Description = modelConfig.Sitedescription;
            SiteUrl = modelConfig.SiteUrl;
            SiteTcp = modelConfig.SiteTcp;
            Sitelx = modelConfig.Sitelx;
            // IsUserCenter is true only when Iszhaiyao equals 1, and any other value leaves it
            // false.
            IsUserCenter = modelConfig.Iszhaiyao == 1;
            //用户信息初始化
            M_User modelUser = DuoeResponse.GetUserCookie();
            if (modelUser != null)
            {
                bllUser bll_User = new bllUser();
                // The user is looked up again by the cookie's ID and password. A null result
                // leaves every user field at its default, so the visitor counts as signed out.
                modelUser = bll_User.GetModel(modelUser.UserID, modelUser.Password, true);
                //写入读取到的用户信息到变量
                if (modelUser != null)
                {
                    UserID = modelUser.UserID;
                    UserName = modelUser.UserName;
                    UserGroup = modelUser.UserGroup;
                    UserIntergral = modelUser.Integral;
                    LastIP = modelUser.LastIP;
                    StartDate = modelUser.StartDate;
                    OverDate = modelUser.OverDate;
                    UserLock = modelUser.Lock;
                    Nickname = modelUser.nickname;
                    LoginDate = modelUser.LoginDate;
                    LoginNum = modelUser.LoginNum;
                    VipGroup = modelUser.VIPGroup;
                    UserEmail = modelUser.Email;
                    GroupName = modelUser.GroupName;
                    GroupPic = modelUser.GroupPic;
                }
            }
        }
        #endregion
        #region 实例方法
        /// <summary>
        /// 判断是否登录
        /// </summary>
        public void IsLogin()
        {
            // Any UserID below 1, including the default 0, means no user was loaded.
            if (UserID < 1) Duoe.Common.MessageBox.ShowMsg("你尚未登录，请登录后使用本站提供的服务！", 3, "/user/login.aspx", true);
        }
        /// <summary>
        /// 检查是否提交过来的
        /// </summary>
        public void IsRef()
        {
            // Rejects the request with a message pointing to /user/ whenever DuoeRequest.CheckPost
            // returns false.
            if (!DuoeRequest.CheckPost()) Duoe.Common.MessageBox.ShowMsg("该页面不支持直接访问！", 2, "/user/", true);
        }

        #endregion

    }
}

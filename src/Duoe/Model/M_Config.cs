/*
 * Holds the site title, keyword, description, URL and other Config columns. DbHelper.GetModel
 * fills each property whose name matches a column and leaves the rest at their defaults.
 */
namespace Duoe.Model
{
    /// <summary>
    /// 网站配置（表 Config）
    /// </summary>
    public class M_Config
    {
        public string SiteTitle { get; set; }
        public string SiteTitle2 { get; set; }
        public string SiteKeywords { get; set; }
        public string Sitedescription { get; set; }
        public string SiteUrl { get; set; }
        public string SiteTcp { get; set; }
        public string Sitelx { get; set; }
        public int Iszhaiyao { get; set; }
    }
}

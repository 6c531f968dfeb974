/*
 * Loads the Config row with the given ConfigID, optionally from the one-minute cache.
 */
using Duoe.Model;

namespace Duoe.BLL
{
    public class bllSiteConfig
    {
        public M_Config GetConfig(int id, bool cache)
        {
            return DbHelper.GetModel<M_Config>(cache, "SELECT * FROM Config WHERE ConfigID=@p0", id);
        }
    }
}

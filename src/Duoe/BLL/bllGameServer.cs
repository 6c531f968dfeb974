/*
 * Loads one GameServer row by ID as a model, or null when none exists.
 */
using Duoe.Model;

namespace Duoe.BLL
{
    public class bllGameServer
    {
        public M_GameServer GetModel(int id, bool cache)
        {
            return DbHelper.GetModel<M_GameServer>(cache, "SELECT * FROM GameServer WHERE ID=@p0", id);
        }
    }
}

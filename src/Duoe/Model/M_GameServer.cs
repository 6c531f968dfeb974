/*
 * Holds the GameServer columns serverID, GameLogin and payUrl, filled by matching column name.
 */
namespace Duoe.Model
{
    /// <summary>
    /// 游戏服务器（表 GameServer）
    /// </summary>
    public class M_GameServer
    {
        public int serverID { get; set; }
        public string GameLogin { get; set; }
        public string payUrl { get; set; }
    }
}

namespace Duoe.Model
{
    /// <summary>
    /// 充值订单（表 PayLog），IsOk 即 setok：0 未付，1 已付，2 已到游戏
    /// </summary>
    public class M_PayLog
    {
        public int PayLogID { get; set; }
        public string OrderID { get; set; }
        public int UserID { get; set; }
        public string UserName { get; set; }
        public int ServerID { get; set; }
        public decimal CMoney { get; set; }
        /// <summary>
        /// Set only through the setok alias in bllPayLog. Without it, this stays 0.
        /// </summary>
        public int IsOk { get; set; }
    }
}

/*
 * Reads and updates PayLog order rows through DbHelper.
 */
using Duoe.Model;

namespace Duoe.BLL
{
    public class bllPayLog
    {
        public M_PayLog GetModel(string orderId)
        {
            // setok is aliased to IsOk so that property gets filled; this read is never cached.
            return DbHelper.GetModel<M_PayLog>(false, "SELECT *, setok AS IsOk FROM PayLog WHERE OrderID=@p0", orderId);
        }
        /// <summary>
        /// UPDATE PayLog SET setSql WHERE keyField=keyValue
        /// </summary>
        public int UpDatePayLog(string setSql, string keyField, object keyValue)
        {
            // Only keyValue is bound; setSql and keyField enter the SQL text as given.
            return DbHelper.Execute("UPDATE PayLog SET " + setSql + " WHERE " + keyField + "=@p0", keyValue);
        }
    }
}

/*
 * Shape of an order posted by the ordering app: table, total and lines. PlaceOrder copies these
 * into Order and Ordered_Product rows and links items by item_name.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;


namespace OROTA.Models
{
    public class PaidOrder
    {
        public int table_no { get; set; }
        public int t_bill { get; set; }
        public List<placedItems> pi { get; set; }

    }
    public class placedItems
    {
        public string item_name { get; set; }
        public int item_qty { get; set; }
        public int qty_price { get; set; }
        public int item_id { get; set; }


    }


}

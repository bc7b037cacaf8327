using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;


namespace OROTA.Models
{
    public class PaidOrder
    {
        public int table_no;
        public int t_bill;
        public List<placedItems> pi;

    }
    public class placedItems
    {
        public string item_name;
        public int item_qty;
        public int qty_price;
        public int item_id;


    }


}

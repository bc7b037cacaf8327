/*
 * Order header with a table number, total bill and time. Its lines are the Ordered_Product rows
 * sharing its Order_id, and the constructor starts them empty.
 */
using System;
using System.Collections.Generic;

namespace OROTA.Models
{
    public partial class Order
    {
        public Order()
        {
            this.Ordered_Product = new HashSet<Ordered_Product>();
        }
    
        public int Order_id { get; set; }
        public Nullable<int> Table_No { get; set; }
        public Nullable<int> Total_Bill { get; set; }
        public Nullable<System.DateTime> Date_Time { get; set; }
    
        public virtual ICollection<Ordered_Product> Ordered_Product { get; set; }
    }
}

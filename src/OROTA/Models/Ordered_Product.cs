/*
 * One order line. Product_id stays null when PlaceOrder finds no Item with the ordered name, while
 * Product_Name and Price keep what was ordered.
 */
using System;

namespace OROTA.Models
{
    public partial class Ordered_Product
    {
        public int Id { get; set; }
        public Nullable<int> Product_id { get; set; }
        public string Product_Name { get; set; }
        public Nullable<int> Quantity { get; set; }
        public Nullable<int> Price { get; set; }
        public Nullable<int> Order_id { get; set; }
    
        public virtual Item Item { get; set; }
        public virtual Order Order { get; set; }
    }
}

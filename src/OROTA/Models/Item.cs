/*
 * Product entity. Price and Discount are nullable whole numbers. Cat_Name is stored beside Cat_Id,
 * so HomeController sets both whenever it assigns a category. The constructor starts
 * Ordered_Product empty.
 */
using System;
using System.Collections.Generic;

namespace OROTA.Models
{
    public partial class Item
    {
        public Item()
        {
            this.Ordered_Product = new HashSet<Ordered_Product>();
        }
    
        public int Product_id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<int> Price { get; set; }
        public Nullable<int> Discount { get; set; }
        public string image { get; set; }
        public Nullable<int> Cat_Id { get; set; }
        public string Cat_Name { get; set; }
    
        public virtual Category Category { get; set; }
        public virtual ICollection<Ordered_Product> Ordered_Product { get; set; }
    }
}

/*
 * Category entity with its items. The constructor starts Items as an empty set, so an item can be
 * added without a null check.
 */
using System.Collections.Generic;

namespace OROTA.Models
{
    public partial class Category
    {
        public Category()
        {
            this.Items = new HashSet<Item>();
        }
    
        public int Cat_Id { get; set; }
        public string Cat_Name { get; set; }
        public string Cat_Image { get; set; }
    
        public virtual ICollection<Item> Items { get; set; }
    }
}

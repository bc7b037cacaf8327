/*
 * Entity Framework context built from the connection string named HowdyEntities in configuration,
 * with one set per table. OnModelCreating throws UnintentionalCodeFirstException, so the context
 * works only with the model that connection string supplies and never builds one by Code First.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace OROTA.Models
{
    public partial class HowdyEntities : DbContext
    {
        public HowdyEntities()
            : base("name=HowdyEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<Admin> Admins { get; set; }
        public virtual DbSet<Category> Categories { get; set; }
        public virtual DbSet<Item> Items { get; set; }
        public virtual DbSet<Order> Orders { get; set; }
        public virtual DbSet<Ordered_Product> Ordered_Product { get; set; }
        public virtual DbSet<Review> Reviews { get; set; }
    }
}

/*
 * Entity Framework context over the login, item and cart sets, configured by the DatabaseEntities
 * connection string.
 */
namespace evvotor.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class DatabaseEntities : DbContext
    {
        public DatabaseEntities()
            : base("name=DatabaseEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throws if the model is built from code, so the mapping must come from the configured
            // model.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Login> Logins { get; set; }
        public DbSet<Item> Items { get; set; }
        public DbSet<Cart> Cart { get; set; }
    }
}

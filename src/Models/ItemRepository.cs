/*
 * Adds items through one context kept for the repository's lifetime.
 */
using System.Web;

namespace evvotor.Models
{
    public class ItemRepository : IItemRepository
    {
        private DatabaseEntities data = new DatabaseEntities();
        public void AddItem(Item obj)
        {
            data.Items.Add(obj);
            // Commits on every call.
            data.SaveChanges();
        }
    }
}

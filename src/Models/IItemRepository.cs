/*
 * Declares the contract for storing a new item record.
 */
using System.Web;

namespace evvotor.Models
{
    public interface IItemRepository
    {
        void AddItem(Item obj);
    }
}

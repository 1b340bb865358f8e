using System.Web;

namespace evvotor.Models
{
    public class Item
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int? Price { get; set; }
        public int? Quantity { get; set; }
        public string Category { get; set; }
        public string img { get; set; }
    }
}

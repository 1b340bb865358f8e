using Xunit;
using static evvotor.Tests.Site;

namespace evvotor.Tests
{
    [Collection("site")]
    public class CatalogueTests
    {
        [Fact]
        public void ListsSearchesAndFiltersItemsByCategory()
        {
            var client = Client();
            string chair = Unique("Chair"), lamp = Unique("Lamp");
            AddItem(chair, "Furniture", 40, 3);
            AddItem(lamp, "Lights", 15, 5);

            var index = Get(client, "Home/Index");
            Assert.Contains(chair, index);
            Assert.Contains("/images/" + lamp + ".png", index);
            Assert.Equal(new byte[] { 137, 80, 78, 71 }, client.GetByteArrayAsync("images/" + lamp + ".png").Result);

            var found = Get(client, "Home/Search?search=" + lamp.Substring(2));
            Assert.Contains(lamp, found);
            Assert.DoesNotContain(chair, found);
            Assert.DoesNotContain(chair, Get(client, "Item/FurnitureSearch?search=" + lamp));

            var lights = Get(client, "Item/Lights");
            Assert.Contains(lamp, lights);
            Assert.DoesNotContain(chair, lights);

            var all = Get(client, "Home/Furnitures");
            Assert.Contains(chair, all);
            Assert.Contains(lamp, all);
        }
    }
}

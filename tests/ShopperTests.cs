using System.Text.RegularExpressions;
using Xunit;
using static evvotor.Tests.Site;

namespace evvotor.Tests
{
    [Collection("site")]
    public class ShopperTests
    {
        [Fact]
        public void SignsUpSignsInAndOut()
        {
            var client = Client();
            string email = Unique("ann") + "@example.com", other = Unique("bob") + "@example.com";
            Assert.Equal("/Home/Login", Post(client, "Home/Register", "Username", "Ann", "email", email, "Password", "pw1", "ConfirmPassword", "pw1", "UserType", "Admin").Path);
            Assert.Equal("/Home/Signup", Post(client, "Home/Register", "Username", "Ann2", "email", email, "Password", "pw2", "ConfirmPassword", "pw2").Path);
            Assert.Equal("/Home/Signup", Post(client, "Home/Register", "Username", "Bob", "email", other, "Password", "pw1", "ConfirmPassword", "pw3").Path);
            Assert.Equal("/Home/Login", Post(client, "Home/signin", "email", email, "password", "pw2").Path);

            var signedIn = Post(client, "Home/signin", "email", email, "password", "pw1");
            Assert.Equal("/Home/Index", signedIn.Path);
            Assert.Contains("My cart", signedIn.Body);
            Assert.DoesNotContain("Add item", signedIn.Body);

            Assert.Contains("Sign up", Get(client, "Home/logout"));
            Assert.DoesNotContain("My cart", Get(client, "Home/Index"));
            Assert.Contains("<h2>Login", Get(client, "Home/ShowProfile"));
        }

        [Fact]
        public void ShowsAndUpdatesProfile()
        {
            var client = Client();
            var email = SignIn(client);
            var profile = Get(client, "Home/ShowProfile");
            Assert.Contains(email, profile);

            var other = Client();
            SignIn(other);
            var otherId = Regex.Match(Get(other, "Home/ViewProfile"), "name=\"Id\" value=\"(\\d+)\"").Groups[1].Value;
            var updated = Post(client, "Home/UpdateUserDetail", "Id", otherId, "Username", "Renamed", "Password", "new", "ConfirmPassword", "new");
            Assert.Equal("/Home/ShowProfile", updated.Path);
            Assert.Contains("Renamed", updated.Body);
            Assert.Equal("/Home/Index", Post(Client(), "Home/signin", "email", email, "password", "new").Path);
        }

        [Fact]
        public void AddsToCartWithinStockAndRemoves()
        {
            var client = Client();
            SignIn(client);
            var name = Unique("Rug");
            var id = AddItem(name, "Carpets", 7, 5);
            Assert.Contains(name, Get(client, "Item/AddtoCart/" + id));

            var cart = Post(client, "Item/ConfimCart", "id", id.ToString(), "quantity", "2");
            Assert.Equal("/Item/MyCart", cart.Path);
            Assert.Matches(name + "</td><td>7</td><td>2</td><td>14</td>", cart.Body);
            Assert.Matches(name + ".*>3 in stock", Get(client, "Home/Index"));

            foreach (var quantity in new[] { "4", "-1" })
                Assert.Contains("Quantity not Availble", Post(client, "Item/ConfimCart", "id", id.ToString(), "quantity", quantity).Body);
            var row = Regex.Matches(Get(client, "Item/MyCart"), "/Item/RemoveCart/(\\d+)");
            Assert.Single(row);

            Client().GetAsync("Item/RemoveCart/" + row[0].Groups[1].Value).Wait();
            Assert.Contains("No Data Found", Get(client, "Item/RemoveCart/" + row[0].Groups[1].Value));
        }

        [Fact]
        public void AddsToWishListAndRemoves()
        {
            var client = Client();
            SignIn(client);
            var name = Unique("Sofa");
            var id = AddItem(name, "Furniture", 90, 1);

            var wish = Get(client, "Item/AddtoWishList/" + id);
            Assert.Contains(name, wish);
            var remove = Regex.Match(wish, "/Item/RemoveWishList/\\d+").Value;
            Assert.Contains("No Data Found", Get(client, remove));
        }
    }
}

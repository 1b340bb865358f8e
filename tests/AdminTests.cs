using System.Text.RegularExpressions;
using Xunit;
using static evvotor.Tests.Site;

namespace evvotor.Tests
{
    [Collection("site")]
    public class AdminTests
    {
        [Fact]
        public void AddsEditsAndRemovesItems()
        {
            var client = Client();
            SignIn(client, "Admin");
            Assert.Contains("name=\"Category\"", Get(client, "Item/AddItem"));
            var name = Unique("Stool");
            var id = AddItem(name, "Furniture", 30, 2);
            var page = Unique("Page");
            Post(Client(), "Item/AddNewItem", "Name", page);
            Client().GetAsync("Item/RemoveItem/" + id).Wait();
            var index = Get(client, "Home/Index");
            Assert.Contains("/Item/EditItem/" + id, index);
            Assert.DoesNotContain(page, index);
            Assert.Contains(name, Get(client, "Item/EditItem/" + id));

            var renamed = Unique("Bench");
            Post(client, "Item/UpdateItemDetail", "Id", id.ToString(), "Name", renamed, "Description", "oak", "Price", "45");
            Assert.Matches(renamed + "</td><td>oak</td><td>45<", Get(client, "Home/Index"));

            Assert.DoesNotContain(renamed, Get(client, "Item/RemoveItem/" + id));
        }

        [Fact]
        public void AddsUpdatesAndDeletesUsers()
        {
            var client = Client();
            SignIn(client, "Admin");
            Assert.Contains("name=\"UserType\"", Get(client, "Admin/AddUser"));
            string email = Unique("cy") + "@example.com", changed = Unique("cy") + "@example.com";
            var users = Post(client, "Admin/Register", "Username", "Cy", "email", email, "Password", "pw", "ConfirmPassword", "pw", "UserType", "Admin");
            Assert.Equal("/Admin/ViewUser", users.Path);
            var id = Regex.Match(users.Body, email + "</td><td>Admin</td><td><a href=\"/Admin/UpdateUser/(\\d+)").Groups[1].Value;
            Assert.Contains(email, Get(client, "Admin/UpdateUser/" + id));

            Assert.Contains(changed, Post(client, "Admin/UpdateUserDetails", "Id", id, "Username", "Cy", "email", changed).Body);
            Assert.Contains("<h2>Login", Get(Client(), "Admin/DeleteUser/" + id));
            Assert.DoesNotContain(changed, Get(client, "Admin/DeleteUser/" + id));
        }

        [Fact]
        public void ShowsAboutAndContactPagesInTheLayout()
        {
            var client = Client();
            Assert.Matches("(?s)Furniture</a>.*About us", Get(client, "Home/About"));
            Assert.Matches("(?s)Furniture</a>.*Contact us</h2>", Get(client, "Home/ContactUs"));
        }
    }
}

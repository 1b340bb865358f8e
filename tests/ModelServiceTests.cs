using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using evvotor.Models;
using Xunit;

namespace evvotor.Tests
{
    // Runs the model services in process on a new database file made from the site's schema.
    public class ModelServiceTests
    {
        public ModelServiceTests()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            using (var connection = new SQLiteConnection("data source=" + Path.Combine(dir, "Database.db")))
            {
                connection.Open();
                new SQLiteCommand(File.ReadAllText("../../../../src/App_Data/Database.sql"), connection).ExecuteNonQuery();
            }
        }

        [Fact]
        public void SignsUpAndSignsInByNameAndPassword()
        {
            IUserRepository users = new UserRepository();
            users.signup(new Login { Username = "Ann", email = "ann@example.com", Password = "pw", UserType = "User" });
            Assert.Equal("ann@example.com", new UserRepository().signin("Ann", "pw").email);
            Assert.Null(users.signin("Ann", "wrong"));
        }

        [Fact]
        public void AddItemStoresTheItem()
        {
            new ItemRepository().AddItem(new Item { Name = "Lamp", Price = 3, Quantity = 1, Category = "Lights" });
            Assert.Equal("Lamp", new DatabaseEntities().Items.Single().Name);
        }
    }
}

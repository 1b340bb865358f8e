using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using evvotor.Models;
using Xunit;

namespace evvotor.Tests
{
    // Starts ./run.sh on its own port for the site's tests and stops it after them.
    public sealed class Site : IDisposable
    {
        private readonly Process run;

        public Site()
        {
            var start = new ProcessStartInfo("bash", "../../../../run.sh") { UseShellExecute = false };
            start.EnvironmentVariables["PORT"] = "8180";
            run = Process.Start(start);
            for (var tries = 0; ; tries++)
            {
                try { Get(Client(), ""); return; }
                catch when (tries < 120) { Thread.Sleep(1000); }
            }
        }

        public static HttpClient Client() => new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri("http://127.0.0.1:8180/") };

        public static string Unique(string name) => name + Guid.NewGuid().ToString("N").Substring(0, 8);

        public static string Get(HttpClient client, string path) => client.GetStringAsync(path).Result;

        public static (string Path, string Body) Post(HttpClient client, string path, params string[] fields)
        {
            var form = new MultipartFormDataContent();
            for (var i = 0; i < fields.Length; i += 2)
                if (fields[i] == "file") form.Add(new ByteArrayContent(new byte[] { 137, 80, 78, 71 }), "file", fields[i + 1]);
                else form.Add(new StringContent(fields[i + 1]), fields[i]);
            var response = client.PostAsync(path, form).Result;
            return (response.RequestMessage.RequestUri.AbsolutePath, response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result);
        }

        public static int AddItem(string name, string category, int price, int quantity)
        {
            var client = Client();
            SignIn(client, "Admin");
            Post(client, "Item/AddNewItem", "Name", name, "Price", price.ToString(), "Quantity", quantity.ToString(), "Category", category, "file", name + ".png");
            return int.Parse(Regex.Match(Get(client, ""), name + ".*?/Item/AddtoCart/(\\d+)").Groups[1].Value);
        }

        public static string SignIn(HttpClient client, string type = "User")
        {
            const string password = "secret";
            var email = Unique("user") + "@example.com";
            AppDomain.CurrentDomain.SetData("DataDirectory", Path.GetFullPath("../../../../src/App_Data"));
            new UserRepository().signup(new Login { Username = "Name", email = email, Password = password, UserType = type });
            Post(client, "Home/signin", "email", email, "password", password);
            return email;
        }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + run.Id).WaitForExit();
            run.WaitForExit(30000);
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }
}

using System.Web;

namespace evvotor.Models
{
    public class Login
    {
        public int Id { get; set; }
        public string Username { get; set; }
        public string email { get; set; }
        public string Password { get; set; }
        public string ConfirmPassword { get; set; }
        public string UserType { get; set; }
    }
}

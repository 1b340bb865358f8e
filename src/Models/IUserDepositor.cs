using System.Web;

namespace evvotor.Models
{
    public interface IUserDepositor
    {
         Login signin(string uname, string password);
         void signup(Login obj);
    }
}

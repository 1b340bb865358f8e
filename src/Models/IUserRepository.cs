/*
 * Contract for looking up a login by credentials and adding one.
 */
using System.Web;

namespace evvotor.Models
{
    public interface IUserRepository
    {
         Login signin(string uname, string password);
         void signup(Login obj);
    }
}

/*
 * Checks credentials against stored logins and adds new ones, through one context kept for the
 * repository's lifetime.
 */
using System;
using System.Linq;
using System.Web;

namespace evvotor.Models
{
    public class UserRepository : IUserRepository
    {
        DatabaseEntities data = new DatabaseEntities();
        public Login signin(string uname, string password)
        {
            try
            {
                // First throws when nothing matches, and the catch turns that, like any other
                // error, into null.
                return data.Logins.First(u => u.Username.Equals(uname) && u.Password.Equals(password));
            }
            catch {
                return null;
            }
        }
        public void signup(Login obj)
        { 
            data.Logins.Add(obj);
            data.SaveChanges();
        }
    }
}

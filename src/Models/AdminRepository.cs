using System.Web;

namespace evvotor.Models
{
    public class AdminRepository : IAdminRepository
    {
        public AdminRepository() { }
    }
}

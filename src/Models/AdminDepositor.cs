using System.Web;

namespace evvotor.Models
{
    public class AdminDepositor : IAdminDepositor
    {
        public AdminDepositor() { }
    }
}

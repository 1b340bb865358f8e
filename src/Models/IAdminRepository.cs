using System.Web;

namespace evvotor.Models
{
    public interface IAdminRepository
    {
    }
}

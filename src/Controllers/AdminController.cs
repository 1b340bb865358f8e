/*
 * Admin pages for managing user accounts in the Logins table: list, edit, create and delete. Every
 * action shares one DatabaseEntities context created per controller instance, and each write
 * redirects back to the user list.
 */
using evvotor.Models;
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace evvotor.Controllers
{
    [AdminOnly]
    public class AdminController : Controller
    {
        DatabaseEntities db = new DatabaseEntities();
        // GET: Admin
        public ActionResult Index()
        {

            return RedirectToAction("../Item/ViewItem");
        }

        public ActionResult ViewUser()
        {
            return View(db.Logins.ToList());
        }

        public ActionResult DeleteUser(int id)
        {
            // First throws when no login has this id, so an unknown id fails before anything is
            // deleted.
            Login Edit_Data = db.Logins.First(m => m.Id == id);
            db.Entry(Edit_Data).State = EntityState.Deleted;
            db.SaveChanges();
            // Cart rows are removed in a second save after the login is gone. Any exception here
            // is swallowed, so the user deletion stands even if this cleanup fails.
            try
            {
                db.Cart.RemoveRange(db.Cart.Where(m => m.userid == id));
                db.SaveChanges();
            }
            catch (Exception ex) { }
            
            return RedirectToAction("../Admin/ViewUser");
        }


        public ActionResult UpdateUser(int id)
        {
            Login Edit_Data = db.Logins.First(m => m.Id == id);
            return View(Edit_Data);
        }

        public ActionResult UpdateUserDetails(Login log)
        {
            // Only Username and email are copied from the posted form; the password and user type
            // stay as stored.
            Login Edit_Data = db.Logins.First(m => m.Id == log.Id);
            Edit_Data.Id = log.Id;
            Edit_Data.Username = log.Username;
            Edit_Data.email = log.email;
            db.Entry(Edit_Data).State = EntityState.Modified;
            db.SaveChanges();
            return RedirectToAction("../Admin/ViewUser");
        }
        
        public ActionResult AddUser()
        {


            return View();
        }

        public ActionResult Register(Login obj)
        {
            db.Logins.Add(obj);
            db.SaveChanges();
            return RedirectToAction("../Admin/ViewUser");
        }
    }
}

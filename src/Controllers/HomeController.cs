/*
 * Storefront and account actions: item listing and search, static pages, sign-in and sign-out,
 * profile viewing and editing, and self-registration. Sign-in puts the user's UserType in
 * Session["user"] and the id in Session["userId"]. Profile actions read that id back, and Register
 * reads the type to decide who may choose an account type.
 */
using evvotor.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace evvotor.Controllers
{
    public class HomeController : Controller
    {
        DatabaseEntities db = new DatabaseEntities();
        public ActionResult Index()
        {
            List<Item> items = new List<Item>();
            try
            {
                // Any database error leaves the list empty, so the page renders with no items
                // instead of failing.
                items = db.Items.ToList();
            }
            catch (Exception ex)
            {
            }
            return View(items);
        }
        public ActionResult Search(string search)
        {
            List<Item> items = new List<Item>();
            try
            {
                // Matches items whose Name contains the search text, e.g. "lamp" finds "Desk
                // lamp"; the results reuse the Index view.
                items = db.Items.Where(i => i.Name.Contains(search)).ToList();

            }
            catch (Exception ex)
            {
            }
            return View("Index",items);
        }

        public ActionResult Furnitures() {
            return View("Item/ViewItem");
        }
        public ActionResult Lights()
        {
            return View("Item/ViewItem");
        }
        public ActionResult Carpets()
        {
            return View("Item/ViewItem");
        }
        public ActionResult ContactUs()
        {
            return View();
        }
        public ActionResult About()
        {
            return View();
        }
        public ActionResult Login()
        {
            return View();
        }
        public ActionResult Signup()
        {
            return View();
        }

        public ActionResult logout()
        {
            // Clearing both session keys is what signs the user out, because the session checks in
            // this controller look only at these keys.
            Session["user"] = null;
            Session["userId"] = null;

            return Redirect("/Home/Login");
        }

        public ActionResult signin(string email,string password)
        {
            Login obj = null;
          try
          {

               // First throws when no login has both this email and password, which sends control
               // to the catch and back to the login page.
               obj = db.Logins.First(u => u.email.Equals(email) && u.Password.Equals(password));
            Session["user"] =  obj.UserType;
                Session["userId"] = obj.Id;
                return Redirect("/Home/Index");

            }
            catch (Exception ex)
          {
              return RedirectToAction("/Login");
          }


      }

        public ActionResult ShowProfile()
        {
            if (Session["userId"] == null) return Redirect("/Home/Login");
            var id = (int)Session["userId"];
            Login Edit_Data = db.Logins.First(m => m.Id == id);
            return View(Edit_Data);
        }

        public ActionResult ViewProfile()
        {
            if (Session["userId"] == null) return Redirect("/Home/Login");
            var id = (int)Session["userId"];
            Login Edit_Data = db.Logins.First(m => m.Id == id);
            return View(Edit_Data);
        }

        public ActionResult UpdateUserDetail(Login obj)
        {
            // The id comes from the session, not the form, so the signed-in user's own row is the
            // one updated whatever Id was posted.
            obj.Id = (int)Session["userId"];
            Login Edit_Data = db.Logins.First(m => m.Id == obj.Id);
            Edit_Data.Id = obj.Id;
            Edit_Data.Username = obj.Username;
            Edit_Data.Password = obj.Password;
            Edit_Data.ConfirmPassword = obj.ConfirmPassword;
            db.Entry(Edit_Data).State = EntityState.Modified;
            db.SaveChanges();
            return Redirect("/Home/ShowProfile");
        }



        public ActionResult Signup1()
        {
            return View();
        }

        public ActionResult Register(Login obj)
        {
            Login Edit_Data= null;
            // Mismatched passwords return to the signup page before the database is touched.
            if (obj.Password != obj.ConfirmPassword)
            {
                return Redirect("/Home/Signup");
            }
            try
            {
                // First throws when no login has this email, so the new-account path runs inside
                // the catch; an email that is found returns to signup.
                Edit_Data = db.Logins.First(u => u.email.Equals(obj.email));
                if (Edit_Data != null)
                {
                    return Redirect("/Home/Signup");
                }
            }
            catch (Exception ex)
            {


                if (Edit_Data == null)
                {
                    // A requested UserType is kept only when the current session belongs to an
                    // admin; otherwise, or when none is given, it becomes "User".
                    if (obj.UserType == null || !"Admin".Equals(Session["user"]))
                    {

                        obj.UserType = "User";
                    }
                    db.Logins.Add(obj);
                    db.SaveChanges();
                }
                else
                {
                    return Redirect("/Home/Signup");
                }
                // After the account is created, an admin goes back to the user list and anyone
                // else goes to the login page.
                if (Session["user"] != null)
                {
                    if (Session["user"].Equals("Admin"))
                    {

                        return Redirect("/Admin/ViewUser");
                    }
                    else
                    {
                        return Redirect("/Home/Login");

                    }
                }
                else
                {
                    return Redirect("/Home/Login");

                }

            }
            return Redirect("/Home/Signup");
        }
    }
}

/*
 * Item catalogue, shopping cart and wish list. Admin-marked actions add, edit and remove items.
 * Other actions list items by category and copy an item's name, image and price into a Cart row
 * for the session's user, marked by Type as "Cart" or "Wish". Confirming a cart entry takes the
 * ordered quantity off the item's stock before the Cart row is written.
 */
using evvotor.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace evvotor.Controllers
{
    public class ItemController : Controller
    {

        DatabaseEntities db = new DatabaseEntities();
        // GET: Item
        public ActionResult Index()
        {

            return View("ViewItem");
        }
        [AdminOnly]
        public ActionResult AddNewItem(Item item)
        {

            // Each uploaded file is saved under ~/images. item.img ends up holding the last file
            // name saved, and keeps its posted value when no file is sent or all are skipped.
            for (var i = 0; i < Request.Files.Count; ++i)
            {
                HttpPostedFileBase file = Request.Files[i];
                string fileName = Path.GetFileName(file.FileName);
                // The images directory is resolved to a full path without a trailing separator, so
                // it compares equal to GetDirectoryName of the target, which has none either.
                string imagesDir = Path.GetFullPath(Server.MapPath("~/images/")).TrimEnd(Path.DirectorySeparatorChar);
                string target = Path.GetFullPath(Path.Combine(imagesDir, fileName));
                // A file whose name resolves outside the images folder, e.g. one named "..", is
                // skipped and not saved; the comparison ignores case.
                if (!string.Equals(Path.GetDirectoryName(target), imagesDir, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                file.SaveAs(target);
                item.img = fileName;
            };



            db.Items.Add(item);
            db.SaveChanges();
            return RedirectToAction("../Item/ViewItem");
        }
        [AdminOnly]
        public ActionResult RemoveItem(int id)
        {
            Item Edit_Data = db.Items.First(m => m.Id == id);
            db.Entry(Edit_Data).State = EntityState.Deleted;
            db.SaveChanges();
            return RedirectToAction("../Item/ViewItem");
        }


        public ActionResult AddtoCart(int id)
        {
            Item Edit_Data = db.Items.First(m => m.Id == id);
            return View(Edit_Data);
        }

        public ActionResult AddtoWishList(int id)
        {
            // A visitor who is not signed in is sent to login before any wish-list row is written.
            if (Session["userId"] == null) return Redirect("/Home/Login");
            Item Edit_Data = db.Items.First(m => m.Id == id);
            Cart item = new Cart();
            item.userid = (int)Session["userId"];
            item.prodname = Edit_Data.Name;
            // A wish-list entry records quantity 1, so its Total equals the unit price.
            item.qunatity = 1;
            item.img = Edit_Data.img;
            item.price = Edit_Data.Price.Value;
            item.Total = Edit_Data.Price.Value;
            item.Type = "Wish";
            db.Cart.Add(item);
            db.SaveChanges();
            return Redirect("/Item/MyWishList");
        }


        public ActionResult MyWishList()
        {
            List<Cart> obj = new List<Cart>();
            try
            {
                // Unboxing a missing userId throws, and the catch turns that into an empty list
                // for visitors who are not signed in.
                int id = (int)Session["userId"];
                obj = db.Cart.Where(i => i.userid == id && i.Type.Equals("Wish")).ToList();
            }
            catch (Exception ex)
            {
            }
            return View("ViewCart",obj);

        }

        public ActionResult MyCart()
        {
            List<Cart> obj = new List<Cart>();
            try
            {
                int id = (int)Session["userId"];
                obj = db.Cart.Where(i => i.userid == id && i.Type.Equals("Cart")).ToList();
            }
            catch (Exception ex)
            {
            }

            return View("ViewCart", obj);
        }

        public ActionResult ConfimCart(int id, int quantity)
        {
            Item Edit_Data = db.Items.First(m => m.Id == id);
            // The order is accepted only for a positive quantity no larger than the stock. For
            // example, stock 5 and quantity 3 leaves stock 2, while quantity 6 is refused.
            if (quantity > 0 && Edit_Data.Quantity >= quantity && Edit_Data.Quantity != null)
            {
                Edit_Data.Quantity = Edit_Data.Quantity - quantity;
                db.Entry(Edit_Data).State = EntityState.Modified;
                db.SaveChanges();
                Cart item = new Cart();
                if (Session["userId"] != null)
                {
                    item.userid = (int)Session["userId"];
                }
                item.prodname = Edit_Data.Name;
                item.qunatity = quantity;
                item.price = Edit_Data.Price.Value;
                // Total is the unit price times the quantity, e.g. price 40 and quantity 3 gives
                // 120.
                item.Total = Edit_Data.Price.Value * quantity;
                item.img = Edit_Data.img;
                item.Type = "Cart";
                db.Cart.Add(item);
                db.SaveChanges();
                return Redirect("/Item/MyCart");

            }
            else
            {
                TempData["error"] = "Quantity not Availble";
            }

            return Redirect("/Item/AddtoCart/" + id);

        }

        public ActionResult ViewCart(List<Cart> list)
        {
            // A null list, e.g. when nothing binds, only changes the page title; the view still
            // receives null.
            if (list == null)
            {
                ViewBag.Title = "No Data Found";
            }
            return View(list);
        }

        public ActionResult AddItem()
        {
            return View();
        }
        public ActionResult EditItem(int id)
        {
            Item Edit_Data = db.Items.First(m => m.Id == id);
            return View(Edit_Data);
        }

        [AdminOnly]
        public ActionResult UpdateItemDetail(Item item)
        {
            Item Edit_Data = db.Items.First(m => m.Id == item.Id);
            // Only name, description and price are copied; category, stock and image stay as
            // stored.
            Edit_Data.Id = item.Id;
            Edit_Data.Name = item.Name;
            Edit_Data.Description = item.Description;
            Edit_Data.Price = item.Price;
            db.Entry(Edit_Data).State = EntityState.Modified;
            db.SaveChanges();
            return RedirectToAction("../Item/ViewItem");
        }

        /// <summary>
        /// Item listing lives on the home page, so the redirects to ViewItem in these controllers
        /// end at /Home/Index.
        /// </summary>
        public ActionResult ViewItem()
        {
            return Redirect("/Home/Index");
        }

        public List<Item> GetAll()
        {
            return db.Items.ToList();
        }
        public ActionResult FurnitureSearch(string search)
        {
            List<Item> items = new List<Item>();
            try
            {
                // Limits the name search to the Furniture category; a database error gives an
                // empty result, as in the other listings.
                items = db.Items.Where(i => i.Category.Equals("Furniture") && i.Name.Contains(search)).ToList();
            }
            catch (Exception ex)
            {
            }
            return View("Furnitures",items);
        }

        public ActionResult RemoveCart(int id)
        {
            var userid = (int?)Session["userId"];
            // Matching on the session user as well as the row id means a row owned by another user
            // is not found, and First then throws instead of deleting it.
            Cart Edit_Data = db.Cart.First(m => m.Id == id && m.userid == userid);
            db.Entry(Edit_Data).State = EntityState.Deleted;
            db.SaveChanges();
            return RedirectToAction("../Item/MyCart");
        }

        public ActionResult RemoveWishList(int id)
        {
            var userid = (int?)Session["userId"];
            Cart Edit_Data = db.Cart.First(m => m.Id == id && m.userid == userid);
            db.Entry(Edit_Data).State = EntityState.Deleted;
            db.SaveChanges();
            return RedirectToAction("../Item/MyWishList");
        }


        public ActionResult Carpets()
        {
            List<Item> items = new List<Item>();
            try
            {
                // Category strings must match exactly as stored: "Carpets" and "Lights" here, but
                // the singular "Furniture" for the furniture pages.
                items = db.Items.Where(i => i.Category.Equals("Carpets")).ToList();
            }
            catch (Exception ex)
            {
            }
            return View("Carpets",items);
        }


        public ActionResult Furnitures()
        {
            List<Item> items = new List<Item>();
            try
            {
                items = db.Items.Where(i => i.Category.Equals("Furniture")).ToList();
            }
            catch (Exception ex)
            {
            }
            return View("Furnitures", items);
        }
        public ActionResult Lights()
        {            
            List<Item> items = new List<Item>();
            try
            {
                items = db.Items.Where(i => i.Category.Equals("Lights")).ToList();

            }
            catch (Exception ex)
            {
            }
            return View("Lights",items);
        }


    }
}

/*
 * Admin pages for categories, products, orders and reviews. ApproveLogin stores the admin's name
 * in session, and OnActionExecuting redirects every action except login, logout and PlaceOrder to
 * Login while that name is absent. Uploaded files must pass IsImage. They are saved under
 * ~/images, and the entity stores a backslash path to the file. PlaceOrder receives a PaidOrder
 * from the ordering app and writes one Order plus one Ordered_Product per line.
 */
using OROTA.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Howdy.Controllers
{
    public class HomeController : Controller
    {

        /// <summary>
        /// MVC creates a controller per request, so this context and the entities it tracks last
        /// for a single request.
        /// </summary>
        HowdyEntities db = new HowdyEntities();
        /// <summary>
        /// Lower-case extensions only, because IsImage lowercases the uploaded extension before
        /// comparing.
        /// </summary>
        static readonly string[] imageTypes = { ".jpg", ".jpeg", ".png", ".gif" };

        /*Only the signed-in admin opens these pages; the ordering app places orders without signing in*/
        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var open = new[] { "Login", "ApproveLogin", "Logout", "PlaceOrder" };
            // The check goes by action name, so both UpdateProduct overloads need the session.
            // Setting Result stops the action from running and returns the redirect instead.
            if (Session["name"] == null && !open.Contains(filterContext.ActionDescriptor.ActionName))
                filterContext.Result = RedirectToAction("Login");
        }

        /*Only images are stored in the web-served images folder*/
        static bool IsImage(HttpPostedFileBase file)
        {
            // For example, "Dish.PNG" gives ".PNG", which is lowered to ".png" and passes. A name
            // without an extension fails, and a null file fails before FileName is read.
            return file != null && imageTypes.Contains(Path.GetExtension(file.FileName).ToLowerInvariant());
        }

        [HttpGet]
        public ActionResult Login()
        {
            return View();
        }
        [HttpGet]
        public ActionResult Welcome()
        {
            return View();
        }
        [HttpGet]
        public ActionResult Product()
        {
            return View(db.Categories.ToList());
        }
        [HttpGet]
        public ActionResult Category()
        {
            return View();
        }
        [HttpGet]
        public ActionResult OrderItems()
        {
            return View();
        }
        [HttpGet]
        public ActionResult Order()
        {
            return View(db.Orders.ToList());
        }
        [HttpGet]
        public ActionResult Reviews()
        {
            return View(db.Reviews.ToList());
        }
        [HttpGet]
        public ActionResult AllCategories()
        {
            return View(db.Categories.ToList());
        }
        [HttpGet]
        public ActionResult AllProducts()
        {
            return View(db.Items.ToList());
        }
        [HttpGet]
        public ActionResult UpdateProduct(int id)
        {
            // First throws InvalidOperationException when no item has this id, so an unknown id
            // ends in an error rather than an empty form.
            Item o = db.Items.First(it => it.Product_id == id);
            ViewBag.id = o.Product_id;
            return View(o);
        }
        [HttpGet]
        public ActionResult UpdateCategory(int id)
        {
            Category o = db.Categories.First(it => it.Cat_Id == id);
            ViewBag.id = o.Cat_Id;
            return View(o);
        }
        public ActionResult Logout()
        {
            // Removing name makes OnActionExecuting send every protected action back to Login.
            Session.Clear();
            return RedirectToAction("Login");
        }



        /*For fetching user and pass of admin from the website form's post request*/
        [HttpPost]
        public ActionResult ApproveLogin()
        {

            // First throws when no Admin row matches both the posted username and the password,
            // and the catch then redirects to Login.
            try
            {
                var uname = Request["user"];
                var pass = Request["pass"];

                Admin check = db.Admins.First(x => x.Username == uname && x.Password == pass);

                if (check != null)
                {
                    // The stored name is what OnActionExecuting checks to let the admin through.
                    Session["name"] = uname;

                    return View("Welcome");
                }
                else
                {
                    return RedirectToAction("Login");
                }

            }
            catch (Exception e)
            {
                return RedirectToAction("Login");
            }
        }



        [HttpPost]
        public ActionResult add_cat(HttpPostedFileBase file)
        {

            // If the upload is missing or is not an image, nothing is saved and the Category view
            // is shown again.
            if (IsImage(file))
            {

                // extract only the fielname
                var fileName = Path.GetFileName(file.FileName);
                // store the file inside ~/project folder(Img)
                var path = Path.Combine(Server.MapPath("~/images/Categories"), fileName);
                // SaveAs replaces any existing file with the same name in that folder.
                file.SaveAs(path);
                var Name = Request["cname"];
                // The posted code becomes Cat_Id, which other actions use to find the category.
                // int.Parse throws FormatException when the code is not numeric.
                var code = int.Parse(Request["code"]);
                Category c = new Category();
                c.Cat_Id = code;
                c.Cat_Name = Name;
                // The path is kept relative to the site root, for example
                // \images\Categories\soup.png for soup.png.
                c.Cat_Image = "\\images\\Categories\\" + fileName;
                db.Categories.Add(c);
                db.SaveChanges();
                return View("Category");
            }
            return View("Category");









        }
        
        [HttpPost]
        public ActionResult add_product(HttpPostedFileBase file)
        {

            if (IsImage(file))
            {

                // extract only the fielname
                var fileName = Path.GetFileName(file.FileName);
                // store the file inside ~/project folder(Img)
                var path = Path.Combine(Server.MapPath("~/images/products"), fileName);
                file.SaveAs(path);
                var Name = Request["pname"];
                var desc = Request["desc"];
                var price = int.Parse(Request["pcost"]);
                var discount = int.Parse(Request["dis"]);
                var op = Request["option"];
                // The category is matched by name, and First throws if no category has the chosen
                // name. Both its id and its name are copied onto the item.
                Category c = db.Categories.First(x => x.Cat_Name == op);

                Item p = new Item();
                p.Cat_Id = c.Cat_Id;
                p.Cat_Name = c.Cat_Name;
                p.Name = Name;
                p.Description = desc;
                p.Price = price;
                p.Discount = discount;
                p.image = "\\images\\products\\" + fileName;


                db.Items.Add(p);
                db.SaveChanges();



            }


            // Redirects to the Product form whether or not an item was saved.
            return RedirectToAction("Product");
        }
        public ActionResult DeleteProduct(int id)
        {
            Item p = db.Items.First(it => it.Product_id == id);
            db.Items.Remove(p);
            db.SaveChanges();
            return RedirectToAction("AllProducts", db.Items.ToList());


        }
        public ActionResult DeleteCategory(int id)
        {
            Category c = db.Categories.First(it => it.Cat_Id == id);
            // The category's items are removed in the same SaveChanges as the category, so no
            // remaining Item keeps this Cat_Id.
            List<Item> itemsOfCategory = db.Items.Where(q => q.Cat_Id == id).ToList();

            foreach (Item row in itemsOfCategory)
            {
                db.Items.Remove(row);
            }
            db.Categories.Remove(c);
            db.SaveChanges();
            return RedirectToAction("AllCategories", db.Categories.ToList());


        }
        [HttpPost]
        public ActionResult UpdateProduct(int code, HttpPostedFileBase file)
        {



            // A missing or non-image upload leaves fileName null, and the product then keeps its
            // current image path.
            var fileName = IsImage(file) ? Path.GetFileName(file.FileName) : null;
            if (fileName != null)
            {
                // store the file inside ~/project folder(Img)
                var path = Path.Combine(Server.MapPath("~/images/products"), fileName);
                file.SaveAs(path);
            }

            // Find looks up by key and checks entities already tracked by the context before
            // querying.
            Item p = db.Items.Find(code);
            var Name = Request["pname"];
            var desc = Request["desc"];
            var price = int.Parse(Request["pcost"]);
            var discount = int.Parse(Request["dis"]);
            var op = Request["option"];
            // The category is chosen again by name, so the item's Cat_Id and Cat_Name stay paired.
            Category c = db.Categories.First(x => x.Cat_Name == op);
            p.Cat_Id = c.Cat_Id;
            p.Cat_Name = c.Cat_Name;
            p.Name = Name;
            p.Description = desc;
            p.Price = price;
            p.Discount = discount;
            if (fileName != null)
                p.image = "\\images\\products\\" + fileName;

            // p is tracked, so this single SaveChanges writes all the changed fields together.
            db.SaveChanges();
            return View("AllProducts", db.Items.ToList());


        }
        [HttpPost]
        public ActionResult Update_Category(HttpPostedFileBase file, int id)
        {
            var Name = Request["cname"];

            Category c = db.Categories.Find(id);

            // The name is always replaced. The image changes only when a valid image was uploaded.
            c.Cat_Name = Name;

            if (IsImage(file))
            {

                // extract only the fielname
                var fileName = Path.GetFileName(file.FileName);
                // store the file inside ~/project folder(Img)
                var path = Path.Combine(Server.MapPath("~/images/Categories"), fileName);
                file.SaveAs(path);

                c.Cat_Image = "\\images\\Categories\\" + fileName;
            }
            db.SaveChanges();

            return View("AllCategories", db.Categories.ToList());

        }

        [HttpPost]
        public ActionResult CheckProduct(int p)
        {
            // Loads the lines whose Order_id equals p and shows them in the OrderItems view.
            List<Ordered_Product> objects = db.Ordered_Product.Where(x => x.Order_id == p).ToList();
            return View("OrderItems", objects);
        }

        [HttpPost]
        public ActionResult PlaceOrder(PaidOrder objct)
        {
            Order o = new Order();
            o.Table_No = objct.table_no;
            o.Total_Bill = objct.t_bill;
            db.Orders.Add(o);
            // The order is saved first so that o.Order_id holds its stored key before the lines
            // copy it.
            db.SaveChanges();
            Ordered_Product obj;
            Item v;
            foreach (var s in objct.pi)
            {
                obj = new Ordered_Product();
                obj.Order_id = o.Order_id;

                obj.Product_Name = s.item_name;
                obj.Quantity = s.item_qty;
                obj.Price = s.qty_price;
                // Each line is linked to the item with the same Name. No match leaves Product_id
                // null, and two items with that name make SingleOrDefault throw.
                v = db.Items.SingleOrDefault(x => x.Name == s.item_name);
                obj.Product_id = v?.Product_id;
                db.Ordered_Product.Add(obj);
                // Each line is saved on its own, so lines stored before a failure stay in the
                // database.
                db.SaveChanges();
            }

            // Returning null makes MVC send an empty response.
            return null;

        }
    }
}

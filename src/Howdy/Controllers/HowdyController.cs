/*
 * Web API endpoints for the ordering client: listing categories, storing reviews and placing
 * orders. All of them use one HowdyEntities context per controller instance.
 */
using OROTA.Models;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;

namespace Howdy.Controllers
{
    public class HowdyController : ApiController
    {


        HowdyEntities db = new HowdyEntities();


        /*access all categories and return them to the client*/
        public List<Category> GetCategories()
        {

            // Each result is a new Category holding only id, image and name. Its constructor gives
            // it an empty Items set, so no related items are serialized.
            List<Category> list_new = new List<Category>();
            List<Category> list = db.Categories.ToList();

            for (int i = 0; i < list.Count; i++)
            {
                list[i].Items = null;
            }
            Category cobj;
            for (int i = 0; i < list.Count; i++)
            {
                cobj = new Category();
                cobj.Cat_Id = list[i].Cat_Id;
                cobj.Cat_Image = list[i].Cat_Image;
                cobj.Cat_Name = list[i].Cat_Name;
                list_new.Add(cobj);
            }


            return list_new;
        }




       
        /// <summary>
        /// With no verb attribute and no Get-style prefix, Web API serves this action on POST.
        /// </summary>
        public void AddReviews([FromBody]Review rev)
        {
            db.Reviews.Add(rev);
            db.SaveChanges();


        }





        /// <summary>
        /// A simple string parameter is bound from the query string, then Json.NET turns it into an
        /// Order.
        /// </summary>
        public void PlaceOrder(string jsonOrder)
        {
            Order o = JsonConvert.DeserializeObject<Order>(jsonOrder);
            db.Orders.Add(o);
            db.SaveChanges();

        }

        // PUT api/<controller>/5
        public void Put(int id, [FromBody]string value)
        {
        }

        // DELETE api/<controller>/5
        public void Delete(int id)
        {
        }
    }
}

/*
 * Web API endpoints for items and orders. GET returns every item as a detached copy, and POST
 * saves an Order bound from the request body.
 */
using OROTA.Models;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;

namespace Howdy.Controllers
{
    public class ProductOrderController : ApiController
    {
        HowdyEntities db = new HowdyEntities();
        // GET api/<controller>

        public List<Item> Get()
        {
            // The copies carry every scalar field but no navigation data. The Item constructor
            // leaves Ordered_Product empty and Category null, so serialization stops at the item.
            List<Item> list_new = new List<Item>();
            List<Item> list = db.Items.ToList();

            for (int i = 0; i < list.Count; i++)
            {
                list[i].Ordered_Product = null;
            }
            Item pobj;
            for (int i = 0; i < list.Count; i++)
            {
                pobj = new Item();
                pobj.Cat_Id = list[i].Cat_Id;
                pobj.Cat_Name = list[i].Cat_Name;
                pobj.Description = list[i].Description;
                pobj.Discount = list[i].Discount;
                pobj.image = list[i].image;
                pobj.Name = list[i].Name;
                pobj.Price = list[i].Price;
                pobj.Product_id = list[i].Product_id;

                list_new.Add(pobj);
            }


            return list_new;

        }

        // GET api/<controller>/5
        public string Get(int id)
        {
            return "value";
        }

        // POST api/<controller>
        public void Post([FromBody] Order value)
        {
            // Add attaches the whole new graph, so any Ordered_Product lines posted inside the
            // Order are saved with it.
            db.Orders.Add(value);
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

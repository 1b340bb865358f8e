/*
 * Entity for one cart or wish-list line. Type tells the two apart, and the name, image and price
 * are copied from the item, with no item key kept.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace evvotor.Models
{
    public class Cart
    {
        public int Id { get; set; }
        public int userid { get; set; }
        public string prodname { get; set; }
        public int price { get; set; }
        public int qunatity { get; set; }
        public int Total { get; set; }

        public string Type { get; set; }
        public string img { get; set; }


    }
}

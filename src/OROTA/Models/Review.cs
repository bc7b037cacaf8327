/*
 * Review entity holding a username and free-text fields. HowdyController.AddReviews stores it as
 * posted.
 */
using System;

namespace OROTA.Models
{
    public partial class Review
    {
        public int Id { get; set; }
        public string Username { get; set; }
        public string Food { get; set; }
        public string Environment { get; set; }
        public string Service { get; set; }
        public string Experience { get; set; }
        public string Suggestions { get; set; }
    }
}

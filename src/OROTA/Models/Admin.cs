/*
 * Admin sign-in record. ApproveLogin matches Username and Password against the posted values.
 */
namespace OROTA.Models
{
    public partial class Admin
    {
        public int Id { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}

/*
 * Property-only account record: integer UID and Sex, login name and password as text, and profile
 * strings covering contact details, job, hobby, web address, image and remark.
 */
namespace GalsanoModel
{
    public class Users
    {
        public int UID { get; set; }
        public string UName { get; set; }
        public string Password { get; set; }
        public string FullName { get; set; }
        public int Sex { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string JobPosition { get; set; }
        public string hobby { get; set; }
        public string Url { get; set; }
        public string MSN { get; set; }
        public string QQ { get; set; }
        public string Image { get; set; }
        public string Remark { get; set; }
    }
}

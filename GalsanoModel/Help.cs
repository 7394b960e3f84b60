/*
 * Property-only pair of two strings, with no identifier or logic.
 */
namespace GalsanoModel
{
    public class Help
    {
        //名称
        public string Name { get; set; }
        //图标路径
        public string Icon { get; set; }
    }
}

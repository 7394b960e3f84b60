namespace GalsanoModel
{
    public class Help
    {
        //名称
        public string db1 { get; set; }
        //图标路径
        public string db2 { get; set; }
    }
}

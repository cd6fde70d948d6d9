namespace Web
{
    public class Global : System.Web.HttpApplication
    {
    }
}

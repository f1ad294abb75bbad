namespace Common
{
    public class DAL
    {
    }
}

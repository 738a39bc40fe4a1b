namespace torvatra.A_Hero__2
{
    using FairyGUI;

    public class A_Hero__2Binder
    {
        public static void BindAll()
        {
        }
    }
}

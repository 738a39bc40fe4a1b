// Small checks on strings.
public static class ToolBox
{
    public static class CheckFormation
    {
        /// <summary> 是否为整数 </summary>
        public static bool CheckInt(string p_str)
        {
            int t_value;
            return int.TryParse(p_str, out t_value);
        }
    }
}

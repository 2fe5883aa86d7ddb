namespace Extensions
{
    internal static class ObjectExtension
    {
        /// <summary>
        /// The object's text; null gives "".
        /// </summary>
        public static string Str(this object obj)
        {
            return obj?.ToString() ?? "";
        }
    }
}

namespace Calranex.Utility
{
    public static class QuerySafeExtension
    {
        /// <summary>
        /// Doubles the single quotes so the text can stand inside a quoted SQL string: "O'Neil" gives "O''Neil".
        /// </summary>
        public static string QuerySafe(this string pText)
        {
            return pText == null ? "" : pText.Replace("'", "''");
        }
    }
}

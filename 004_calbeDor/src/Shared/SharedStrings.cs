namespace Shared
{
    internal static class SharedStrings
    {
        public static string ServerName;

        public static string DatabaseName;

        /// <summary>
        /// Does nothing, so the fields keep whatever values they last held.
        /// </summary>
        internal static void Reset()
        {
        }

        /// <summary>
        /// Starts both fields off non-null until something assigns them.
        /// </summary>
        static SharedStrings()
        {
            ServerName = "";
            DatabaseName = "";
        }
    }
}

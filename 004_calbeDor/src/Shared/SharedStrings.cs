namespace Shared
{
    internal static class SharedStrings
    {
        public static string ServerName;

        public static string DatabaseName;

        // The SQL login, the counter's code and the stock picture folder, from the program's settings.
        public static string UserName, Password, TezgahKod, StokResimYolu;

        /// <summary>
        /// Does nothing, so the fields keep whatever values they last held.
        /// </summary>
        internal static void Reset()
        {
        }

        /// <summary>
        /// Starts the fields off non-null until something assigns them.
        /// </summary>
        static SharedStrings()
        {
            ServerName = "";
            DatabaseName = "";
            UserName = Password = TezgahKod = StokResimYolu = "";
        }
    }
}

/*
 * Holds process-wide static settings: database connection details that frmSplash fills in at
 * startup, plus application metadata. The static constructor sets each connection field to an
 * empty string, so they are never null before frmSplash writes them. AppTitle and ReleaseChannel
 * come from RuntimeHelper, and Version comes from Application.ProductVersion.
 */
using System;
using System.Windows.Forms;

namespace Information
{
	internal static class AppInfo
	{
		public static string ServerName;

		public static string DatabaseName;

		public static string UserName;

		public static string Password;

		public static string Domain;

		/// <summary>
		/// frmSplash_Load builds this from the four fields above, and every SqlConnection in the
		/// forms opens with it.
		/// </summary>
		public static string ConnectionString;

		public static string Extra;

		public static string AppTitle;

		public static string Author;

		public static string Company;

		public static string Copyright;

		public static string Version;

		public static string Description;

		public static string SupportEmail;

		public static string Website;

		public static string ReleaseChannel;

		public static int CurrentYear;

		internal static void Reset()
		{
		}

		private static bool Check()
		{
			return true;
		}

		static AppInfo()
		{
			ServerName = "";
			DatabaseName = "";
			UserName = "";
			Password = "";
			Domain = "";
			ConnectionString = "";
			Extra = "";
			AppTitle = RuntimeHelper.GetString(2932);
			Author = "";
			Company = "";
			Copyright = "";
			Version = Application.ProductVersion;
			Description = "";
			SupportEmail = "";
			Website = "";
			ReleaseChannel = RuntimeHelper.GetString(2956);
			// The year is read once, on first use of the class, so it keeps that value for the
			// rest of the run.
			CurrentYear = DateTime.Now.Year;
		}
	}
}

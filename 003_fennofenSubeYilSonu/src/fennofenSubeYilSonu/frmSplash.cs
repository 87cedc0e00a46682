/*
 * Shows a startup splash while reference data loads. On load it reads the connection settings from
 * the application config file, builds AppInfo.ConnectionString, and starts a worker thread that
 * loads TanimList. tmrBekleme keeps the splash up for 1.5 s, then tmrKontrol checks every 100 ms
 * whether the worker has finished. If an error was recorded in hata, it is shown and the splash
 * closes. Otherwise the splash hides and opens frmSubeYilSonu, and closing that form closes the
 * splash.
 */
using DevExpress.XtraEditors;
using Information;
using priraTia;
using telneLor;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace fennofenSubeYilSonu
{
	public partial class frmSplash : XtraForm
	{
		private Thread workerThread;

		private TanimList tanimList;

		private IContainer components;

		private System.Windows.Forms.Timer tmrKontrol;

		private System.Windows.Forms.Timer tmrBekleme;

		private Exception hata;

		public frmSplash()
		{
			Load += new EventHandler(frmSplash_Load);
			InitializeComponent();
		}

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			components = new Container();
			tmrKontrol = new System.Windows.Forms.Timer(components);
			tmrBekleme = new System.Windows.Forms.Timer(components);
			SuspendLayout();
			tmrKontrol.Interval = 100;
			tmrKontrol.Tick += new EventHandler(tmrKontrol_Tick);
			tmrBekleme.Interval = 1500;
			tmrBekleme.Tick += new EventHandler(tmrBekleme_Tick);
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(400, 200);
			FormBorderStyle = FormBorderStyle.None;
			Name = "frmSplash";
			StartPosition = FormStartPosition.CenterScreen;
			Text = AppInfo.AppTitle;
			ResumeLayout(false);
		}

		private void frmSplash_Load(object sender, EventArgs e)
		{
			string configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
			AppInfo.ServerName = AppConfig.ReadSetting(configFile, "ServerName");
			AppInfo.DatabaseName = AppConfig.ReadSetting(configFile, "DatabaseName");
			AppInfo.UserName = AppConfig.ReadSetting(configFile, "UserName");
			AppInfo.Password = AppConfig.ReadSetting(configFile, "Password");
			AppInfo.ConnectionString = "Data Source=" + AppInfo.ServerName + ";Initial Catalog=" + AppInfo.DatabaseName + ";User ID=" + AppInfo.UserName + ";Password=" + AppInfo.Password;
			workerThread = new Thread(new ThreadStart(VeriYukle));
			workerThread.Start();
			tmrBekleme.Start();
		}

		private void VeriYukle()
		{
			try
			{
				SqlConnection scn = new SqlConnection(AppInfo.ConnectionString);
				scn.Open();
				tanimList = new TanimList();
				// The load result's Error is stored, and null means success, which is what
				// tmrKontrol_Tick tests.
				hata = tanimList.Load(scn, null, "", "").Error;
				scn.Close();
			}
			catch (Exception ex)
			{
				// The exception is stored rather than rethrown, because an unhandled exception on
				// a worker thread ends the process; the UI thread reports it instead.
				hata = ex;
			}
		}

		// The splash stays up at least tmrBekleme's interval, then tmrKontrol waits for the worker.
		private void tmrBekleme_Tick(object sender, EventArgs e)
		{
			tmrBekleme.Stop();
			tmrKontrol.Start();
		}

		private void tmrKontrol_Tick(object sender, EventArgs e)
		{
			// While the worker runs, the tick just returns and fires again 100 ms later, so the UI
			// stays responsive.
			if (workerThread.IsAlive)
			{
				return;
			}
			// The timer is stopped before the message box is shown, so later ticks cannot open a
			// second box or a second form.
			tmrKontrol.Stop();
			if (hata != null)
			{
				MessageBox.Show(hata.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
				return;
			}
			Hide();
			frmSubeYilSonu frm = new frmSubeYilSonu();
			frm.FormClosed += new FormClosedEventHandler(frm_FormClosed);
			frm.Show();
		}

		private void frm_FormClosed(object sender, FormClosedEventArgs e)
		{
			Close();
		}

		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
	}
}

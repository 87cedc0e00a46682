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

		private System.Windows.Forms.Timer timer1;

		private System.Windows.Forms.Timer timer2;

		private Exception hata;

		public frmSplash()
		{
			// Load is wired before InitializeComponent, so the handler is attached before any
			// designer setup runs.
			Load += new EventHandler(frmSplash_Load);
			InitializeComponent();
		}

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			components = new Container();
			timer1 = new System.Windows.Forms.Timer(components);
			timer2 = new System.Windows.Forms.Timer(components);
			SuspendLayout();
			timer1.Interval = 100;
			timer1.Tick += new EventHandler(timer1_Tick);
			timer2.Interval = 1500;
			timer2.Tick += new EventHandler(timer2_Tick);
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
			timer2.Start();
		}

		private void VeriYukle()
		{
			try
			{
				SqlConnection scn = new SqlConnection(AppInfo.ConnectionString);
				scn.Open();
				tanimList = new TanimList();
				hata = tanimList.Load(scn, null, "", "").Error;
				scn.Close();
			}
			catch (Exception ex)
			{
				hata = ex;
			}
		}

		// The splash stays up at least timer2's interval, then timer1 waits for the worker.
		private void timer2_Tick(object sender, EventArgs e)
		{
			timer2.Stop();
			timer1.Start();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			if (workerThread.IsAlive)
			{
				return;
			}
			timer1.Stop();
			if (hata != null)
			{
				MessageBox.Show(hata.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
				return;
			}
			// Shown modeless: Başla is the form's CancelButton, which would end a dialog.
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
			// The base form is disposed in finally, so it is released even if disposing the
			// component container throws.
			try
			{
				bool flag = disposing && components != null;
				if (flag)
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

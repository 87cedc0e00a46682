using DevExpress.XtraEditors;
using telneLor;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

namespace fennofenSubeYilSonu
{
	public partial class frmSplash : XtraForm
	{
		private Thread workerThread;

		private TanimList tanimList;

		private IContainer components;

		private System.Windows.Forms.Timer timer1;

		private System.Windows.Forms.Timer timer2;

		public frmSplash()
		{
			// Load is wired before InitializeComponent, so the handler is attached before any
			// designer setup runs.
			Load += new EventHandler(frmSplash_Load);
			InitializeComponent();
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

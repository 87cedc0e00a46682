/*
 * Carries one warehouse's stock balances into the next year. On load it reads all StokDepo rows
 * ordered by Firma and Kod and fills cbFirma with the distinct company codes. Choosing a company
 * fills cbSube with that company's warehouse codes. The start button loads every StokDurum row
 * inside one transaction, rewrites the matching rows so their net quantity becomes the opening
 * input, and commits only if HataEkle logged no error. Errors are listed in the dtHatalar grid,
 * and DevirIslem.Sonuc receives the outcome.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Information;
using priraTia;
using telneLor;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace fennofenSubeYilSonu
{
	public partial class frmSubeYilSonu : XtraForm
	{
		private string firmaKodu;

		private int yil;

		private int yeniYil;

		private DataTable dtHatalar;

		private StokDepoList stokDepoList;

		private IContainer components;

		private ComboBoxEdit cbYil;

		private LabelControl lblYil;

		private ComboBoxEdit cbFirma;

		private LabelControl lblFirma;

		private SimpleButton btnBasla;

		private GridControl grdHatalar;

		private GridView gvHatalar;

		private GridColumn colSira;

		private GridColumn colTablo;

		private GridColumn colHata;

		private LabelControl lblSube;

		private ComboBoxEdit cbSube;

		public frmSubeYilSonu()
		{
			Load += new EventHandler(frmSubeYilSonu_Load);
			InitializeComponent();
			cbFirma.SelectedIndexChanged += new EventHandler(cbFirma_SelectedIndexChanged);
			btnBasla.Click += new EventHandler(btnBasla_Click);
		}

		private void frmSubeYilSonu_Load(object sender, EventArgs e)
		{
			SqlConnection scn = new SqlConnection(AppInfo.ConnectionString);
			scn.Open();
			stokDepoList = new StokDepoList();
			// The Firma ordering makes the loop below work: a company is added only when it
			// differs from the previous row's, so equal codes must be adjacent.
			stokDepoList.Load(scn, null, "", "Firma, Kod");
			scn.Close();
			string firma = "";
			foreach (StokDepo stokDepo in stokDepoList)
			{
				if (stokDepo.Firma != firma)
				{
					firma = stokDepo.Firma;
					cbFirma.Properties.Items.Add(firma);
				}
			}
			// Selects the first year entry, which InitializeComponent builds from a string
			// followed by the current year.
			cbYil.SelectedIndex = 0;
			dtHatalar = new DataTable();
			dtHatalar.Columns.Add(RuntimeHelper.GetString(2344), typeof(int));
			dtHatalar.Columns.Add(RuntimeHelper.GetString(2398), typeof(string));
			dtHatalar.Columns.Add(RuntimeHelper.GetString(2466), typeof(string));
			grdHatalar.DataSource = dtHatalar;
		}

		private void cbFirma_SelectedIndexChanged(object sender, EventArgs e)
		{
			cbSube.Properties.Items.Clear();
			foreach (StokDepo stokDepo in stokDepoList)
			{
				if (stokDepo.Firma == cbFirma.Text)
				{
					cbSube.Properties.Items.Add(stokDepo.Kod);
				}
			}
		}

		private void btnBasla_Click(object sender, EventArgs e)
		{
			firmaKodu = cbFirma.Text;
			// The year is the last four characters of cbYil's text, e.g. text ending in 2024 gives
			// yil 2024 and yeniYil 2025. Text shorter than four characters makes Substring throw.
			yil = int.Parse(cbYil.Text.Substring(cbYil.Text.Length - 4));
			yeniYil = yil + 1;
			dtHatalar.Rows.Clear();
			SqlConnection scn = new SqlConnection(AppInfo.ConnectionString);
			scn.Open();
			StokDepo stokDepo = new StokDepo(scn, null, firmaKodu, cbSube.Text);
			SqlTransaction trn = scn.BeginTransaction();
			StokDurumList stokDurumList = new StokDurumList();
			// All rows are loaded, and the loop below keeps only those whose Firma and DepoID
			// match the selected company and warehouse.
			HataEkle(stokDurumList.Load(scn, trn, "", "StokID"));
			int devredilen = 0;
			foreach (StokDurum stokDurum in stokDurumList)
			{
				if (stokDurum.Firma != firmaKodu || stokDurum.DepoID != stokDepo.ID)
				{
					continue;
				}
				devredilen++;
				// Worked example: ToplamGiris 120 and ToplamCikis 45 become ToplamGiris 75 and
				// ToplamCikis 0, so the remaining stock carries over as input dated 1 January of
				// yeniYil.
				stokDurum.ToplamGiris = stokDurum.ToplamGiris - stokDurum.ToplamCikis;
				stokDurum.ToplamCikis = 0;
				stokDurum.GuncellemeZamani = new DateTime(yeniYil, 1, 1);
				HataEkle(stokDurum.Save(scn, trn));
			}
			// Any logged error, from the load or from any save, rolls back every save, so the
			// transfer is all-or-nothing.
			if (dtHatalar.Rows.Count > 0)
			{
				trn.Rollback();
				MessageBox.Show("Devir yapılamadı.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				trn.Commit();
				DevirIslem.Sonuc = new ResultInfo(true, devredilen.ToString());
				MessageBox.Show(devredilen + " kayıt devredildi.", Text);
			}
			scn.Close();
		}

		private void HataEkle(ResultInfo resultInfo)
		{
			if (!resultInfo.Success)
			{
				// The row number is the current count plus one, giving 1, 2, 3 and so on. Sonuc
				// keeps the most recent failure.
				dtHatalar.Rows.Add(dtHatalar.Rows.Count + 1, "StokDurum", resultInfo.Info + " " + resultInfo.Error.Message);
				DevirIslem.Sonuc = resultInfo;
			}
		}

		[DebuggerStepThrough, DebuggerNonUserCode]
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmSubeYilSonu));
			cbYil = new ComboBoxEdit();
			lblYil = new LabelControl();
			cbFirma = new ComboBoxEdit();
			lblFirma = new LabelControl();
			btnBasla = new SimpleButton();
			grdHatalar = new GridControl();
			gvHatalar = new GridView();
			colSira = new GridColumn();
			colTablo = new GridColumn();
			colHata = new GridColumn();
			lblSube = new LabelControl();
			cbSube = new ComboBoxEdit();
			cbYil.Properties.BeginInit();
			cbFirma.Properties.BeginInit();
			((ISupportInitialize)grdHatalar).BeginInit();
			((ISupportInitialize)gvHatalar).BeginInit();
			cbSube.Properties.BeginInit();
			SuspendLayout();
			cbYil.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			cbYil.EditValue = "M 2 0 1 9";
			cbYil.Location = new Point(283, 278);
			cbYil.Name = "cbMAstab";
			cbYil.Properties.BeginUpdate();
			cbYil.Properties.Items.AddRange(new object[]
			{
				RuntimeHelper.GetString(2060) + DateTime.Now.Year,
				RuntimeHelper.GetString(1912) + (DateTime.Now.Year + 1)
			});
			cbYil.Properties.EndUpdate();
			cbYil.Size = new Size(84, 20);
			cbYil.TabIndex = 10;
			lblYil.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			lblYil.Location = new Point(282, 262);
			lblYil.Name = "Label1";
			lblYil.Size = new Size(76, 13);
			lblYil.TabIndex = 11;
			lblYil.Text = RuntimeHelper.GetString(2078);
			cbFirma.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			cbFirma.EditValue = "";
			cbFirma.Location = new Point(193, 278);
			cbFirma.Name = "cbFirma";
			cbFirma.Properties.BeginUpdate();
			cbFirma.Properties.EndUpdate();
			cbFirma.Size = new Size(84, 20);
			cbFirma.TabIndex = 12;
			lblFirma.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			lblFirma.Location = new Point(189, 262);
			lblFirma.Name = "Label2";
			lblFirma.Size = new Size(66, 13);
			lblFirma.TabIndex = 13;
			lblFirma.Text = RuntimeHelper.GetString(2090);
			btnBasla.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			btnBasla.BackColor = SystemColors.Control;
			btnBasla.BackgroundImage = (Image)componentResourceManager.GetObject(RuntimeHelper.GetString(2192));
			btnBasla.BackgroundImageLayout = ImageLayout.Stretch;
			btnBasla.Cursor = Cursors.Default;
			btnBasla.Font = new Font(RuntimeHelper.GetString(530), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 162);
			btnBasla.Location = new Point(375, 306);
			btnBasla.Name = "btnBasla";
			btnBasla.Size = new Size(134, 34);
			btnBasla.TabIndex = 15;
			btnBasla.Text = RuntimeHelper.GetString(2634);
			grdHatalar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			grdHatalar.Location = new Point(0, 0);
			grdHatalar.MainView = gvHatalar;
			grdHatalar.Name = "grdHatalar";
			grdHatalar.Size = new Size(517, 246);
			grdHatalar.TabIndex = 16;
			grdHatalar.ViewCollection.AddRange(new GridView[] { gvHatalar });
			gvHatalar.Columns.AddRange(new GridColumn[] { colSira, colTablo, colHata });
			gvHatalar.DetailHeight = 318;
			gvHatalar.GridControl = grdHatalar;
			gvHatalar.IndicatorWidth = 50;
			gvHatalar.OptionsBehavior.Editable = false;
			gvHatalar.OptionsBehavior.ReadOnly = true;
			gvHatalar.OptionsView.ColumnAutoWidth = false;
			gvHatalar.OptionsView.ShowGroupedColumns = false;
			gvHatalar.OptionsView.ShowGroupPanel = false;
			gvHatalar.OptionsView.ShowViewCaption = false;
			gvHatalar.ViewCaption = RuntimeHelper.GetString(2218);
			colSira.Caption = RuntimeHelper.GetString(2320);
			colSira.FieldName = RuntimeHelper.GetString(2344);
			colSira.Name = "olts";
			colSira.OptionsColumn.AllowEdit = false;
			colSira.Visible = true;
			colSira.VisibleIndex = 0;
			colSira.Width = 31;
			colTablo.Caption = RuntimeHelper.GetString(2370);
			colTablo.FieldName = RuntimeHelper.GetString(2398);
			colTablo.Name = "tblm";
			colTablo.OptionsColumn.AllowEdit = false;
			colTablo.Visible = true;
			colTablo.VisibleIndex = 1;
			colTablo.Width = 136;
			colHata.Caption = RuntimeHelper.GetString(1382);
			colHata.FieldName = RuntimeHelper.GetString(2466);
			colHata.Name = "hata";
			colHata.OptionsColumn.AllowEdit = false;
			colHata.Visible = true;
			colHata.VisibleIndex = 2;
			colHata.Width = 300;
			lblSube.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			lblSube.Location = new Point(375, 262);
			lblSube.Name = "Label3";
			lblSube.Size = new Size(28, 13);
			lblSube.TabIndex = 17;
			lblSube.Text = RuntimeHelper.GetString(2498);
			cbSube.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			cbSube.Location = new Point(375, 278);
			cbSube.Name = "cbSube";
			cbSube.Properties.BeginUpdate();
			cbSube.Properties.EndUpdate();
			cbSube.Size = new Size(134, 20);
			cbSube.TabIndex = 18;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(517, 347);
			Controls.Add(cbSube);
			Controls.Add(lblSube);
			Controls.Add(grdHatalar);
			Controls.Add(lblFirma);
			Controls.Add(lblYil);
			Controls.Add(cbFirma);
			Controls.Add(cbYil);
			Controls.Add(btnBasla);
			Icon = (Icon)componentResourceManager.GetObject(RuntimeHelper.GetString(2488));
			KeyPreview = true;
			Name = RuntimeHelper.GetString(2668);
			Text = RuntimeHelper.GetString(1342);
			cbYil.Properties.EndInit();
			cbFirma.Properties.EndInit();
			((ISupportInitialize)grdHatalar).EndInit();
			((ISupportInitialize)gvHatalar).EndInit();
			cbSube.Properties.EndInit();
			ResumeLayout(false);
			PerformLayout();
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

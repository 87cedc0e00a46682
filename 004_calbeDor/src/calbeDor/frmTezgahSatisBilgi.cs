/*
 * Shows the latest sale of one counter in a window and refreshes it on a timer. On Load, Yenile
 * reloads icerik and then the timer starts, after which each tick calls Yenile again. A successful
 * reload copies the item rows into the grid, empties the shared table and lays out the panels and
 * labels through Yerlestir, which also runs on every Resize. After a failed reload the labels keep
 * their old text, but icerik is already cleared, so a later Resize shows blank values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace calbeDor
{
    public partial class frmTezgahSatisBilgi : XtraForm
    {
        private string htmlYolu;

        private Icerik icerik;

        private DataTable kalemTablo;

        private IContainer components;

        private Timer tmrYenile;

        private PanelControl pnlSolUst;

        private LabelControl lblTezgah;

        private LabelControl lblTezgahIsim;

        private PanelControl pnlSolUstKutu;

        private PanelControl pnlGorselIsim;

        private WebBrowser wbIsim;

        private PanelControl pnlStokBilgi;

        private PanelControl pnlStokResim;

        private LabelControl lblStok;

        private LabelControl lblStokKod;

        private PanelControl pnlGridKutu;

        private DevExpress.XtraGrid.GridControl gridKalem;

        private DevExpress.XtraGrid.Views.Grid.GridView grvKalem;

        private GridColumn gclID;

        private GridColumn gclID1;

        private GridColumn gclID2;

        private PanelControl pnlOrtadaki;

        private PictureEdit pctStok;

        private LabelControl lblMiktar;

        private LabelControl lblCariTip;

        private LabelControl lblCariUnvan;

        private LabelControl lblCariKod;

        private LabelControl lblStokIsim;

        public void KalemTabloTemizle()
        {
            this.kalemTablo.Rows.Clear();
        }

        public void Yenile()
        {
            // Temizle must come first, so Guncelle takes fresh head values and Kalem loses the
            // previous rows.
            this.icerik.Temizle();
            if (this.icerik.Guncelle())
            {
                this.olustur();
                this.KalemTabloTemizle();
                // Sizes come from the form: at the 528x140 minimum, stokBilgiYukseklik =
                // round(16.8) = 17, yariGenislik = 264 and kolonTaban = round(112.2) = 112.
                int stokBilgiYukseklik = (int)Math.Round(this.Height * 0.12);
                int yariGenislik = (int)Math.Round(this.Width / 2.0);
                int kolonTaban = (int)Math.Round(yariGenislik * 0.85 / 2.0);
                if (this.gclID.IsGridColumn)
                {
                    // Integer division: at 528x140, (112 + 34) / 3 = 48.
                    this.gclID.Width = (kolonTaban + stokBilgiYukseklik * 2) / 3;
                    // The division stays integer before the times 3.0, so at 528x140 this is 48 *
                    // 3 = 144 rather than 146, and gclID2 gets the same 144.
                    this.gclID1.Width = (int)Math.Round((kolonTaban + stokBilgiYukseklik * 2) / 3 * 3.0);
                    this.gclID2.Width = this.gclID1.Width;
                }
            }
        }

        /// <summary>
        /// Runs only when the refresh succeeded.
        /// </summary>
        private void olustur()
        {
            // The copy is needed because Yenile empties kalemTablo right after this call, and the
            // grid keeps the copied rows.
            this.gridKalem.DataSource = this.kalemTablo.Copy();
            this.Yerlestir(this, EventArgs.Empty);
        }

        public frmTezgahSatisBilgi()
        {
            this.InitializeComponent();
            this.icerik = new Icerik();
            // This is the same object, so KalemTabloTemizle empties icerik's table too.
            this.kalemTablo = this.icerik.Kalem;
            this.Load += this.frmTezgahSatisBilgi_Load;
            this.tmrYenile.Tick += this.tmrYenile_Tick;
            // Each resize reruns Yerlestir, which also reloads the stock picture from disk.
            this.Resize += this.Yerlestir;
        }

        private void frmTezgahSatisBilgi_Load(object sender, EventArgs e)
        {
            this.Yenile();
            // The first refresh runs before the timer starts, so the window fills without waiting
            // 5000 ms.
            this.tmrYenile.Enabled = true;
        }

        private void tmrYenile_Tick(object sender, EventArgs e)
        {
            this.Yenile();
            // The timer stays on after each refresh; its 5000 ms interval is set in
            // InitializeComponent.
            this.tmrYenile.Enabled = true;
        }

        /// <summary>
        /// Lays out the panels from the window size and copies the current icerik values into the
        /// labels. At 528x140: stokBilgiYukseklik = 17, yariGenislik = 264, solUstGenislik =
        /// round(11.33) = 11 and pnlSolUstKutu's height round(7.33) = 7.
        /// </summary>
        private void Yerlestir(object sender, EventArgs e)
        {
            int stokBilgiYukseklik = (int)Math.Round(this.Height * 0.12);
            int yariGenislik = (int)Math.Round(this.Width / 2.0);
            int solUstGenislik = (int)Math.Round(stokBilgiYukseklik * 2 / 3.0);
            this.pnlStokBilgi.Width = yariGenislik;
            this.pnlStokBilgi.Height = stokBilgiYukseklik;
            this.pnlSolUst.Width = solUstGenislik;
            this.pnlSolUstKutu.Height = (int)Math.Round(solUstGenislik * 2 / 3.0);
            this.lblTezgah.Text = this.icerik.TezgahKod;
            this.lblTezgahIsim.Text = this.icerik.TezgahIsim;
            // gorselYukseklik = round(17 * 1.17) = 20. pnlGridKutu's width round(264 * 0.95 / 5) =
            // 50 is the same value as pnlOrtadaki's below.
            int gorselYukseklik = (int)Math.Round(this.pnlStokBilgi.Height * 1.17);
            this.pnlGridKutu.Width = (int)Math.Round(yariGenislik * 0.95 / 5.0);
            // At gorselYukseklik 20 this is round(2.5) = 2 under Math.Round's default to-even
            // rounding, and pnlGorselIsim gets round(6.67) = 7.
            this.pnlStokResim.Height = (int)Math.Round(gorselYukseklik / 8.0);
            this.pnlGorselIsim.Height = (int)Math.Round(gorselYukseklik / 3.0);
            this.lblStok.Text = "Stok";
            this.lblStokKod.Text = this.icerik.StokKod;
            // StokResim reads the picture file again on each layout pass; null leaves no
            // background image.
            this.pnlStokResim.BackgroundImage = this.icerik.StokResim();
            // The font size is the browser height divided by 5, rounded. The stock name goes into
            // the HTML as it is.
            this.wbIsim.DocumentText = "<b><p style =\"text-align:center;font-size:"
                + ((int)Math.Round(this.wbIsim.Height / 5.0)).ToString()
                + ";letter-spacing:0.2em;\">"
                + this.icerik.StokIsim
                + "</p></b>";
            int kolonTaban = (int)Math.Round(yariGenislik * 0.85 / 2.0);
            this.pnlOrtadaki.Width = (int)Math.Round(yariGenislik * 0.95 / 5.0);
            if (this.gclID.IsGridColumn)
            {
                this.gclID.Width = (kolonTaban + stokBilgiYukseklik * 2) / 3;
                this.gclID1.Width = (int)Math.Round((kolonTaban + stokBilgiYukseklik * 2) / 3 * 3.0);
                this.gclID2.Width = this.gclID1.Width;
            }
            // Height and width get the same value: at 528x140, (20 - (2 + 2 + 7)) * 0.9 = 8.1,
            // truncated to 8.
            this.pctStok.Height = (int)((gorselYukseklik - (Math.Round(gorselYukseklik / 8.0) + Math.Round(gorselYukseklik / 8.0) + Math.Round(gorselYukseklik / 3.0))) * 0.9);
            this.pctStok.Width = (int)((gorselYukseklik - (Math.Round(gorselYukseklik / 8.0) + Math.Round(gorselYukseklik / 8.0) + Math.Round(gorselYukseklik / 3.0))) * 0.9);
            this.lblStokIsim.Text = this.icerik.StokIsim;
            this.lblCariTip.Text = this.icerik.CariTip;
            this.lblCariUnvan.Text = this.icerik.CariUnvan;
            this.lblCariKod.Text = this.icerik.CariKod;
            // The three parts are aligned by padding: price plus "/" left-aligned in 27
            // characters, quantity and unit right-aligned in 18, then a space and the amount
            // right-aligned in 26.
            this.lblMiktar.Text = (this.icerik.Fiyat.ToString() + "/").PadRight(27);
            this.lblMiktar.Text = this.lblMiktar.Text + (this.Formatla(this.icerik.Miktar) + " " + this.icerik.Birim).PadLeft(18);
            this.lblMiktar.Text = this.lblMiktar.Text + " " + this.Formatla(this.icerik.Tutar).PadLeft(26);
        }

        private void IlkYukle()
        {
            // Runs the same steps as the Load handler: one refresh, then the timer on.
            this.frmTezgahSatisBilgi_Load(this, EventArgs.Empty);
        }

        private string Formatla(double deger)
        {
            // Two decimals with group separators from the current culture, e.g. 1234.5 gives
            // 1,234.50 where the culture uses "," and ".".
            return deger.ToString("#,##0.00");
        }

        /// <summary>
        /// Builds and docks the controls; MinimumSize 528x140 is the size the worked numbers
        /// assume.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlOrtadaki = new PanelControl();
            this.pnlSolUst = new PanelControl();
            this.lblTezgah = new LabelControl();
            this.lblTezgahIsim = new LabelControl();
            this.pnlSolUstKutu = new PanelControl();
            this.pnlGorselIsim = new PanelControl();
            this.wbIsim = new WebBrowser();
            this.pnlStokBilgi = new PanelControl();
            this.pnlStokResim = new PanelControl();
            this.lblStok = new LabelControl();
            this.lblStokKod = new LabelControl();
            this.pnlGridKutu = new PanelControl();
            this.gridKalem = new DevExpress.XtraGrid.GridControl();
            this.grvKalem = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gclID = new GridColumn();
            this.gclID1 = new GridColumn();
            this.gclID2 = new GridColumn();
            this.pctStok = new PictureEdit();
            this.lblMiktar = new LabelControl();
            this.lblCariTip = new LabelControl();
            this.lblCariUnvan = new LabelControl();
            this.lblCariKod = new LabelControl();
            this.lblStokIsim = new LabelControl();
            this.components = new Container();
            this.tmrYenile = new Timer(this.components);
            ((ISupportInitialize)this.pnlOrtadaki).BeginInit();
            this.pnlOrtadaki.SuspendLayout();
            ((ISupportInitialize)this.pnlSolUst).BeginInit();
            this.pnlSolUst.SuspendLayout();
            ((ISupportInitialize)this.pnlSolUstKutu).BeginInit();
            this.pnlSolUstKutu.SuspendLayout();
            ((ISupportInitialize)this.pnlGorselIsim).BeginInit();
            this.pnlGorselIsim.SuspendLayout();
            ((ISupportInitialize)this.pnlStokBilgi).BeginInit();
            this.pnlStokBilgi.SuspendLayout();
            ((ISupportInitialize)this.pnlStokResim).BeginInit();
            this.pnlStokResim.SuspendLayout();
            ((ISupportInitialize)this.pnlGridKutu).BeginInit();
            this.pnlGridKutu.SuspendLayout();
            ((ISupportInitialize)this.gridKalem).BeginInit();
            ((ISupportInitialize)this.grvKalem).BeginInit();
            ((ISupportInitialize)this.pctStok.Properties).BeginInit();
            SuspendLayout();
            pnlOrtadaki.Controls.Add(pnlGridKutu);
            pnlOrtadaki.Controls.Add(pnlStokBilgi);
            pnlOrtadaki.Dock = DockStyle.Left;
            pnlOrtadaki.Location = new Point(0, 0);
            pnlOrtadaki.Name = "PnlOrtadaki";
            pnlOrtadaki.Size = new Size(320, 140);
            pnlOrtadaki.TabIndex = 12;
            pnlSolUst.Controls.Add(lblTezgahIsim);
            pnlSolUst.Controls.Add(lblTezgah);
            pnlSolUst.Dock = DockStyle.Top;
            pnlSolUst.Location = new Point(0, 0);
            pnlSolUst.Name = "pnlSolUst";
            pnlSolUst.Size = new Size(93, 44);
            pnlSolUst.TabIndex = 0;
            lblTezgah.Appearance.BackColor = Color.RoyalBlue;
            lblTezgah.Appearance.ForeColor = Color.White;
            lblTezgah.Appearance.Options.UseBackColor = true;
            lblTezgah.Appearance.Options.UseForeColor = true;
            lblTezgah.AutoEllipsis = true;
            lblTezgah.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblTezgah.Dock = DockStyle.Top;
            lblTezgah.ImageAlignment = StringAlignment.Center;
            lblTezgah.Location = new Point(2, 2);
            lblTezgah.Name = "lblTezgah";
            lblTezgah.Size = new Size(89, 33);
            lblTezgah.TabIndex = 11;
            lblTezgah.Text = "....";
            lblTezgahIsim.Appearance.Options.UseFont = true;
            lblTezgahIsim.Appearance.Options.UseTextOptions = true;
            lblTezgahIsim.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            lblTezgahIsim.AutoEllipsis = true;
            lblTezgahIsim.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblTezgahIsim.Dock = DockStyle.Fill;
            lblTezgahIsim.Location = new Point(2, 35);
            lblTezgahIsim.Name = "lblTezgahIsim";
            lblTezgahIsim.Size = new Size(89, 7);
            lblTezgahIsim.TabIndex = 12;
            pnlSolUstKutu.Controls.Add(pnlSolUst);
            pnlSolUstKutu.Dock = DockStyle.Left;
            pnlSolUstKutu.Location = new Point(0, 0);
            pnlSolUstKutu.Name = "pnlSolUstKutu";
            pnlSolUstKutu.Size = new Size(93, 140);
            pnlSolUstKutu.TabIndex = 11;
            pnlGorselIsim.Controls.Add(wbIsim);
            pnlGorselIsim.Controls.Add(pnlStokResim);
            pnlGorselIsim.Dock = DockStyle.Bottom;
            pnlGorselIsim.Location = new Point(2, 94);
            pnlGorselIsim.Name = "PnlGorselIsim";
            pnlGorselIsim.Size = new Size(85, 44);
            pnlGorselIsim.TabIndex = 1;
            wbIsim.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            wbIsim.Dock = DockStyle.Fill;
            wbIsim.Location = new Point(2, 17);
            wbIsim.Name = "wbIsim";
            wbIsim.ScriptErrorsSuppressed = true;
            wbIsim.Size = new Size(81, 25);
            wbIsim.TabIndex = 6;
            pnlStokBilgi.Controls.Add(pnlGorselIsim);
            pnlStokBilgi.Controls.Add(lblStokKod);
            pnlStokBilgi.Controls.Add(lblStok);
            pnlStokBilgi.Dock = DockStyle.Bottom;
            pnlStokBilgi.Location = new Point(93, 96);
            pnlStokBilgi.Name = "pnlStokBilgi";
            pnlStokBilgi.Size = new Size(89, 44);
            pnlStokBilgi.TabIndex = 1;
            pnlStokResim.BackColor = Color.Transparent;
            pnlStokResim.BackgroundImageLayout = ImageLayout.Zoom;
            pnlStokResim.Dock = DockStyle.Bottom;
            pnlStokResim.Location = new Point(2, 29);
            pnlStokResim.Name = "pnlStokResim";
            pnlStokResim.Size = new Size(85, -13);
            pnlStokResim.TabIndex = 8;
            lblStok.Appearance.BackColor = Color.RoyalBlue;
            lblStok.Appearance.ForeColor = Color.White;
            lblStok.Appearance.Options.UseBackColor = true;
            lblStok.Appearance.Options.UseForeColor = true;
            lblStok.AutoEllipsis = true;
            lblStok.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblStok.Dock = DockStyle.Top;
            lblStok.ImageAlignment = StringAlignment.Center;
            lblStok.Location = new Point(2, 2);
            lblStok.Name = "lblStok";
            lblStok.Size = new Size(85, 15);
            lblStok.TabIndex = 11;
            lblStok.Text = "Stok";
            lblStokKod.AppearancePrint.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            lblStokKod.AutoEllipsis = true;
            lblStokKod.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblStokKod.Dock = DockStyle.Top;
            lblStokKod.ImageAlignment = StringAlignment.Center;
            lblStokKod.Location = new Point(2, 17);
            lblStokKod.Name = "lblStokKod";
            lblStokKod.Size = new Size(85, 16);
            lblStokKod.TabIndex = 12;
            pnlGridKutu.Controls.Add(gridKalem);
            pnlGridKutu.Dock = DockStyle.Right;
            pnlGridKutu.Location = new Point(418, 0);
            pnlGridKutu.Name = "GridKutu";
            pnlGridKutu.Size = new Size(110, 140);
            pnlGridKutu.TabIndex = 1;
            gridKalem.Location = new Point(2, 2);
            gridKalem.MainView = grvKalem;
            gridKalem.Name = "gridKalem";
            gridKalem.Size = new Size(108, 136);
            gridKalem.TabIndex = 0;
            gridKalem.ViewCollection.AddRange(new BaseView[] { grvKalem });
            grvKalem.Columns.AddRange(new GridColumn[] { gclID, gclID1, gclID2 });
            grvKalem.GridControl = gridKalem;
            grvKalem.Name = "grvKalem";
            gclID.AppearanceCell.Options.UseTextOptions = true;
            gclID.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            gclID.Caption = "ID";
            gclID.DisplayFormat.FormatString = "n2";
            gclID.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gclID.FieldName = "ID";
            gclID.Name = "gclID";
            gclID.OptionsColumn.AllowEdit = false;
            gclID.Visible = true;
            gclID.VisibleIndex = 0;
            gclID1.AppearanceCell.Options.UseTextOptions = true;
            gclID1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            gclID1.Caption = "Geçmiþ";
            gclID1.DisplayFormat.FormatString = "n2";
            gclID1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gclID1.FieldName = "ID1";
            gclID1.Name = "gclID1";
            gclID1.OptionsColumn.AllowEdit = false;
            gclID1.Visible = true;
            gclID1.VisibleIndex = 1;
            gclID2.AppearanceCell.Options.UseTextOptions = true;
            gclID2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            gclID2.Caption = "Caputa";
            gclID2.DisplayFormat.FormatString = "n2";
            gclID2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gclID2.FieldName = "ID2";
            gclID2.Name = "gcID2";
            gclID2.OptionsColumn.AllowEdit = false;
            gclID2.Visible = true;
            gclID2.VisibleIndex = 2;
            pctStok.Cursor = Cursors.No;
            pctStok.Location = new Point(125, 21);
            pctStok.Name = "PctStok";
            pctStok.Properties.AllowFocused = false;
            pctStok.Properties.ErrorImageAlignment = DevExpress.XtraEditors.Controls.ImageAlignment.Default;
            pctStok.Size = new Size(86, 50);
            pctStok.TabIndex = 13;
            lblMiktar.Appearance.BackColor = Color.RoyalBlue;
            lblMiktar.Appearance.ForeColor = Color.White;
            lblMiktar.Appearance.Options.UseBackColor = true;
            lblMiktar.Appearance.Options.UseForeColor = true;
            lblMiktar.AutoEllipsis = true;
            lblMiktar.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblMiktar.Dock = DockStyle.Bottom;
            lblMiktar.Location = new Point(0, 89);
            lblMiktar.Name = "lblMiktarUCAF";
            lblMiktar.Size = new Size(320, 10);
            lblMiktar.TabIndex = 15;
            lblMiktar.Tag = "0123";
            lblMiktar.Text = "0";
            lblCariTip.Appearance.BackColor = Color.RoyalBlue;
            lblCariTip.Appearance.ForeColor = Color.White;
            lblCariTip.Appearance.Options.UseBackColor = true;
            lblCariTip.Appearance.Options.UseForeColor = true;
            lblCariTip.AutoEllipsis = true;
            lblCariTip.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblCariTip.Dock = DockStyle.Fill;
            lblCariTip.Location = new Point(2, 17);
            lblCariTip.Name = "lblCariTip";
            lblCariTip.Size = new Size(204, 17);
            lblCariTip.TabIndex = 12;
            lblCariTip.Tag = "Cari Tipi";
            lblCariTip.Text = "-";
            lblCariUnvan.Appearance.BackColor = Color.RoyalBlue;
            lblCariUnvan.Appearance.ForeColor = Color.White;
            lblCariUnvan.Appearance.Options.UseBackColor = true;
            lblCariUnvan.Appearance.Options.UseForeColor = true;
            lblCariUnvan.AutoEllipsis = true;
            lblCariUnvan.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblCariUnvan.Dock = DockStyle.Bottom;
            lblCariUnvan.Location = new Point(2, 34);
            lblCariUnvan.Name = "lblCariUnvan";
            lblCariUnvan.Size = new Size(204, 13);
            lblCariUnvan.TabIndex = 13;
            lblCariKod.Appearance.BackColor = Color.RoyalBlue;
            lblCariKod.Appearance.ForeColor = Color.White;
            lblCariKod.Appearance.Options.UseBackColor = true;
            lblCariKod.Appearance.Options.UseForeColor = true;
            lblCariKod.AutoEllipsis = true;
            lblCariKod.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblCariKod.Dock = DockStyle.Top;
            lblCariKod.ImageAlignment = StringAlignment.Center;
            lblCariKod.Location = new Point(2, 2);
            lblCariKod.Name = "lblCariKod";
            lblCariKod.Size = new Size(204, 15);
            lblCariKod.TabIndex = 11;
            lblCariKod.Tag = "Cari Kod";
            lblCariKod.Text = "-";
            lblStokIsim.Appearance.BackColor = Color.RoyalBlue;
            lblStokIsim.Appearance.ForeColor = Color.White;
            lblStokIsim.Appearance.Options.UseBackColor = true;
            lblStokIsim.Appearance.Options.UseForeColor = true;
            lblStokIsim.AutoEllipsis = true;
            lblStokIsim.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblStokIsim.Dock = DockStyle.Bottom;
            lblStokIsim.ImageAlignment = StringAlignment.Center;
            lblStokIsim.Location = new Point(2, 30);
            lblStokIsim.Name = "lblStokIsim";
            lblStokIsim.Size = new Size(204, 4);
            lblStokIsim.TabIndex = 0;
            lblStokIsim.Text = "   ";
            tmrYenile.Interval = 5000;
            AutoScaleDimensions = new SizeF(6f, 13f);
            BackColor = Color.FromArgb(252, 248, 227);
            ClientSize = new Size(528, 140);
            Controls.Add(pctStok);
            Controls.Add(lblCariTip);
            Controls.Add(pnlOrtadaki);
            Controls.Add(lblMiktar);
            Controls.Add(lblCariUnvan);
            Controls.Add(lblCariKod);
            Controls.Add(lblStokIsim);
            Controls.Add(pnlSolUstKutu);
            ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(528, 140);
            Name = "Form1";
            ((ISupportInitialize)pnlOrtadaki).EndInit();
            pnlOrtadaki.ResumeLayout(false);
            ((ISupportInitialize)pnlSolUst).EndInit();
            pnlSolUst.ResumeLayout(false);
            ((ISupportInitialize)pnlSolUstKutu).EndInit();
            pnlSolUstKutu.ResumeLayout(false);
            ((ISupportInitialize)pnlGorselIsim).EndInit();
            pnlGorselIsim.ResumeLayout(false);
            ((ISupportInitialize)pnlStokBilgi).EndInit();
            pnlStokBilgi.ResumeLayout(false);
            pnlStokBilgi.PerformLayout();
            ((ISupportInitialize)pnlStokResim).EndInit();
            pnlStokResim.ResumeLayout(false);
            ((ISupportInitialize)pnlGridKutu).EndInit();
            pnlGridKutu.ResumeLayout(false);
            ((ISupportInitialize)gridKalem).EndInit();
            ((ISupportInitialize)grvKalem).EndInit();
            ((ISupportInitialize)pctStok.Properties).EndInit();
            ((ISupportInitialize)pctStok).EndInit();
            ResumeLayout(false);
        }
    }
}

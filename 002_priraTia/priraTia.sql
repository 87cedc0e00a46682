-- Schema of the priraTia database: the tables that the priraTia classes and their SQL read or write.

CREATE TABLE Arsiv (
	ID bigint NULL,
	Modul nvarchar(50) NOT NULL,
	NesneTipi nvarchar(50) NOT NULL,
	NesneID bigint NOT NULL,
	VeriTipi nvarchar(50) NOT NULL,
	SiraNo int NOT NULL,
	Veri varbinary(max) NULL,
	DosyaIsmi nvarchar(250) NULL,
	Aciklama nvarchar(250) NULL,
	TaslakKodu nvarchar(50) NULL,
	TaslakIsmi nvarchar(100) NULL,
	KayitZamani datetime NULL,
	KullaniciID bigint NULL,
	PRIMARY KEY (Modul, NesneTipi, NesneID, VeriTipi, SiraNo)
);

CREATE TABLE EvrakDizayn (
	DizaynKodu nvarchar(50) NOT NULL,
	EvrakTip nvarchar(50) NULL,
	EvrakTaslak nvarchar(max) NULL,
	PRIMARY KEY (DizaynKodu)
);

CREATE TABLE EvrakKalem (
	EvrakTip nvarchar(20) NOT NULL,
	EvrakTarih datetime NOT NULL,
	EvrakSeriNo nvarchar(20) NOT NULL,
	SatirNo int NOT NULL,
	SatirTip int NULL,
	DepoID bigint NULL,
	KarsiDepoID bigint NULL,
	StokID bigint NULL,
	BayatStok bit NULL,
	StokKod nvarchar(50) NULL,
	StokIsim nvarchar(250) NULL,
	GC nvarchar(1) NULL,
	Aciklama nvarchar(50) NULL,
	Miktar1 float NULL,
	Birim1 nvarchar(15) NULL,
	Miktar2 float NULL,
	Birim2 nvarchar(15) NULL,
	HesapBirim2 bit NULL,
	ParaBirimi nvarchar(20) NULL,
	Kur float NULL,
	Fiyat float NULL,
	DFiyat float NULL,
	NetTutar float NULL,
	DNetTutar float NULL,
	IskontoYuzde float NULL,
	IskontoTutar float NULL,
	DIskontoTutar float NULL,
	MatrahTutar float NULL,
	DMatrahTutar float NULL,
	KDVYuzde float NULL,
	KDVDahil bit NULL,
	KDVTutar float NULL,
	DKDVTutar float NULL,
	TevkifatKod int NULL,
	TevkifatPay int NULL,
	TevkifatPayda int NULL,
	TevkifatAciklama nvarchar(50) NULL,
	TevkifatTutar float NULL,
	DTevkifatTutar float NULL,
	Tutar float NULL,
	DTutar float NULL,
	IrsaliyeID bigint NULL,
	FaturaID bigint NULL,
	TSEGID bigint NULL,
	KaynakTip nvarchar(20) NULL,
	KaynakID bigint NULL,
	StokHareketID bigint NULL,
	CariID bigint NULL,
	Marka nvarchar(50) NULL,
	Kod1 nvarchar(50) NULL,
	Kod2 nvarchar(50) NULL,
	Kod3 nvarchar(50) NULL,
	Kod4 nvarchar(50) NULL,
	VadeTarihi datetime NULL,
	TeslimZamani datetime NULL,
	TeslimSevkNo int NULL,
	IslemID bigint NULL,
	IslemKNo int NULL,
	StokKriter1 nvarchar(50) NULL,
	StokKriter2 nvarchar(50) NULL,
	StokKriter3 nvarchar(50) NULL,
	StokKriter4 nvarchar(50) NULL,
	StokKriter5 nvarchar(50) NULL,
	StokKriter6 nvarchar(50) NULL,
	StokKriter7 nvarchar(50) NULL,
	StokKriter8 nvarchar(50) NULL,
	StokKriter9 nvarchar(50) NULL,
	StokKriter10 nvarchar(50) NULL,
	PRIMARY KEY (EvrakTip, EvrakTarih, EvrakSeriNo, SatirNo)
);

CREATE TABLE EvrakKalemDetay (
	EvrakTip nvarchar(20) NOT NULL,
	EvrakTarih datetime NOT NULL,
	EvrakSeriNo nvarchar(20) NOT NULL,
	SatirNo int NOT NULL,
	IskontoID1 bigint NULL,
	IskontoYuzde1 float NULL,
	IskontoDTutar1 float NULL,
	IskontoTutar1 float NULL,
	IskontoID2 bigint NULL,
	IskontoYuzde2 float NULL,
	IskontoDTutar2 float NULL,
	IskontoTutar2 float NULL,
	IskontoID3 bigint NULL,
	IskontoYuzde3 float NULL,
	IskontoDTutar3 float NULL,
	IskontoTutar3 float NULL,
	IskontoID4 bigint NULL,
	IskontoYuzde4 float NULL,
	IskontoDTutar4 float NULL,
	IskontoTutar4 float NULL,
	IskontoID5 bigint NULL,
	IskontoYuzde5 float NULL,
	IskontoDTutar5 float NULL,
	IskontoTutar5 float NULL,
	KampanyaID1 bigint NULL,
	KampanyaID2 bigint NULL,
	KampanyaID3 bigint NULL,
	KampanyaID4 bigint NULL,
	KampanyaID5 bigint NULL,
	PRIMARY KEY (EvrakTip, EvrakTarih, EvrakSeriNo, SatirNo)
);

CREATE TABLE GunlukKur (
	Doviz nvarchar(20) NOT NULL,
	Tarih datetime NOT NULL,
	Kaynak nvarchar(50) NOT NULL,
	Kur float NULL,
	PRIMARY KEY (Doviz, Tarih, Kaynak)
);

CREATE TABLE Iskonto (
	ID bigint IDENTITY(1,1) NOT NULL,
	IslemTipi int NOT NULL,
	IskontoNo int NOT NULL,
	Isim nvarchar(100) NULL,
	Baslangic datetime NOT NULL,
	Bitis datetime NOT NULL,
	IsontoTip int NULL,
	IskontoDegeri float NULL,
	AltLimit float NULL,
	UstLimit float NULL,
	PRIMARY KEY (IslemTipi, IskontoNo, Baslangic, Bitis)
);

CREATE TABLE Kullanici (
	ID bigint NULL,
	KullaniciAdi nvarchar(50) NOT NULL,
	Sifre nvarchar(100) NULL,
	PRIMARY KEY (KullaniciAdi)
);

CREATE TABLE KullaniciYetki (
	KullaniciID bigint NOT NULL,
	MenuKodu nvarchar(100) NOT NULL,
	Okuma bit NULL,
	YeniKayit bit NULL,
	Degistirme bit NULL,
	Silme bit NULL,
	OkumaGecmis bit NULL,
	YeniKayitGecmis bit NULL,
	DegistirmeGecmis bit NULL,
	SilmeGecmis bit NULL,
	PRIMARY KEY (KullaniciID, MenuKodu)
);

CREATE TABLE NesneBaglanti (
	Modul nvarchar(50) NOT NULL,
	KaynakTip nvarchar(50) NOT NULL,
	KaynakID bigint NOT NULL,
	HedefTip nvarchar(50) NOT NULL,
	HedefID bigint NOT NULL,
	VeriTipi nvarchar(50) NULL,
	MetinDeger nvarchar(max) NULL,
	SayisalDeger float NULL,
	TarihSaatDeger datetime NULL,
	PRIMARY KEY (Modul, KaynakTip, KaynakID, HedefTip, HedefID)
);

CREATE TABLE NesneBilgi (
	Modul nvarchar(50) NOT NULL,
	NesneTip nvarchar(50) NOT NULL,
	NesneID bigint NOT NULL,
	BilgiNo int NOT NULL,
	Baslik nvarchar(100) NULL,
	VeriTipi int NULL,
	VeriFormat nvarchar(50) NULL,
	MetinDeger nvarchar(max) NULL,
	SayisalDeger float NULL,
	TarihSaatDeger datetime NULL,
	PRIMARY KEY (Modul, NesneTip, NesneID, BilgiNo)
);

CREATE TABLE NesneIslem (
	IslemKod nvarchar(50) NOT NULL,
	StokID bigint NOT NULL,
	DepoID bigint NOT NULL,
	CariID bigint NOT NULL,
	KaynakTip nvarchar(20) NOT NULL,
	Marka nvarchar(50) NOT NULL,
	Kod1 nvarchar(50) NOT NULL,
	Kod2 nvarchar(50) NOT NULL,
	Kod3 nvarchar(50) NOT NULL,
	Kod4 nvarchar(50) NOT NULL,
	Tarih datetime NULL,
	PRIMARY KEY (IslemKod, StokID, DepoID, CariID, KaynakTip, Marka, Kod1, Kod2, Kod3, Kod4)
);

CREATE TABLE NesneKayit (
	KayitTip nvarchar(50) NOT NULL,
	NesneTip nvarchar(50) NOT NULL,
	NesneID bigint NOT NULL,
	KayitZamani datetime NULL,
	KayitIslem int NULL,
	PRIMARY KEY (KayitTip, NesneTip, NesneID)
);

CREATE TABLE Parametre (
	Modul nvarchar(50) NOT NULL,
	Kod nvarchar(100) NOT NULL,
	Baslik nvarchar(100) NULL,
	VeriTipi nvarchar(50) NULL,
	MetinDeger nvarchar(max) NULL,
	SayisalDeger float NULL,
	TarihSaatDeger datetime NULL,
	PRIMARY KEY (Modul, Kod)
);

CREATE TABLE RaporTanim (
	ID bigint IDENTITY(1,1) NOT NULL,
	Kod nvarchar(50) NOT NULL,
	Baslik nvarchar(100) NULL,
	KaynakTablo nvarchar(100) NULL,
	SabitKosul nvarchar(max) NULL,
	CariKriter int NULL,
	StokKriter int NULL,
	DepoKriter int NULL,
	TarihKriterTip int NULL,
	TarihKriterMiktar int NULL,
	VadeTarihiKriterTip int NULL,
	VadeTarihiKriterMiktar int NULL,
	Sahalar nvarchar(max) NULL,
	SahaBaslik nvarchar(max) NULL,
	SahaFormat nvarchar(max) NULL,
	SahaToplam nvarchar(max) NULL,
	SahaOzet nvarchar(max) NULL,
	CariDurum int NULL,
	StokDurum int NULL,
	Siralama nvarchar(250) NULL,
	Guruplama nvarchar(250) NULL,
	PRIMARY KEY (Kod)
);

CREATE TABLE KIOSKTanim (
	ID bigint NULL,
	Kod nvarchar(50) NOT NULL,
	Isim nvarchar(100) NULL,
	Data nvarchar(max) NULL,
	PRIMARY KEY (Kod)
);

CREATE TABLE IrsaliyeFatura (
	ID bigint NOT NULL,
	ETTN nvarchar(50) NULL,
	PRIMARY KEY (ID)
);

CREATE TABLE NesneVergiIstisna (
	NesneTip nvarchar(50) NOT NULL,
	NesneID bigint NOT NULL,
	KalemNo int NOT NULL,
	PRIMARY KEY (NesneTip, NesneID, KalemNo)
);

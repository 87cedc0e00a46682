-- Schema of the telneLor database: the tables that the telneLor classes and their SQL read or write.

CREATE TABLE AracGuzergah (
	Firma nvarchar(50) NOT NULL,
	ID bigint NULL,
	Kod nvarchar(50) NOT NULL,
	Isim nvarchar(100) NULL,
	PRIMARY KEY (Firma, Kod)
);

CREATE TABLE AracGuzergahDetay (
	Firma nvarchar(50) NOT NULL,
	GuzergahID bigint NOT NULL,
	SiraNo int NOT NULL,
	Bolge nvarchar(100) NULL,
	CariID bigint NULL,
	Mesafe float NULL,
	PRIMARY KEY (Firma, GuzergahID, SiraNo)
);

CREATE TABLE Arsiv (
	Firma nvarchar(50) NOT NULL,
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
	PRIMARY KEY (Firma, Modul, NesneTipi, NesneID, VeriTipi, SiraNo)
);

CREATE TABLE CariKart (
	Firma nvarchar(50) NOT NULL,
	ID bigint NULL,
	Kod nvarchar(50) NOT NULL,
	Tip int NULL,
	KisaUnvan nvarchar(100) NULL,
	ResmiUnvan nvarchar(250) NULL,
	Isim nvarchar(100) NULL,
	Soyad nvarchar(100) NULL,
	VergiDairesi nvarchar(100) NULL,
	VergiNo nvarchar(50) NULL,
	TCKimlikNo nvarchar(50) NULL,
	Yetkili nvarchar(100) NULL,
	Adres nvarchar(250) NULL,
	Ilce nvarchar(50) NULL,
	Il nvarchar(50) NULL,
	PostaKodu nvarchar(50) NULL,
	UlkeKodu nvarchar(50) NULL,
	Telefon nvarchar(50) NULL,
	Faks nvarchar(50) NULL,
	GSM nvarchar(50) NULL,
	EPosta nvarchar(100) NULL,
	Bolge nvarchar(50) NULL,
	KrediLimiti float NULL,
	RiskLimiti float NULL,
	VadeGun int NULL,
	OdemeGun int NULL,
	OzelKod1 nvarchar(50) NULL,
	OzelKod2 nvarchar(50) NULL,
	OzelKod3 nvarchar(50) NULL,
	OzelKod4 nvarchar(50) NULL,
	OzelKod5 nvarchar(50) NULL,
	KDVSekli int NULL,
	MHKAlici nvarchar(50) NULL,
	MHKSatici nvarchar(50) NULL,
	CariAktif bit NULL,
	CariRapor bit NULL,
	EFatura int NULL,
	CevreselParametre nvarchar(max) NULL,
	PRIMARY KEY (Firma, Kod)
);

CREATE TABLE DepoStokKDV (
	Firma nvarchar(50) NOT NULL,
	DepoID bigint NOT NULL,
	StokID bigint NOT NULL,
	Satis bit NOT NULL,
	Masa bit NOT NULL,
	Yuzde float NULL,
	PRIMARY KEY (Firma, DepoID, StokID, Satis, Masa)
);

CREATE TABLE Ekran (
	Firma nvarchar(50) NOT NULL,
	EkranKod nvarchar(50) NOT NULL,
	DepoID bigint NOT NULL,
	IslemGun int NOT NULL,
	IslemNo int NOT NULL,
	Gurup nvarchar(50) NOT NULL,
	Data nvarchar(max) NULL,
	PRIMARY KEY (Firma, EkranKod, DepoID, IslemGun, IslemNo, Gurup)
);

CREATE TABLE IskontoTanim (
	ID bigint IDENTITY(1,1) NOT NULL,
	Firma nvarchar(50) NOT NULL,
	Islem nvarchar(50) NOT NULL,
	Kod nvarchar(50) NOT NULL,
	Isim nvarchar(100) NULL,
	POSIsim nvarchar(100) NULL,
	Aktif bit NULL,
	PRIMARY KEY (Firma, Islem, Kod)
);

CREATE TABLE IskontoDetay (
	IskontoID bigint NOT NULL,
	Gurup nvarchar(50) NOT NULL,
	StokID bigint NOT NULL,
	IskontoTip int NULL,
	Iskonto float NULL,
	PRIMARY KEY (IskontoID, Gurup, StokID)
);

CREATE TABLE IskontoKapsam (
	IskontoID bigint NOT NULL,
	CariTip int NOT NULL,
	CariID bigint NOT NULL,
	Dahil bit NULL,
	PRIMARY KEY (IskontoID, CariTip, CariID)
);

CREATE TABLE IskontoBarkod (
	Barkod nvarchar(50) NOT NULL,
	IskontoID bigint NULL,
	KartYazi nvarchar(100) NULL,
	Baslangic datetime NULL,
	Bitis datetime NULL,
	Aktif bit NULL,
	PRIMARY KEY (Barkod)
);

CREATE TABLE IslemKalem (
	Firma nvarchar(50) NOT NULL,
	ID bigint IDENTITY(1,1) NOT NULL,
	KaynakTip nvarchar(50) NOT NULL,
	KaynakID bigint NOT NULL,
	KullaniciID bigint NOT NULL,
	IslemZamani datetime NOT NULL,
	IslemKonum nvarchar(50) NULL,
	IslemTarih datetime NULL,
	IslemGurup nvarchar(50) NULL,
	IslemKod nvarchar(50) NOT NULL,
	IslemIsim nvarchar(100) NULL,
	KalemNo int NOT NULL,
	IslemBarkod nvarchar(50) NULL,
	KalemBarkod nvarchar(50) NULL,
	CariID bigint NULL,
	BA nvarchar(1) NULL,
	KarsiCariID bigint NULL,
	DepoID bigint NULL,
	GC nvarchar(1) NULL,
	KarsiDepoID bigint NULL,
	StokID bigint NULL,
	BayatStok bit NULL,
	Miktar1 float NULL,
	Birim1 nvarchar(50) NULL,
	Miktar2 float NULL,
	Birim2 nvarchar(50) NULL,
	DFiyat float NULL,
	ParaBirimi nvarchar(50) NULL,
	Kur float NULL,
	Fiyat float NULL,
	IskontoYuzde float NULL,
	DIskontoTutar float NULL,
	IskontoTutar float NULL,
	KDVYuzde float NULL,
	KDVDahil bit NULL,
	DKDVTutar float NULL,
	KDVTutar float NULL,
	DTutar float NULL,
	Tutar float NULL,
	ToplamTutar float NULL,
	OdemeTipi int NULL,
	OdemeBilgi nvarchar(250) NULL,
	Aciklama nvarchar(250) NULL,
	VadeTarihi datetime NULL,
	Entegrasyon bit NULL,
	IslemSonucID bigint NULL,
	KayitTip nvarchar(50) NULL,
	KayitID bigint NULL,
	GuzergahID bigint NULL,
	MasrafMerkeziID bigint NULL,
	MasrafID bigint NULL,
	MasrafGun int NULL,
	EvrakTip nvarchar(50) NULL,
	EvrakTarih datetime NULL,
	EvrakSeriNo nvarchar(50) NULL,
	EvrakID bigint NULL,
	Kod1 nvarchar(50) NULL,
	Kod2 nvarchar(50) NULL,
	Kod3 nvarchar(50) NULL,
	Kod4 nvarchar(50) NULL,
	IslemKriter1 nvarchar(100) NULL,
	IslemKriter2 nvarchar(100) NULL,
	IslemKriter3 nvarchar(100) NULL,
	IslemKriter4 nvarchar(100) NULL,
	IslemKriter5 nvarchar(100) NULL,
	IslemKriter6 nvarchar(100) NULL,
	IslemKriter7 nvarchar(100) NULL,
	IslemKriter8 nvarchar(100) NULL,
	IslemKriter9 nvarchar(100) NULL,
	IslemKriter10 nvarchar(100) NULL,
	IslemBarkodKasa bit NULL,
	POSID bigint NULL,
	POSFisReferans nvarchar(50) NULL,
	IptalKod int NULL,
	IptalZaman datetime NULL,
	IptalKIOSKID bigint NULL,
	IptalKullaniciID bigint NULL,
	HesapFisi nvarchar(250) NULL,
	PRIMARY KEY (Firma, KaynakTip, KaynakID, KullaniciID, IslemZamani, IslemKod, KalemNo)
);

CREATE TABLE IslemLog (
	ID bigint IDENTITY(1,1) NOT NULL,
	Firma nvarchar(50) NULL,
	KIOSKID bigint NULL,
	KullaniciID bigint NULL,
	CariID bigint NULL,
	KarsiCariID bigint NULL,
	DepoID bigint NULL,
	KarsiDepoID bigint NULL,
	Tarih datetime NULL,
	IslemKod nvarchar(50) NULL,
	IslemZamani datetime NULL,
	IslemBarkod nvarchar(50) NULL,
	MasaNo int NULL,
	StokID bigint NULL,
	BayatStok bit NULL,
	StokBirimEski nvarchar(50) NULL,
	MiktarEski float NULL,
	StokBirimYeni nvarchar(50) NULL,
	MiktarYeni float NULL,
	TutarEski float NULL,
	TutarYeni float NULL,
	IptalKod int NULL,
	PRIMARY KEY (ID)
);

CREATE TABLE Kullanici (
	ID bigint NULL,
	KullaniciAdi nvarchar(50) NOT NULL,
	Sifre nvarchar(100) NULL,
	PIN nvarchar(50) NULL,
	Isim nvarchar(100) NULL,
	Soyad nvarchar(100) NULL,
	EPosta nvarchar(100) NULL,
	PRIMARY KEY (KullaniciAdi)
);

CREATE TABLE Masraf (
	Firma nvarchar(50) NOT NULL,
	ID bigint NULL,
	Kod nvarchar(50) NOT NULL,
	Isim nvarchar(100) NULL,
	Merkez bit NULL,
	MHK nvarchar(50) NULL,
	Fonksiyon int NULL,
	PRIMARY KEY (Firma, Kod)
);

CREATE TABLE POSTanim (
	Firma nvarchar(50) NOT NULL,
	ID bigint NULL,
	Kod nvarchar(50) NOT NULL,
	Isim nvarchar(100) NULL,
	KisaIsim nvarchar(50) NULL,
	DepoID bigint NULL,
	BankaID bigint NULL,
	Modul nvarchar(50) NULL,
	VeriYolu nvarchar(250) NULL,
	BaglantiTip int NULL,
	BaglantiProtokol nvarchar(50) NULL,
	Marka nvarchar(50) NULL,
	Model nvarchar(50) NULL,
	SeriNo nvarchar(50) NULL,
	CihazMarka nvarchar(50) NULL,
	CihazModel nvarchar(50) NULL,
	CihazSeriNo nvarchar(50) NULL,
	CihazIP nvarchar(50) NULL,
	TerminalNo nvarchar(50) NULL,
	Versiyon nvarchar(50) NULL,
	KullaniciAdi nvarchar(50) NULL,
	KullaniciSifre nvarchar(100) NULL,
	MaliBellek bit NULL,
	YazarKasa bit NULL,
	YazarKasaID bigint NULL,
	PRIMARY KEY (Firma, Kod)
);

CREATE TABLE POSBanka (
	Firma nvarchar(50) NOT NULL,
	POSID bigint NOT NULL,
	BankaID bigint NOT NULL,
	BankaNo int NULL,
	BankaYazi nvarchar(100) NULL,
	PRIMARY KEY (Firma, POSID, BankaID)
);

CREATE TABLE NesneBaglanti (
	Firma nvarchar(50) NOT NULL,
	Modul nvarchar(50) NOT NULL,
	KaynakTip nvarchar(50) NOT NULL,
	KaynakID bigint NOT NULL,
	HedefTip nvarchar(50) NOT NULL,
	HedefID bigint NOT NULL,
	VeriTipi nvarchar(50) NULL,
	MetinDeger nvarchar(max) NULL,
	SayisalDeger float NULL,
	TarihSaatDeger datetime NULL,
	PRIMARY KEY (Firma, Modul, KaynakTip, KaynakID, HedefTip, HedefID)
);

CREATE TABLE Parametre (
	Firma nvarchar(50) NOT NULL,
	Modul nvarchar(50) NOT NULL,
	Kod nvarchar(100) NOT NULL,
	Baslik nvarchar(100) NULL,
	VeriTipi nvarchar(50) NULL,
	MetinDeger nvarchar(max) NULL,
	SayisalDeger float NULL,
	TarihSaatDeger datetime NULL,
	PRIMARY KEY (Firma, Modul, Kod)
);

CREATE TABLE StokKarti (
	Firma nvarchar(50) NOT NULL,
	ID bigint NULL,
	Kod nvarchar(50) NOT NULL,
	Tip int NULL,
	Isim nvarchar(250) NULL,
	Birim nvarchar(50) NULL,
	KDVYuzde float NULL,
	KDVDahil bit NULL,
	StokAlis bit NULL,
	StokSatis bit NULL,
	StokRapor bit NULL,
	StokSevk bit NULL,
	StokSevkAktif bit NULL,
	StokSevkIade bit NULL,
	OzelKod1 nvarchar(50) NULL,
	OzelKod2 nvarchar(50) NULL,
	OzelKod3 nvarchar(50) NULL,
	OzelKod4 nvarchar(50) NULL,
	OzelKod5 nvarchar(50) NULL,
	POSIsim nvarchar(100) NULL,
	POSDepartman int NULL,
	POSDepartmanIsim nvarchar(100) NULL,
	POSPLU bigint NULL,
	MHKAlis nvarchar(50) NULL,
	MHKSatis nvarchar(50) NULL,
	MHKSatisIade nvarchar(50) NULL,
	MHKAlisIade nvarchar(50) NULL,
	PRIMARY KEY (Firma, Kod)
);

CREATE TABLE StokBarkod (
	Firma nvarchar(50) NOT NULL,
	StokID bigint NOT NULL,
	StokBirim nvarchar(50) NOT NULL,
	Barkod nvarchar(50) NOT NULL,
	BarkodTip int NULL,
	BarkodFormat nvarchar(50) NULL,
	MiktarCarpan float NULL,
	FiyatCarpan float NULL,
	PRIMARY KEY (Firma, StokID, StokBirim, Barkod)
);

CREATE TABLE StokBirim (
	Firma nvarchar(50) NOT NULL,
	StokID bigint NOT NULL,
	Birim nvarchar(50) NOT NULL,
	Carpan float NULL,
	Bolen float NULL,
	Degisken bit NULL,
	Siparis bit NULL,
	PRIMARY KEY (Firma, StokID, Birim)
);

CREATE TABLE StokDepo (
	Firma nvarchar(50) NOT NULL,
	ID bigint NULL,
	Kod nvarchar(50) NOT NULL,
	Tip int NULL,
	Isim nvarchar(100) NULL,
	CariID bigint NULL,
	PRIMARY KEY (Firma, Kod)
);

CREATE TABLE StokDurum (
	Firma nvarchar(50) NOT NULL,
	DepoID bigint NOT NULL,
	StokID bigint NOT NULL,
	Bayat bit NOT NULL,
	GuncellemeZamani datetime NULL,
	ToplamGiris float NULL,
	ToplamCikis float NULL,
	PRIMARY KEY (Firma, DepoID, StokID, Bayat)
);

CREATE TABLE StokFiyat (
	Firma nvarchar(50) NOT NULL,
	IslemTipi int NOT NULL,
	ListeNo int NOT NULL,
	VadeGun int NOT NULL,
	CariID bigint NOT NULL,
	StokID bigint NOT NULL,
	BayatStok bit NOT NULL,
	StokBirim nvarchar(50) NOT NULL,
	Baslangic datetime NOT NULL,
	Bitis datetime NOT NULL,
	ParaBirimi nvarchar(50) NOT NULL,
	Fiyat float NULL,
	AltLimit float NULL,
	UstLimit float NULL,
	IskontoYuzde float NULL,
	IskontoTutar float NULL,
	PRIMARY KEY (Firma, IslemTipi, ListeNo, VadeGun, CariID, StokID, BayatStok, StokBirim, Baslangic, Bitis, ParaBirimi)
);

CREATE TABLE StokIslemPlan (
	Firma nvarchar(50) NOT NULL,
	Islem nvarchar(50) NOT NULL,
	DepoID bigint NOT NULL,
	IslemGun int NOT NULL,
	IslemNo int NOT NULL,
	StokID bigint NOT NULL,
	Gurup nvarchar(50) NULL,
	SiraNo bigint NULL,
	PRIMARY KEY (Firma, Islem, DepoID, IslemGun, IslemNo, StokID)
);

CREATE TABLE StokKriter (
	Firma nvarchar(50) NOT NULL,
	StokID bigint NOT NULL,
	KriterTip nvarchar(50) NOT NULL,
	GurupNo int NOT NULL,
	Gurup nvarchar(50) NULL,
	KriterNo int NOT NULL,
	Kriter nvarchar(100) NULL,
	FiyatYuzde float NULL,
	FiyatTutar float NULL,
	ReceteID bigint NULL,
	PRIMARY KEY (Firma, StokID, KriterTip, GurupNo, KriterNo)
);

CREATE TABLE StokTeslimat (
	ID bigint IDENTITY(1,1) NOT NULL,
	Firma nvarchar(50) NULL,
	CikisDepoID bigint NULL,
	GirisDepoID bigint NULL,
	GirisCariID bigint NULL,
	Tarih datetime NULL,
	SevkNo int NULL,
	EntegrasyonTip nvarchar(50) NULL,
	EntegrasyonID bigint NULL,
	StokID bigint NULL,
	Miktar1 float NULL,
	Birim1 nvarchar(50) NULL,
	Miktar2 float NULL,
	Birim2 nvarchar(50) NULL,
	HesapBirim2 bit NULL,
	SiparisMiktar1 float NULL,
	SiparisMiktar2 float NULL,
	Fiyat float NULL,
	Aciklama nvarchar(250) NULL,
	Kriter1 nvarchar(100) NULL,
	Kriter2 nvarchar(100) NULL,
	Kriter3 nvarchar(100) NULL,
	Kriter4 nvarchar(100) NULL,
	Kriter5 nvarchar(100) NULL,
	Kriter6 nvarchar(100) NULL,
	Kriter7 nvarchar(100) NULL,
	Kriter8 nvarchar(100) NULL,
	Kriter9 nvarchar(100) NULL,
	Kriter10 nvarchar(100) NULL,
	PRIMARY KEY (ID)
);

CREATE TABLE Tanim (
	Firma nvarchar(50) NOT NULL,
	ID bigint NULL,
	Kod nvarchar(50) NOT NULL,
	Isim nvarchar(100) NULL,
	Data nvarchar(max) NULL,
	PRIMARY KEY (Firma, Kod)
);

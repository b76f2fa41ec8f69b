-- PD.sdf, the program's database, as SQLite SQL: the build makes $(OutDir)PD.sdf and BackDB/PD.sdf
-- from this file (data.targets); PDSP.sdf is copied from PD.sdf at the first start.
-- Text compares without case, as SQL CE does.

-- Check headers: one row per shop, check number and position.
CREATE TABLE CheckMain (
  ShopID nvarchar(20) COLLATE NOCASE,
  CheckID nvarchar(36) COLLATE NOCASE,
  PositionID nvarchar(36) COLLATE NOCASE,
  Remark nvarchar(128) COLLATE NOCASE
);

-- Scanned goods: totals per barcode on PD.sdf, one row per scan or change on PDSP.sdf.
CREATE TABLE CheckDetail (
  ID integer PRIMARY KEY AUTOINCREMENT,
  ShopID nvarchar(20) COLLATE NOCASE,
  CheckID nvarchar(36) COLLATE NOCASE,
  PositionID nvarchar(36) COLLATE NOCASE,
  GdBar nvarchar(48) COLLATE NOCASE,
  CheckNum int DEFAULT 0,
  GdArtNO nvarchar(36) COLLATE NOCASE,
  GdStyle nvarchar(36) COLLATE NOCASE,
  GdColorID nvarchar(24) COLLATE NOCASE,
  GdSizeID nvarchar(24) COLLATE NOCASE,
  GdName nvarchar(128) COLLATE NOCASE,
  GdColorName nvarchar(24) COLLATE NOCASE,
  GdSizeName nvarchar(24) COLLATE NOCASE,
  Property1 nvarchar(48) COLLATE NOCASE,
  Property2 nvarchar(48) COLLATE NOCASE,
  GdStock int DEFAULT 0,
  GdPrice numeric(12,2) DEFAULT 0,
  ReservedMg nvarchar(48) COLLATE NOCASE,
  CheckTime datetime DEFAULT (datetime('now','localtime'))
);

-- Base goods data; FrmImport drops and re-creates it (same columns and index names) on an overwrite import.
CREATE TABLE GdInfo (
  GdBarCode nvarchar(48) COLLATE NOCASE NULL,
  GdCode nvarchar(48) COLLATE NOCASE NULL,
  GdArtNO nvarchar(36) COLLATE NOCASE NULL,
  GdStyle nvarchar(36) COLLATE NOCASE,
  GdName nvarchar(128) COLLATE NOCASE,
  GdColorID nvarchar(24) COLLATE NOCASE,
  GdColorName nvarchar(24) COLLATE NOCASE,
  GdSizeID nvarchar(24) COLLATE NOCASE,
  GdSizeName nvarchar(24) COLLATE NOCASE,
  Property1 nvarchar(48) COLLATE NOCASE,
  Property2 nvarchar(48) COLLATE NOCASE,
  GdStock int DEFAULT 0,
  GdPrice numeric(12,2) DEFAULT 0
);
CREATE INDEX Index1GdInfo0000111987 ON GdInfo (GdBarCode);
CREATE INDEX Index2GdInfo1111222876 ON GdInfo (GdCode);

-- Import layout, read by position: columns 0-12 give the file column (from 1, 0 = not imported) of
-- the fields of Inven.cfg's ImportStr, then the column count and the separator.
CREATE TABLE ImportSetInfo (
  Barcode int, Code int, ArtNO int, Style int, Name int, ColorID int, ColorName int,
  SizeID int, SizeName int, Big int, Small int, Stock int, Price int,
  ColumnNum int,
  ListSeparator nvarchar(20) COLLATE NOCASE
);
-- A file of lines "barcode,code,name,stock,price".
INSERT INTO ImportSetInfo VALUES (1,2,0,0,3,0,0,0,0,0,0,4,5, 5, ',');

-- Export layout, read by position: columns 0-15 give the output column of the first 16 fields of
-- Inven.cfg's ExportStr, then the column count, the separator, the header switch (1 = header line)
-- and the output column of the scan time (ExportStr's 17th field).
CREATE TABLE ExportSetInfo (
  ShopID int, CheckID int, PositionID int, Bar int, ArtNO int, Style int, Name int, ColorID int,
  ColorName int, SizeID int, SizeName int, Big int, Small int, Stock int, Price int, Qty int,
  ColumnNum int,
  ListSeparator nvarchar(20) COLLATE NOCASE,
  Head int,
  ScanDate int
);
-- Lines "barcode,quantity", no header.
INSERT INTO ExportSetInfo VALUES (0,0,0,1,0,0,0,0,0,0,0,0,0,0,0,2, 2, ',', 0, 0);

-- Passwords as Users.UpdateSpePassword stores them (through CSharpUseGeneral's EncryptAll, as the
-- stand-in in stubs/native/CSharpUseGeneral.c makes it): level 0 is the administrator, password
-- 123456 (prompt "0#000000": question 0, the shop number, answer 000000); level 1 holds the key
-- code that FrmMain checks with ValidTSJJ, empty here.
CREATE TABLE Users (
  UserNO nvarchar(20) COLLATE NOCASE,
  UserName nvarchar(36) COLLATE NOCASE,
  Password nvarchar(224) COLLATE NOCASE,
  PwdPrompt nvarchar(64) COLLATE NOCASE,
  UserLevel int
);
INSERT INTO Users VALUES ('0', '管理员', 'GLELKLIDODMD', '0#000000', 0);
INSERT INTO Users VALUES ('1', '注册', '', '', 1);

-- Scan settings: Item is group * 10 + choice, one row in use per group; Value holds the number of
-- groups 3 (rows shown) and 5 (digits cut or kept).
CREATE TABLE VerifyWay (
  InUsage int DEFAULT 0,
  Item int,
  Value nvarchar(20) COLLATE NOCASE,
  Description nvarchar(64) COLLATE NOCASE
);
INSERT INTO VerifyWay VALUES (1, 10, NULL, '条码验证方式：不验证');
INSERT INTO VerifyWay VALUES (0, 11, NULL, '条码验证方式：验证');
INSERT INTO VerifyWay VALUES (0, 12, NULL, '条码验证方式：提示');
INSERT INTO VerifyWay VALUES (1, 20, NULL, '启用唯一条码：不启用');
INSERT INTO VerifyWay VALUES (0, 21, NULL, '启用唯一条码：启用');
INSERT INTO VerifyWay VALUES (0, 30, '30', '扫描显示方式：逐行显示');
INSERT INTO VerifyWay VALUES (1, 31, '30', '扫描显示方式：累加显示');
INSERT INTO VerifyWay VALUES (1, 40, NULL, '是否输入数量：不输入');
INSERT INTO VerifyWay VALUES (0, 41, NULL, '是否输入数量：输入');
INSERT INTO VerifyWay VALUES (1, 50, '0', '截取或保留条码：不处理');
INSERT INTO VerifyWay VALUES (0, 51, '0', '截取或保留条码：截去条码后面位数');
INSERT INTO VerifyWay VALUES (0, 52, '0', '截取或保留条码：截去条码前面位数');
INSERT INTO VerifyWay VALUES (0, 53, '0', '截取或保留条码：保留条码后面位数');
INSERT INTO VerifyWay VALUES (0, 54, '0', '截取或保留条码：保留条码前面位数');
INSERT INTO VerifyWay VALUES (0, 60, NULL, '内部或外部码：外部码');
INSERT INTO VerifyWay VALUES (1, 61, NULL, '内部或外部码：内部码');

-- Barcode length rule: 1 no limit, 2 equal to one of six lengths (Content), 3 from LenMin to LenMax.
CREATE TABLE LengthSet (
  Item int,
  InUsage int DEFAULT 0,
  LenMin int DEFAULT 0,
  LenMax int DEFAULT 0,
  Content nvarchar(64) COLLATE NOCASE,
  Description nvarchar(64) COLLATE NOCASE
);
INSERT INTO LengthSet VALUES (1, 1, 0, 0, '0,0,0,0,0,0', '不限制长度');
INSERT INTO LengthSet VALUES (2, 0, 0, 0, '0,0,0,0,0,0', '等于限制');
INSERT INTO LengthSet VALUES (3, 0, 0, 0, '0,0,0,0,0,0', '范围限制');

-- Barcode split: 1 style, colour, size by lengths; 2 article number, size by lengths; 3 style,
-- colour, size by separators; 4 article number, size by a separator; 5 none. *Serial is the
-- part's place (from 1).
CREATE TABLE BarSplitLenSet (
  Item int,
  InUsage int DEFAULT 0,
  ArtNO int DEFAULT 0,
  Style int DEFAULT 0,
  Color int DEFAULT 0,
  Size int DEFAULT 0,
  ArtNOSerial int DEFAULT 1,
  StyleSerial int DEFAULT 1,
  ColorSerial int DEFAULT 0,
  SizeSerial int DEFAULT 0,
  Separator1 nvarchar(8) COLLATE NOCASE,
  Separator2 nvarchar(8) COLLATE NOCASE
);
INSERT INTO BarSplitLenSet VALUES (1, 0, 0, 6, 3, 2, 1, 1, 2, 3, '', '');
INSERT INTO BarSplitLenSet VALUES (2, 0, 8, 0, 0, 2, 1, 1, 0, 2, '', '');
INSERT INTO BarSplitLenSet VALUES (3, 0, 0, 0, 0, 0, 1, 1, 2, 3, '-', '-');
INSERT INTO BarSplitLenSet VALUES (4, 0, 0, 0, 0, 0, 1, 1, 0, 2, '-', '');
INSERT INTO BarSplitLenSet VALUES (5, 1, 0, 0, 0, 0, 1, 1, 0, 0, '', '');

-- Log of created and deleted checks.
CREATE TABLE CreateAndDelLog (
  Login nvarchar(36) COLLATE NOCASE,
  Content nvarchar(256) COLLATE NOCASE,
  LogTime datetime DEFAULT (datetime('now','localtime'))
);

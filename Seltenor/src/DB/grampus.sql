-- Schema of grampus.db, the program's local store, and the meter models it knows.
-- SQLiteHelper creates grampus.db from this file when the file is missing.
-- Dates are text "yyyy-MM-dd HH:mm:ss[.fff]", except the two DATETIME columns of Profiles;
-- flags are the text "True"/"False"; units are "C"/"F".
BEGIN TRANSACTION;
CREATE TABLE Profiles (ID INTEGER PRIMARY KEY AUTOINCREMENT, GUID TEXT NOT NULL, Level1 TEXT, Level2 TEXT, TestPoint INTEGER, UnitType TEXT, CreateDate DATETIME, LastModifyDate DATETIME);
CREATE TABLE ProfileTestPoint (ID INTEGER PRIMARY KEY AUTOINCREMENT, ProfileID TEXT, TestPointID INTEGER, Emissivity REAL, DisplayEmissivity TEXT, TranCompPara REAL, TranCompEnab TEXT, DisplayTranComp TEXT, BackCompPara REAL, BackCompEnab TEXT, DisplayBackComp TEXT, HighAlarTemp REAL, HighAlarEnab TEXT, DisplayHighAlar TEXT, LowAlarTemp REAL, LowAlarEnab TEXT, DisplayLowAlar TEXT);
CREATE TABLE ProfileTempValue (ID INTEGER PRIMARY KEY AUTOINCREMENT, ProfileID TEXT, TestPointID INTEGER, ImportDate TEXT, TakeTime TEXT, Temperature REAL, Emissivity REAL, DispTemperature TEXT, DispEmissivity TEXT);
CREATE TABLE Temperature (ID INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE Real (ID INTEGER PRIMARY KEY AUTOINCREMENT, ReadDate TEXT, Temperature REAL, TemperatureStatus TEXT, TemperatureUnit TEXT, Display TEXT);
CREATE TABLE RealTitle (ID TEXT PRIMARY KEY, TimeSpan REAL, DatePick TEXT, SaveDate TEXT, GraphName TEXT);
CREATE TABLE RealSaved (ID INTEGER PRIMARY KEY AUTOINCREMENT, RealTitleID TEXT, ReadDate TEXT, Temperature REAL, TemperatureStatus TEXT, TemperatureUnit TEXT);
CREATE TABLE Basic (ID INTEGER PRIMARY KEY AUTOINCREMENT, ReadTime TEXT, Temperature REAL, TemperatureUnit TEXT, Emissivity REAL, Transmittance REAL, TransmittanceEnab TEXT, BackComp REAL, BackCompUnit TEXT, BackCompEnab TEXT, ImportDate TEXT, ShowInPC INTEGER, DispTransmittance TEXT, DispEmissivity TEXT, DispBackComp TEXT, DispTemperature TEXT);
CREATE TABLE Trend (ID INTEGER PRIMARY KEY AUTOINCREMENT, TrendGuid TEXT, TimeSpan INTEGER, Emissivity REAL, Transmittance REAL, TransmittanceEnable TEXT, Background REAL, BackgroundEnable TEXT, CreateDate TEXT);
CREATE TABLE TrendPoint (ID INTEGER PRIMARY KEY AUTOINCREMENT, TrendGuid TEXT, PointNumber INTEGER, Display TEXT, Temperature REAL, UnitType TEXT);
CREATE TABLE ConnectHis (ID INTEGER PRIMARY KEY AUTOINCREMENT, SN TEXT, ConnectTime TEXT, ModelID INTEGER);
-- ModelCode is the meter's whole reply to ?Cu, echo included.
CREATE TABLE Model (ID INTEGER PRIMARY KEY, ModelName TEXT, ModelCode TEXT, LowestTempC REAL, HighestTempC REAL, LowestTempF REAL, HighestTempF REAL);
INSERT INTO Model VALUES (1, '1M', 'Cu1M', 400.0, 2000.0, 752.0, 3632.0);
INSERT INTO Model VALUES (2, '2M', 'Cu2M', 691.0, 3000.0, 1275.8, 5432.0);
COMMIT;

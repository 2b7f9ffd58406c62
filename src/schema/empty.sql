-- Schema of empty.mdb (a SQLite file standing in for the Access template; see stubs/OleDb). Declared types give Jet's CLR types:
-- REAL Single, DOUBLE Double, TINYINT Byte, INT Int32, DATETIME DateTime (text yyyy-MM-dd HH:mm:ss); NOCASE = Jet's text comparison.

CREATE TABLE constituent (            -- column ORDER matters: DB.cs reads SELECT * by ordinal
  constituentID        INTEGER PRIMARY KEY AUTOINCREMENT,  -- 0  AutoNumber (Long)
  name                 VARCHAR(255) COLLATE NOCASE,        -- 1
  cas                  VARCHAR(50)  COLLATE NOCASE DEFAULT 'n/a', -- 2
  units                VARCHAR(25)  COLLATE NOCASE,        -- 3
  alternateMDL         REAL   DEFAULT -999,                -- 4  Single  (GetFloat / (float) cast)
  alternatePQL         REAL   DEFAULT -999,                -- 5  Single
  ComplianceLimit      DOUBLE DEFAULT -999,                -- 6  Double  ((double) cast)
  LowerComplianceLimit DOUBLE DEFAULT -999,                -- 7  Double
  additionalLimit      DOUBLE DEFAULT -999,                -- 8  Double
  additionalLimitLabel VARCHAR(50),                        -- 9  may be NULL
  numSigDigits         TINYINT DEFAULT 0                   -- 10 Byte    ((byte) cast)
);

CREATE TABLE monitoringPoint (        -- column ORDER matters: DB.cs reads SELECT * by ordinal
  monitoringPointID INTEGER PRIMARY KEY,  -- 0 assigned by the program: 0,1,2,... (MAX+1), no AutoNumber
  name              VARCHAR(16) COLLATE NOCASE,   -- 1 max 16 chars (Program.MAX_WELL_NAME_LENGTH)
  gradient          VARCHAR(1)  COLLATE NOCASE DEFAULT 'd'  -- 2 'u' or 'd' (may arrive as 'U'/'D')
);

CREATE TABLE data (
  ID                INTEGER PRIMARY KEY AUTOINCREMENT,  -- AutoNumber (Long), read with GetInt32
  monitoringPointID INT,
  constituentID     INT,
  sampledate        DATETIME,            -- stored as 'yyyy-MM-dd HH:mm:ss' text (Mono.Data.Sqlite default)
  observed          DOUBLE DEFAULT -999,
  mdl               DOUBLE DEFAULT -999, -- negative = ND reported at PQL; -999 = none
  pql               DOUBLE DEFAULT -999,
  userflags         VARCHAR(10) COLLATE NOCASE DEFAULT '',  -- UI limits flags to 3 chars
  systemflags       TINYINT DEFAULT 0    -- 0 detect, 1 <MDL, 2 <MDL+PQL; +10 while an import runs
);
CREATE INDEX ix_data_const_mp_date ON data (constituentID, monitoringPointID, sampledate);
CREATE INDEX ix_data_mp ON data (monitoringPointID);

CREATE TABLE other (                  -- must hold exactly one row (UPDATE other SET ... has no WHERE)
  facilityName VARCHAR(255),
  version      VARCHAR(50)            -- Util.setDataFileVersion adds it with ALTER TABLE if missing
);
INSERT INTO other (facilityName, version) VALUES ('', NULL);

-- Undo snapshots for flat-file import: same columns in the same order (INSERT ... SELECT *),
-- deliberately without keys/autoincrement.
CREATE TABLE data_backup (
  ID INT, monitoringPointID INT, constituentID INT, sampledate DATETIME,
  observed DOUBLE, mdl DOUBLE, pql DOUBLE, userflags VARCHAR(10) COLLATE NOCASE, systemflags TINYINT
);
CREATE TABLE constituent_backup (
  constituentID INT, name VARCHAR(255) COLLATE NOCASE, cas VARCHAR(50) COLLATE NOCASE,
  units VARCHAR(25) COLLATE NOCASE, alternateMDL REAL, alternatePQL REAL, ComplianceLimit DOUBLE,
  LowerComplianceLimit DOUBLE, additionalLimit DOUBLE, additionalLimitLabel VARCHAR(50), numSigDigits TINYINT
);
CREATE TABLE monitoringPoint_backup (
  monitoringPointID INT, name VARCHAR(16) COLLATE NOCASE, gradient VARCHAR(1) COLLATE NOCASE
);

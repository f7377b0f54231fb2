-- Sample database for dNetODBC: gauge readings of 4 wells in 2 fields at 2 depths.
-- Hourly readings 2024-01-01 00:00 .. 2024-01-05 23:00 for every well and depth (960 rows),
-- computed from the row numbers (no RAND), so every load gives the same data.
DROP DATABASE IF EXISTS dnetsample;
CREATE DATABASE dnetsample;
USE dnetsample;

CREATE TABLE fields (FieldID INT PRIMARY KEY, FieldName VARCHAR(40));
CREATE TABLE wells  (WellID INT PRIMARY KEY, WellName VARCHAR(40), FieldID INT);
CREATE TABLE depths (DepthID INT PRIMARY KEY, DepthName VARCHAR(40));
CREATE TABLE gaugedata (
  GaugeID INT AUTO_INCREMENT PRIMARY KEY,
  WellID INT, DepthID INT, ReadingTime DATETIME,
  Pressure DOUBLE, Temperature DOUBLE, FlowRate DOUBLE);

INSERT INTO fields VALUES (1, 'North Field'), (2, 'South Field');
INSERT INTO wells VALUES (1, 'N-1', 1), (2, 'N-2', 1), (3, 'S-1', 2), (4, 'S-2', 2);
INSERT INTO depths VALUES (1, 'Upper Gauge'), (2, 'Lower Gauge');

INSERT INTO gaugedata (WellID, DepthID, ReadingTime, Pressure, Temperature, FlowRate)
WITH RECURSIVE hrs (h) AS (SELECT 0 UNION ALL SELECT h + 1 FROM hrs WHERE h < 119)
SELECT w.WellID, d.DepthID,
       TIMESTAMPADD(HOUR, hrs.h, '2024-01-01 00:00:00'),
       ROUND(3000 + 250 * w.WellID + 150 * d.DepthID - 0.75 * hrs.h + 20 * SIN(hrs.h / 6), 2),
       ROUND(80 + 5 * w.WellID + 12 * d.DepthID + 2 * COS(hrs.h / 12), 2),
       ROUND(500 + 100 * w.WellID - hrs.h + 25 * SIN(hrs.h / 8 + w.WellID), 2)
FROM hrs CROSS JOIN wells w CROSS JOIN depths d
ORDER BY w.WellID, d.DepthID, hrs.h;

CREATE INDEX ix_gauge_time ON gaugedata (WellID, DepthID, ReadingTime);

CREATE USER IF NOT EXISTS 'dnet'@'127.0.0.1' IDENTIFIED BY 'dnetpw';
CREATE USER IF NOT EXISTS 'dnet'@'localhost' IDENTIFIED BY 'dnetpw';
GRANT ALL PRIVILEGES ON dnetsample.* TO 'dnet'@'127.0.0.1';
GRANT ALL PRIVILEGES ON dnetsample.* TO 'dnet'@'localhost';
FLUSH PRIVILEGES;

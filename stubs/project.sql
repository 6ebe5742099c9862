-- Sample project database for the stand-in native library (see Native.cs).
CREATE TABLE ProjectSettings (Name TEXT PRIMARY KEY, Value TEXT);
INSERT INTO ProjectSettings VALUES
	('ProjectDepthUnit', '1'),
	('DisplayDepthUnit', '2'),
	('ProjectDistanceUnit', '1'),
	('DisplayDistanceUnit', '2'),
	('ActiveStratColumn', 'Formation Tops');

CREATE TABLE Well (UWI TEXT PRIMARY KEY, WellName TEXT, Operator TEXT, TotalDepth REAL);
INSERT INTO Well VALUES
	('100010203040W500', 'Ridge 1', 'North Basin', 2450.5),
	('100020203040W500', 'Ridge 2', 'North Basin', 2610.0),
	('100030203040W500', 'Creek 1', 'Lakeside', 1980.25),
	('100040203040W500', 'Creek 2', 'Lakeside', NULL);

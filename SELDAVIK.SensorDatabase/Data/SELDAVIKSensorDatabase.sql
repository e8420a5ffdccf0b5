-- The maker's read-only sensor database: the schema, a top group and two groups of one sensor each
-- (group 3 is left out: the program always hides it).
.read Schema.sql
INSERT INTO Groups (GroupIndex, ParentIndex, PositionIndex, Name) VALUES (1, 0, 0, 'SELDAVIK');
INSERT INTO Groups (GroupIndex, ParentIndex, PositionIndex, Name) VALUES (2, 1, 0, 'Voltage');
INSERT INTO Groups (GroupIndex, ParentIndex, PositionIndex, Name) VALUES (4, 1, 1, 'Temperature');
INSERT INTO SenPara (TID, Description, GenericType, Type, SensorType, ElectrUnit, EngUnit, ScaleType,
	P1X, P1Y, P2X, P2Y, Range, SNR, GroupIndex, PositionIndex, Manufacturer, ElecRangeMin, ElecRangeMax)
	VALUES ('SV10', 'Voltage 10 V', 4, 'V10', 420, 'V', 'V', 1, 0, 0, 10, 10, 10, ' ', 2, 0, 'SELDAVIK', -10, 10);
INSERT INTO SenPara (TID, Description, GenericType, Type, SensorType, ElectrUnit, EngUnit, SADPara, Wiring,
	ScaleType, SNR, GroupIndex, PositionIndex, Manufacturer)
	VALUES ('SPT100', 'PT100 4-wire', 7, 'PT100', 500, 'Ohm', '°C', 26, -1, 256, ' ', 4, 0, 'SELDAVIK');

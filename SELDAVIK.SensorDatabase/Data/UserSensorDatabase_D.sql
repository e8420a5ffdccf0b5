-- Template of a new user sensor database (German user interface): the schema and its top group.
.read Schema.sql
INSERT INTO Groups (GroupIndex, ParentIndex, PositionIndex, Name) VALUES (1, 0, 0, 'Eigene Sensoren');

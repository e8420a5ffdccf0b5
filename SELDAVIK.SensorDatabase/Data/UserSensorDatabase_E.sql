-- Template of a new user sensor database (English user interface): the schema and its top group.
.read Schema.sql
INSERT INTO Groups (GroupIndex, ParentIndex, PositionIndex, Name) VALUES (1, 0, 0, 'User sensors');

internal enum ColumnType
{
	Importance,
	Time,
	Sender,
	SendTo,
	Subject
}

[IOSet]
Port=COM1
BaudRate=9600
DataBits=8
Parity=None
StopBits=One
NewLine=\n
ReplyTimeout=500

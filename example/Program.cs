// Starts the host, then passes each line of standard input to Host.Line until input ends.
Host.Start();
string line;
while ((line = System.Console.ReadLine()) != null) Host.Line(line);

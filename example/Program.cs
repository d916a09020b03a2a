// Starts the game at the menu and reads the player's commands, one a line (see README.md).
Host.Start ();
Host.Run ("wait 0.1");
string line;
while ((line = Console.ReadLine ()) != null)
	Host.Run (line);

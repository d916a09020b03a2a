// Starts the game at the menu, or at the scene named on the command line, and reads the player's commands, one a line (see README.md).
Host.Start (args.Length > 0 ? args [0] : "MenuScene");
Host.Run ("wait 0.1");
string line;
while ((line = Console.ReadLine ()) != null)
	Host.Run (line);

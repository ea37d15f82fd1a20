// The host's part as a program: starts GameMain, then takes the player's hand as typed lines and
// prints the screen after each one. Start the server stand-in first (see README.md).
using System;
using System.Globalization;

public static class Program
{
	public static void Main()
	{
		Host.Start();
		Host.Run(1);
		Console.Write(Host.Screen());
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string[] words = line.Trim().Split(' ', 3);
			try
			{
				switch (words[0])
				{
				case "click":
					Host.Click(words[1]);
					break;
				case "drag":
					Host.Drag(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
					break;
				case "type":
					Host.Type(words[1], words.Length > 2 ? words[2] : "");
					break;
				case "wait":
					Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
					break;
				default:
					Console.WriteLine("click PATH | drag PATH DY | type PATH TEXT | wait SECONDS | quit");
					continue;
				}
				Host.Run(0.5f);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			Console.WriteLine("----");
			Console.Write(Host.Screen());
		}
	}
}

// Stand-in for the phone that loads the app: starts the real App on the stand-in platform, shows
// the top page as text and reads taps (numbers) and the back button (back) from standard input.
using System;
using System.Text;
using HekmatBalgha;

namespace PhoneStandIn
{
	static class Program
	{
		static void Main()
		{
			Console.OutputEncoding = Encoding.UTF8;
			PhonePlatform.Install();
			var screen = new Screen(new App());
			Print(screen);

			string line;
			while ((line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line == "back")
				{
					if (!screen.Back())
					{
						Console.WriteLine("This is the home page: there is no page to go back from.");
						continue;
					}
				}
				else if (!int.TryParse(line, out int number) || !screen.Tap(number))
				{
					Console.WriteLine("Type the number of an element to tap it, or back.");
					continue;
				}
				Print(screen);
			}
		}

		static void Print(Screen screen)
		{
			Console.WriteLine("-- " + screen.TopPage.GetType().Name + " --");
			foreach (var line in screen.Show())
			{
				Console.WriteLine(line);
			}
			Console.WriteLine("(type a number to tap it, back to go back)");
		}
	}
}

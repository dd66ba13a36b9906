using Xamarin.Forms;

namespace HekmatBalgha
{
	/// <summary>
	/// The application that the phone platform starts with new App(). The static indexes keep
	/// each section's place while the app runs, so a section opened again shows the saying where
	/// the user left it; the totals are set by the pages when they read their lists.
	/// </summary>
	public class App : Application
	{
		public static int CurrentArabicWisdomIndex;
		public static int TotalArabicWisdomCount;
		public static int CurrentEnglishWisdomIndex;
		public static int TotalEnglishWisdomCount;
		public static int CurrentQuranPrayerIndex;
		public static int TotalQuranPrayerCount;

		public App ()
		{
			MainPage = new MainPage ();
		}
	}
}

/*
 * Starts the App on the platform that PhonePlatform.Install sets up and checks the home page
 * through Screen: the four tile titles read as text lines, which three icons are tappable, and
 * which page each tapped icon opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HekmatBalgha;
using PhoneStandIn;
using Xunit;

// App's indexes and Device.PlatformServices are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HekmatBalgha.Tests
{
	public class HomePageTests
	{
		[Fact]
		public void AppShowsFourTilesAndThreeOfTheirIconsOpenAPage()
		{
			PhonePlatform.Install();
			var screen = new Screen(new App());

			var lines = screen.Show();
			Assert.IsType<MainPage>(screen.TopPage);
			Assert.Equal(new[] { "حكم وأقوال عربية", "حكم وأقوال أجنبية", "أحاديث قدسية", "أدعية قرآنية" },
				lines.Where(line => !line.EndsWith(".png")));
			Assert.Equal(new[] { "[1] arabic2.png", "[2] english1.png", "[3] quran.png" },
				lines.Where(line => line.StartsWith("[")));

			var opened = new List<Type>();
			for (int number = 1; number <= 3; number++)
			{
				// Tap uses the numbering from the last Show, so the home page is shown again after
				// each Back before the next tap.
				screen.Show();
				screen.Tap(number);
				opened.Add(screen.TopPage.GetType());
				screen.Back();
			}
			Assert.Equal(new[] { typeof(ArabicWisdomPage), typeof(EnglishWisdomPage), typeof(QuranPrayerPage) }, opened);
		}
	}
}

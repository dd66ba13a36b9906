/*
 * Drives each section page through Screen and compares what it shows with the entries read
 * directly from the app's embedded XML resources. The constructor resets App's three static
 * indexes to zero, because they outlive each App, and then builds a new App; the helpers tap
 * elements by their displayed text and read the counter, saying and speaker from the page's lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using HekmatBalgha;
using PhoneStandIn;
using Xunit;

namespace HekmatBalgha.Tests
{
	public class SectionPageTests
	{
		const string Next = "التالي";
		const string Prev = "السابق";

		readonly Screen screen;

		public SectionPageTests()
		{
			PhonePlatform.Install();
			App.CurrentArabicWisdomIndex = 0;
			App.CurrentEnglishWisdomIndex = 0;
			App.CurrentQuranPrayerIndex = 0;
			screen = new Screen(new App());
		}

		[Theory]
		[InlineData("arabic2.png", typeof(ArabicWisdomPage), "HekmatBalgha.ArabicWisdom.xml")]
		[InlineData("english1.png", typeof(EnglishWisdomPage), "HekmatBalgha.EnglishWisdom.xml")]
		[InlineData("quran.png", typeof(QuranPrayerPage), "HekmatBalgha.QuranPrayer.xml")]
		public void SectionShowsItsOwnSayingsOneAtATimeWithNextAndPrev(string icon, Type pageType, string resource)
		{
			var entries = Entries(resource);

			Tap(icon);
			Assert.IsType(pageType, screen.TopPage);
			AssertShows(1, entries[0]);

			Tap(Next);
			AssertShows(2, entries[1]);
			Tap(Prev);
			AssertShows(1, entries[0]);

			// Prev on the first saying stays there.
			Tap(Prev);
			AssertShows(1, entries[0]);

			// Next on the last saying wraps to the first.
			for (int shown = 1; shown < entries.Count; shown++)
			{
				Tap(Next);
			}
			AssertShows(entries.Count, entries[entries.Count - 1]);
			Tap(Next);
			AssertShows(1, entries[0]);
		}

		[Fact]
		public void SectionOpenedAgainShowsTheSayingWhereTheUserLeftIt()
		{
			var entries = Entries("HekmatBalgha.EnglishWisdom.xml");
			Tap("english1.png");
			Tap(Next);
			Tap(Next);

			screen.Back();
			Assert.IsType<MainPage>(screen.TopPage);
			Tap("english1.png");

			AssertShows(3, entries[2]);
		}

		static List<Wisdom> Entries(string resource)
		{
			using (var reader = new StreamReader(typeof(App).Assembly.GetManifestResourceStream(resource)))
			{
				return (List<Wisdom>)new XmlSerializer(typeof(List<Wisdom>)).Deserialize(reader);
			}
		}

		void Tap(string text)
		{
			// Single fails the test unless exactly one numbered line ends with the text; the
			// number is the digits between the leading [ and the first ], so "[3] quran.png" gives
			// 3.
			var numbered = screen.Show().Single(line => line.StartsWith("[") && line.EndsWith("] " + text));
			screen.Tap(int.Parse(numbered.Substring(1, numbered.IndexOf(']') - 1)));
		}

		void AssertShows(int number, Wisdom entry)
		{
			var lines = screen.Show();
			// With number 3 the counter line is "( 3 )"; the two lines right after it must be the
			// entry's Text and then its SaidBy.
			var counter = "( " + number + " )";
			Assert.Equal(new[] { counter, entry.Text, entry.SaidBy }, lines.SkipWhile(line => line != counter).Take(3));
		}
	}
}

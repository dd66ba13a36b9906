/*
 * Shows one wisdom entry at a time, read from an XML resource embedded in the assembly, with Next
 * and Previous buttons that step through the list. The constructor loads the XAML, builds the grid
 * of labels and buttons in code, and then shows the entry at App.CurrentArabicWisdomIndex. Each
 * click fades the text out, changes that shared index, reloads and displays the entry, then fades
 * back in. ShowWisdom also writes App.TotalArabicWisdomCount and pulls an out-of-range index back
 * to zero.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace HekmatBalgha
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ArabicWisdomPage : ContentPage
	{
		Label lblWisdomIndex;
		Label lblWisdom;
		Label lblSaidBy;
		Button btnNext;
		Button btnPrev;
		/// <summary>
		/// Set while the matching click handler is animating, so repeated taps during the fade are
		/// ignored; each button has its own flag.
		/// </summary>
		bool nextInCall;
		bool prevInCall;


		public ArabicWisdomPage()
		{
			// Must run before PrepareUI, which adds the built grid to stkMain from the XAML.
			InitializeComponent ();
			PrepareUI ();
			ShowWisdom (App.CurrentArabicWisdomIndex);
		}

		/// <summary>
		/// Re-reads and deserializes the whole embedded XML on every call instead of caching the
		/// list.
		/// </summary>
		void ShowWisdom(int currentIndex)
		{
			var assembly = typeof(ArabicWisdomPage).GetTypeInfo().Assembly;

			Stream stream = assembly.GetManifestResourceStream("HekmatBalgha.ArabicWisdom.xml");
			using (StreamReader sr = new StreamReader(stream)) {
				XmlSerializer serializer = new XmlSerializer(typeof(List<Wisdom>));
				List<Wisdom> lw = (List<Wisdom>) serializer.Deserialize(sr);

				App.TotalArabicWisdomCount = lw.Count;

				// With 40 entries, an index of 40 (Next on the last entry) wraps to 0.
				if (currentIndex > App.TotalArabicWisdomCount - 1) {
					App.CurrentArabicWisdomIndex = 0;
					currentIndex = 0;
				}
				else if (currentIndex < 0) {
					// Previous on the first entry gives -1, which is clamped to 0 rather than
					// wrapped to the end.
					currentIndex = 0;
					App.CurrentArabicWisdomIndex = 0;
				}

				// Displays the index one-based, so index 0 shows "( 1 )".
				lblWisdomIndex.Text = "( " + (currentIndex+1) + " )";
				lblWisdom.Text = lw[currentIndex].Text;
				lblSaidBy.Text = lw[currentIndex].SaidBy;
			}
		}

		/// <summary>
		/// Both buttons stay clickable because only opacity changes. Since this is an else-if, at
		/// most one button is hidden.
		/// </summary>
		void SetButtonsEnables()
		{
			btnPrev.Opacity = 100;
			btnNext.Opacity = 100;

			if (App.CurrentArabicWisdomIndex == 0) {
				btnPrev.Opacity = 0;
			} else if (App.CurrentArabicWisdomIndex == App.TotalArabicWisdomCount - 1) {
				btnNext.Opacity = 0;
			}
		}

		void PrepareUI()
		{
			Grid mainGrid = new Grid{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				ColumnSpacing = 3,
				RowSpacing = 3
			};
			// Star heights split the page 25:40:10:25 between the number, the text, the
			// attribution and the buttons.
			mainGrid.RowDefinitions.Add(new RowDefinition{Height = new GridLength(25,GridUnitType.Star)   });
			mainGrid.RowDefinitions.Add(new RowDefinition{Height = new GridLength(40,GridUnitType.Star)   });
			mainGrid.RowDefinitions.Add(new RowDefinition{Height = new GridLength(10,GridUnitType.Star)   });
			mainGrid.RowDefinitions.Add(new RowDefinition{Height = new GridLength(25,GridUnitType.Star)   });

			mainGrid.ColumnDefinitions.Add(new ColumnDefinition{Width = new GridLength(1, GridUnitType.Star)});

			// The initial label texts are overwritten by ShowWisdom in the constructor.
			lblWisdomIndex = new Label{Text = "( 10 )",TextColor = Color.White,FontSize = Device.GetNamedSize (NamedSize.Large, typeof (Label)) ,
				HorizontalTextAlignment = TextAlignment.Center,HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.CenterAndExpand
			};
			mainGrid.Children.Add (lblWisdomIndex,0,0);

			ScrollView sv = new ScrollView {
				Orientation = ScrollOrientation.Vertical,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			lblWisdom = new Label { Text = "يرى الناجح حلا لكل مشكلة، أما الفاشل فيري المشكلة في كل حل",TextColor = Color.White,FontSize = Device.GetNamedSize (NamedSize.Large, typeof (Label)),
				Margin = new Thickness{Left = 10, Top =10, Right = 10, Bottom = 10},
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand
			};
			sv.Content = lblWisdom;
			mainGrid.Children.Add (sv, 0, 1);

			lblSaidBy = new Label { Text = "-",TextColor = Color.White,FontSize = 20,
				Margin = new Thickness{Left =0, Top =0, Right = 200, Bottom = 0},
				HorizontalTextAlignment = TextAlignment.Center,HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand
			};
			mainGrid.Children.Add (lblSaidBy,0,2);

			Grid btnPanel = new Grid{HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand,
				ColumnSpacing = 3,
				RowSpacing = 3
			};
			btnPanel.RowDefinitions.Add(new RowDefinition{Height = new GridLength(100,GridUnitType.Star)   });
			btnPanel.ColumnDefinitions.Add(new ColumnDefinition{Width = new GridLength(1, GridUnitType.Star)});
			btnPanel.ColumnDefinitions.Add(new ColumnDefinition{Width = new GridLength(1, GridUnitType.Star)});
			mainGrid.Children.Add (btnPanel,0,3);

			btnNext = new Button { Text = "التالي", TextColor=Color.White, WidthRequest =100, HeightRequest = 70, BorderWidth =90,
				BorderColor=Color.White, BorderRadius = 90,
				FontSize = Device.GetNamedSize (NamedSize.Medium, typeof (Label)),
				BackgroundColor = Color.Transparent, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center
			};
			btnPrev = new Button { Text = "السابق", TextColor=Color.White, WidthRequest =100, HeightRequest = 70, BorderWidth =90,
				BorderColor=Color.White, BorderRadius = 90,
				FontSize = Device.GetNamedSize (NamedSize.Medium, typeof (Label)),
				BackgroundColor = Color.Transparent, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center
			};
			// Next goes in the left column and Previous in the right.
			btnPanel.Children.Add (btnNext, 0, 0);
			btnPanel.Children.Add (btnPrev, 1, 0);

			btnNext.Clicked += BtnNext_Clicked;
			btnPrev.Clicked += BtnPrev_Clicked;

			stkMain.Children.Add (mainGrid);
		}

		private async void BtnPrev_Clicked (object sender, EventArgs e)
		{
			if (!prevInCall) {
				prevInCall = true;

				// The index only changes after the fade-out finishes, so the old text never
				// appears at full opacity with the new number.
				await lblWisdom.FadeTo (0, 250);

				App.CurrentArabicWisdomIndex--;
				ShowWisdom (App.CurrentArabicWisdomIndex);

				await lblWisdom.FadeTo (1, 250);

				// Reset only after the fade-in completes, so one tap moves exactly one entry.
				prevInCall = false;
			}
		}

		private async void BtnNext_Clicked (object sender, EventArgs e)
		{
			if (!nextInCall) {
				nextInCall = true;
				
				await lblWisdom.FadeTo (0, 250);

				// ShowWisdom clamps the incremented index if it passes the last entry.
				App.CurrentArabicWisdomIndex++;
				ShowWisdom (App.CurrentArabicWisdomIndex);
				
				await lblWisdom.FadeTo (1, 250);

				nextInCall = false;
			}
		}
	}
}

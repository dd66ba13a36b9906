/*
 * Shows one saying at a time from an XML list embedded in the assembly, with its 1-based position
 * and author, and steps through the list with two buttons. The position is kept in
 * App.CurrentEnglishWisdomIndex, which the constructor reads and the click handlers change before
 * ShowWisdom reads and clamps it. Each ShowWisdom call reloads and deserializes the whole
 * resource, and also stores the list size in App.TotalEnglishWisdomCount. PrepareUI builds the
 * controls in code and adds them to stkMain.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace HekmatBalgha
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EnglishWisdomPage : ContentPage
	{
		Label lblWisdomIndex;
		Label lblWisdom;
		Label lblSaidBy;
		Button btnNext;
		Button btnPrev;
		/// <summary>
		/// Each flag is set while its button's fade-out, update and fade-in run, so more clicks on
		/// that same button are ignored until the sequence ends; each flag guards only its own
		/// button.
		/// </summary>
		bool nextInCall;
		bool prevInCall;

		public EnglishWisdomPage()
		{
			InitializeComponent();
			// The labels and buttons are created here, so this call must come before ShowWisdom,
			// which writes to them.
			PrepareUI();
			ShowWisdom(App.CurrentEnglishWisdomIndex);
		}
		private void ShowWisdom(int currentIndex)
		{
			// The resource name must match the embedded file's full name; if no resource is found,
			// the null stream makes the StreamReader constructor throw.
			var assembly = typeof(EnglishWisdomPage).GetTypeInfo().Assembly;
			var stream =
				assembly.GetManifestResourceStream("HekmatBalgha.EnglishWisdom.xml");
			using (var reader = new System.IO.StreamReader(stream))
			{
				var serializer = new XmlSerializer(typeof(List<Wisdom>));
				var wisdoms = (List<Wisdom>)serializer.Deserialize(reader);
				// The count is stored on App so that other code, such as SetButtonsEnables, can
				// tell where the last index is.
				App.TotalEnglishWisdomCount = wisdoms.Count;
				// An index past the end wraps to the first saying, and a negative one is held at
				// the first. For example, with 5 sayings, index 5 becomes 0, and index -1 (Prev
				// pressed at the first) also becomes 0.
				if (currentIndex > App.TotalEnglishWisdomCount - 1)
				{
					App.CurrentEnglishWisdomIndex = 0;
					currentIndex = 0;
				}
				else if (currentIndex < 0)
				{
					currentIndex = 0;
					App.CurrentEnglishWisdomIndex = 0;
				}
				// The position is shown 1-based, so index 0 is shown as "( 1 )".
				lblWisdomIndex.Text = "( " + (currentIndex + 1).ToString() + " )";
				lblWisdom.Text = wisdoms[currentIndex].Text;
				lblSaidBy.Text = wisdoms[currentIndex].SaidBy;
			}

		}
		/// <summary>
		/// Hides Prev at the first saying and Next at the last by setting opacity to 0. Because of
		/// the else-if, a list with one saying hides only Prev.
		/// </summary>
		private void SetButtonsEnables()
		{
			btnPrev.Opacity = 100;
			btnNext.Opacity = 100;

			if (App.CurrentEnglishWisdomIndex == 0)
			{
				btnPrev.Opacity = 0;
			}
			else if (App.CurrentEnglishWisdomIndex == App.TotalEnglishWisdomCount - 1)
			{
				btnNext.Opacity = 0;
			}
		}
		private void PrepareUI()
		{
			Grid gridUp = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				ColumnSpacing = 3,
				RowSpacing = 3
			};

			// Star heights split the grid's height 25:40:10:25 between the index, the saying, the
			// author and the button row.
			gridUp.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
			gridUp.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40, GridUnitType.Star) });
			gridUp.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
			gridUp.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });


			gridUp.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			lblWisdomIndex = new Label
			{
				Text = "( 10 )",
				TextColor = Color.White,
				FontSize = 35,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalTextAlignment = TextAlignment.Center
			};
			gridUp.Children.Add(lblWisdomIndex, 0, 0);

			ScrollView sc = new ScrollView
			{
				Orientation = ScrollOrientation.Vertical,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			// The text set here is only a placeholder; ShowWisdom replaces it as soon as the
			// constructor runs.
			lblWisdom = new Label
			{
				Text = "يرى الناجح حلا لكل مشكلة، أما الفاشل فيري المشكلة في كل حل",
				TextColor = Color.White,
				FontSize = 25,
				Margin = new Thickness(10, 10, 10, 10),
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			// The saying sits inside a vertical ScrollView, so long text scrolls within its
			// 40-share row.
			sc.Content = lblWisdom;
			gridUp.Children.Add(sc, 0, 1);


			lblSaidBy = new Label
			{
				Text = "-",
				TextColor = Color.White,
				FontSize = 20,
				Margin=new Thickness(0,0,200,0),
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand
				
			};
			gridUp.Children.Add(lblSaidBy, 0, 2);


			Grid gridDown = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				ColumnSpacing = 3,
				RowSpacing = 3
			};
			gridDown.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100, GridUnitType.Star) });

			// Two equal star columns split the button row in half; Next goes in the left column
			// and Prev in the right.
			gridDown.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			gridDown.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

			gridUp.Children.Add(gridDown, 0, 3);

			btnNext = new Button
			{
				Text = "التالي",
				TextColor=Color.White,
				WidthRequest =100,
				HeightRequest=70,
				BorderWidth=90,
				BorderColor = Color.White,
				BorderRadius = 90,
				FontSize = 30,
				BackgroundColor = Color.Transparent,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			btnPrev = new Button
			{
				Text = "السابق",
				TextColor = Color.White,
				WidthRequest = 100,
				HeightRequest = 70,
				BorderWidth = 90,
				BorderColor = Color.White,
				BorderRadius = 90,
				FontSize = 30,
				BackgroundColor = Color.Transparent,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};

			gridDown.Children.Add(btnNext, 0, 0);
			gridDown.Children.Add(btnPrev, 1, 0);

			btnNext.Clicked += BtnNext_Clicked;
			btnPrev.Clicked += BtnPrev_Clicked;
			// stkMain is created by InitializeComponent, so this line depends on that call having
			// run first.
			stkMain.Children.Add(gridUp);

		}
		private async void BtnPrev_Clicked(object sender, EventArgs e)
		{
			if (!prevInCall)
			{
				prevInCall = true;
				// The saying fades out over 250 ms, is replaced, then fades back in; the flag is
				// cleared only after the fade-in ends.
				await lblWisdom.FadeTo(0, 250);
				// The shared App index is decremented before the call. ShowWisdom may then clamp
				// it back to 0.
				ShowWisdom(--App.CurrentEnglishWisdomIndex);
				await lblWisdom.FadeTo(1, 250);
				prevInCall = false;
			}
		}
		private async void BtnNext_Clicked(object sender, EventArgs e)
		{
			if (!nextInCall)
			{
				nextInCall = true;
				await lblWisdom.FadeTo(0, 250);
				// The shared App index is incremented before the call. ShowWisdom wraps it to 0
				// once it passes the last saying.
				ShowWisdom(++App.CurrentEnglishWisdomIndex);
				await lblWisdom.FadeTo(1, 250);
				nextInCall = false;
			}
		}
	}
}

/*
 * Builds the home screen in code once the XAML layout has loaded: a two-by-two grid of tiles is
 * added to the stkMain container, and each tile shows an icon above an Arabic caption on a dark
 * slate background. The constructor loads the XAML and then calls PrepareUI, which builds the
 * tiles and wires tap handlers onto three of the icons. Each of those handlers creates a new
 * section page and pushes it modally. The fourth tile is built the same way but gets no handler.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace HekmatBalgha
{
	public partial class MainPage : ContentPage
	{
        public MainPage()
		{
			InitializeComponent();
            // PrepareUI must come after InitializeComponent because it adds to stkMain, which the
            // XAML load assigns; called earlier, stkMain would still be null and the Add would
            // throw a NullReferenceException.
            PrepareUI();
		}

        private void PrepareUI()
        {
            // Both layout options use FillAndExpand, so the grid takes all the space stkMain gives
            // it. The 3-unit spacing separates cells in both directions.
            Grid grid1 = new Grid()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 3,
                RowSpacing = 3
            };

            // Two rows and two columns, each one star of weight 1, split the space evenly. For
            // example, in 360 units of width each column gets (360 - 3) / 2 = 178.5 units, and the
            // rows are split the same way.
            grid1.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid1.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Every tile stack uses zero spacing so the icon and caption sit directly together.
            // The 10-unit margin adds a gap around each tile on top of the grid's 3-unit cell
            // spacing.
            var stkArabicWisdom = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.DarkSlateGray,
                Spacing = 0,
                Margin = 10
            };

            // The source is a bare file name, so the image is resolved from each platform's
            // bundled resources. The 100 by 100 request is centred within the tile.
            var imgStkArabicWisdom = new Image
            {
                Source = "arabic2.png",
                WidthRequest = 100,
                HeightRequest = 100,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            // The font size comes from NamedSize.Large for Label, so its actual value is chosen
            // per platform rather than fixed here.
            var lblStkArabicWisdom = new Label()
            {
                Text = "حكم وأقوال عربية",
                WidthRequest = 300,
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            stkArabicWisdom.Children.Add(imgStkArabicWisdom);
            stkArabicWisdom.Children.Add(lblStkArabicWisdom);
            // The recognizer goes on the image only, not on the stack or the label, so a tap on
            // the caption or the tile background does not navigate.
            var arabicWisdomGestureRecognizer = new TapGestureRecognizer();
            arabicWisdomGestureRecognizer.Tapped += ArabicWisdomGestureRecognizer_Tapped;
            imgStkArabicWisdom.GestureRecognizers.Add(arabicWisdomGestureRecognizer);

            var stkEnglishWisdom = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.DarkSlateGray,
                Spacing = 0,
                Margin = 10
            };

            var imgStkEnglishWisdom = new Image
            {
                Source = "english1.png",
                WidthRequest = 100,
                HeightRequest = 100,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            
            var lblStkEnglishWisdom = new Label()
            {
                Text = "حكم وأقوال أجنبية",
                WidthRequest = 300,
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            stkEnglishWisdom.Children.Add(imgStkEnglishWisdom);
            stkEnglishWisdom.Children.Add(lblStkEnglishWisdom);
            var englishWisdomGestureRecognizer = new TapGestureRecognizer();
            englishWisdomGestureRecognizer.Tapped += EnglishWisdomGestureRecognizer_Tapped;
            imgStkEnglishWisdom.GestureRecognizers.Add(englishWisdomGestureRecognizer);

            // This tile is built like the others, but no tap recognizer is attached to any of its
            // views, so tapping it opens nothing.
            var stkGodSaying = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.DarkSlateGray,
                Spacing = 0,
                Margin = 10
            };

            var imgStkGodSaying = new Image
            {
                Source = "godsaying.png",
                WidthRequest = 100,
                HeightRequest = 100,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            
            var lblStkGodSaying = new Label()
            {
                Text = "أحاديث قدسية",
                WidthRequest = 300,
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            stkGodSaying.Children.Add(imgStkGodSaying);
            stkGodSaying.Children.Add(lblStkGodSaying);

            // Built the same way as the wisdom tiles, and like them it wires its tap handler only
            // to its image.
            var stkQuranPrayer = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.DarkSlateGray,
                Spacing = 0,
                Margin = 10
            };

            var imgStkQuranPrayer = new Image
            {
                Source = "quran.png",
                WidthRequest = 100,
                HeightRequest = 100,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            
            var lblStkQuranPrayer = new Label()
            {
                Text = "أدعية قرآنية",
                WidthRequest = 300,
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            stkQuranPrayer.Children.Add(imgStkQuranPrayer);
            stkQuranPrayer.Children.Add(lblStkQuranPrayer);
            var quranPrayerGestureRecognizer = new TapGestureRecognizer();
            quranPrayerGestureRecognizer.Tapped += QuranPrayerGestureRecognizer_Tapped;
            imgStkQuranPrayer.GestureRecognizers.Add(quranPrayerGestureRecognizer);

            // Children.Add(view, left, top) takes the column before the row. This places the
            // Arabic tile at column 1, row 0 (top right) and the English tile at column 0, row 0
            // (top left). The bottom row follows the same right-then-left order.
            grid1.Children.Add(stkArabicWisdom, 1, 0);
            grid1.Children.Add(stkEnglishWisdom, 0, 0);
            grid1.Children.Add(stkGodSaying, 1, 1);
            grid1.Children.Add(stkQuranPrayer, 0, 1);

            // The grid is appended after whatever children the XAML already declares in stkMain,
            // so it appears below them in that layout.
            this.stkMain.Children.Add(grid1);
        }

        /// <summary>
        /// The handler is async void because event handlers must return void. Awaiting the push
        /// lets the UI thread keep running while the modal page is presented.
        /// </summary>
        async void QuranPrayerGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            QuranPrayerPage quranPrayerPage = new QuranPrayerPage();
            // A modal push needs no NavigationPage wrapper and shows no navigation bar. Each tap
            // builds a new page instance; the place in the list carries over in App's static index.
            await Navigation.PushModalAsync(quranPrayerPage);
        }

        /// <summary>
        /// Follows the same pattern as the Quran handler: every tap creates a new page instance and
        /// pushes it modally.
        /// </summary>
        async void EnglishWisdomGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            EnglishWisdomPage englishWisdomPage= new EnglishWisdomPage();
            await Navigation.PushModalAsync(englishWisdomPage);
        }

        /// <summary>
        /// Follows the same pattern again, for the top-right tile's icon.
        /// </summary>
        async void ArabicWisdomGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            ArabicWisdomPage arabicWisdomPage = new ArabicWisdomPage();
            await Navigation.PushModalAsync(arabicWisdomPage);
        }
    }
}

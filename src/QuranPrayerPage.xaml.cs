/*
 * Shows one entry at a time from a list of Wisdom records read from the embedded QuranPrayer.xml
 * resource, with Next and Previous buttons that move a shared index kept on App. The constructor
 * builds the whole layout in code and then renders App.CurrentQuranPrayerIndex. Each click fades
 * the main text out, shifts the index, rereads and re-renders through ShowWisdom, then fades back
 * in. ShowWisdom also refreshes App.TotalQuranPrayerCount and writes any reset of an out-of-range
 * index back to App.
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
    public partial class QuranPrayerPage : ContentPage
    {
        Label lblWisdomIndex;
        Label lblWisdom;
        Label lblSaidBy;
        Button btnNext;
        Button btnPrev;

        /// <summary>
        /// Set while BtnNext_Clicked awaits its two 250 ms fades, so further Next taps in that
        /// window are dropped rather than advancing the index again.
        /// </summary>
        bool nextInCall = false;
        /// <summary>
        /// Same guard for BtnPrev_Clicked; the two flags are separate, so one Next and one Previous
        /// click can overlap.
        /// </summary>
        bool prevInCall = false;

        /// <summary>
        /// InitializeComponent must run first so that stkMain exists. PrepareUI must then create
        /// the labels before ShowWisdom writes to them.
        /// </summary>
        public QuranPrayerPage()
        {
            InitializeComponent();

            PrepareUI();

            ShowWisdom(App.CurrentQuranPrayerIndex);
        }

        /// <summary>
        /// Deserializes the full resource on every call. An index above the last entry or below
        /// zero both become 0, locally and on App. For example, with 12 entries, 12 becomes 0 and
        /// -1 also becomes 0 rather than 11, so Previous on the first entry stays there while Next
        /// on the last wraps to the start.
        /// </summary>
        void ShowWisdom(int currentIndex)
        {
            using (StreamReader sr = new StreamReader(typeof(QuranPrayerPage).GetTypeInfo().Assembly.GetManifestResourceStream("HekmatBalgha.QuranPrayer.xml")))
            {
                // XmlSerializer maps child elements onto the public properties of Wisdom by name;
                // for List<Wisdom> the default root element is ArrayOfWisdom.
                XmlSerializer serializer = new XmlSerializer(typeof(List<Wisdom>));

                var Wisdoms = (List<Wisdom>)serializer.Deserialize(sr);

                // SetButtonsEnables reads this count to recognise the last entry.
                App.TotalQuranPrayerCount = Wisdoms.Count;

                if (currentIndex > (App.TotalQuranPrayerCount - 1))
                {
                    App.CurrentQuranPrayerIndex = 0;
                    currentIndex = 0;
                }
                else if (currentIndex < 0)
                {
                    currentIndex = 0;
                    App.CurrentQuranPrayerIndex = 0;
                }

                // The shown number is 1-based: index 0 displays "( 1 )".
                lblWisdomIndex.Text = "( " + (currentIndex + 1) + " )";

                lblWisdom.Text = Wisdoms[currentIndex].Text;

                lblSaidBy.Text = Wisdoms[currentIndex].SaidBy;
            }
        }

        /// <summary>
        /// Marks the ends of the list only through Opacity; IsEnabled is never changed here.
        /// </summary>
        void SetButtonsEnables()
        {
            // Both buttons are made visible first so a button hidden at one end shows again once
            // the index moves away from it.
            btnPrev.Opacity = 100;
            btnNext.Opacity = 100;

            if (App.CurrentQuranPrayerIndex == 0)
            {
                btnPrev.Opacity = 0;
            }
            else if (App.CurrentQuranPrayerIndex == (App.TotalQuranPrayerCount - 1))
            {
                btnNext.Opacity = 0;
            }
        }

        /// <summary>
        /// Lays out a single-column grid whose four star rows share height 25:40:10:25, holding the
        /// index, the scrollable text, the attribution and the button bar. On about 800 units of
        /// height, ignoring the 3-unit spacing, that is roughly 200, 320, 80 and 200.
        /// </summary>
        void PrepareUI()
        {
            Grid grd = new Grid()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 3,
                RowSpacing = 3
            };

            grd.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
            grd.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40, GridUnitType.Star) });
            grd.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
            grd.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });

            grd.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // The Text here is only placeholder content until ShowWisdom runs in the constructor.
            lblWisdomIndex = new Label()
            {
                Text = "( 10 )",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 35,
                HorizontalTextAlignment = TextAlignment.Center
            };

            grd.Children.Add(lblWisdomIndex, 0, 0);

            // Long entries scroll inside the 40-share row instead of being clipped by it.
            ScrollView scrVw = new ScrollView()
            {
                Orientation = ScrollOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };

            lblWisdom = new Label()
            {
                Text = "يرى الناجح حلا لكل مشكلة، أما الفاشل فيري المشكلة في كل حل",
                TextColor = Color.White,
                FontSize = 25,
                Margin = new Thickness(10, 10, 10, 10),
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            scrVw.Content = lblWisdom;

            grd.Children.Add(scrVw, 0, 1);

            lblSaidBy = new Label()
            {
                Text = "-",
                TextColor = Color.White,
                FontSize = 20,
                Margin = new Thickness(0, 0, 200, 0),
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            grd.Children.Add(lblSaidBy, 0, 2);

            // A nested one-row grid with two equal columns puts the buttons side by side.
            Grid grdButton = new Grid()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 3,
                RowSpacing = 3
            };

            grdButton.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100, GridUnitType.Star) });

            grdButton.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grdButton.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            grd.Children.Add(grdButton, 0, 3);

            btnNext = new Button()
            {
                Text = "التالي",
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

            btnPrev = new Button()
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

            // Next sits in column 0 and Previous in column 1.
            grdButton.Children.Add(btnNext, 0, 0);
            grdButton.Children.Add(btnPrev, 1, 0);

            // Handlers are attached here once, and the constructor runs PrepareUI once, so each
            // click fires a single handler.
            btnNext.Clicked += BtnNext_Clicked;
            btnPrev.Clicked += BtnPrev_Clicked;

            stkMain.Children.Add(grd);
        }

        /// <summary>
        /// The fade-out completes before the index changes so the old text is never swapped while
        /// visible; the flag is cleared only after the fade-in ends.
        /// </summary>
        async void BtnPrev_Clicked(object sender, EventArgs e)
        {
            if (prevInCall == false)
            {
                prevInCall = true;

                await lblWisdom.FadeTo(0, 250);

                // The decrement can leave the index at -1. ShowWisdom then clamps it back to 0
                // before anything is read.
                App.CurrentQuranPrayerIndex--;

                ShowWisdom(App.CurrentQuranPrayerIndex);

                await lblWisdom.FadeTo(1, 250);

                prevInCall = false;
            }
        }

        /// <summary>
        /// The index is changed on App before ShowWisdom runs so that any wrap to 0 is stored back
        /// in App.
        /// </summary>
        async void BtnNext_Clicked(object sender, EventArgs e)
        {
            if (nextInCall == false)
            {
                nextInCall = true;

                await lblWisdom.FadeTo(0, 250);

                // Past the last entry, ShowWisdom wraps the index back to 0.
                App.CurrentQuranPrayerIndex++;

                ShowWisdom(App.CurrentQuranPrayerIndex);

                await lblWisdom.FadeTo(1, 250);

                nextInCall = false;
            }
        }
    }
}

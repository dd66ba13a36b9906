// Stand-in for the phone's screen and touch: shows the top page as text lines and delivers taps
// and the back button to it, as the Android or iOS renderers would.
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace PhoneStandIn
{
	public class Screen
	{
		readonly Application app;
		readonly List<View> tappables = new List<View>();

		public Screen(Application app)
		{
			this.app = app;
		}

		/// <summary>
		/// The last page pushed modally, else the application's MainPage.
		/// </summary>
		public Page TopPage
		{
			get
			{
				var modals = app.MainPage.Navigation.ModalStack;
				return modals.Count > 0 ? modals[modals.Count - 1] : app.MainPage;
			}
		}

		/// <summary>
		/// The top page in visual-tree order: each Label's text, each Image's file name and each
		/// Button's text. Tappable elements are numbered from 1, in the order Tap takes.
		/// </summary>
		public List<string> Show()
		{
			tappables.Clear();
			var lines = new List<string>();
			Walk(TopPage, lines);
			return lines;
		}

		void Walk(Element element, List<string> lines)
		{
			string text = null;
			if (element is Label label)
			{
				text = label.Text;
			}
			else if (element is Image image)
			{
				text = (image.Source as FileImageSource)?.File;
			}
			else if (element is Button button)
			{
				text = button.Text;
			}

			if (element is Button || (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any()))
			{
				tappables.Add((View)element);
				text = "[" + tappables.Count + "] " + text;
			}
			if (text != null)
			{
				lines.Add(text);
			}

			foreach (var child in ((IElementController)element).LogicalChildren)
			{
				Walk(child, lines);
			}
		}

		/// <summary>
		/// Taps the element numbered by the last Show; false when there is no such number.
		/// </summary>
		public bool Tap(int number)
		{
			if (number < 1 || number > tappables.Count)
			{
				return false;
			}
			var view = tappables[number - 1];
			if (view is Button button)
			{
				((IButtonController)button).SendClicked();
			}
			else
			{
				foreach (var recognizer in view.GestureRecognizers.OfType<TapGestureRecognizer>())
				{
					recognizer.SendTapped(view);
				}
			}
			return true;
		}

		/// <summary>
		/// The phone's back button: pops the top modal page; false on the home page.
		/// </summary>
		public bool Back()
		{
			if (app.MainPage.Navigation.ModalStack.Count == 0)
			{
				return false;
			}
			app.MainPage.Navigation.PopModalAsync();
			return true;
		}
	}
}

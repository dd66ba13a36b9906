/*
 * Declares an empty Xamarin.Forms view type with a parameterless constructor.
 */
using Xamarin.Forms;

namespace HekmatBalgha
{
	public class AdControlView:Xamarin.Forms.View {
		public AdControlView ()
		{
		}
	}
}

// Stand-in for the phone platform's services (the Android or iOS renderers' side of Xamarin.Forms),
// which can't run on this machine. Only what the app's code reaches is answered; the rest throws.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneStandIn
{
	public static class PhonePlatform
	{
		/// <summary>
		/// Does what a platform's Forms.Init does for the app: the platform services, and the
		/// system resources that new Application asks DependencyService for.
		/// </summary>
		public static void Install()
		{
			Device.PlatformServices = new PlatformServices();
			DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
		}
	}

	class PlatformServices : IPlatformServices
	{
		// Everything runs on the one thread that reads the input, so no work is sent elsewhere.
		public bool IsInvokeRequired => false;

		public void BeginInvokeOnMainThread(Action action)
		{
			action();
		}

		public Ticker CreateTicker()
		{
			return new AnimationsOffTicker();
		}

		public Assembly[] GetAssemblies()
		{
			return AppDomain.CurrentDomain.GetAssemblies();
		}

		/// <summary>
		/// Font sizes of a phone-sized screen, in device-independent units.
		/// </summary>
		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size)
			{
				case NamedSize.Micro:
					return 10;
				case NamedSize.Small:
				case NamedSize.Caption:
					return 12;
				case NamedSize.Medium:
					return 17;
				case NamedSize.Large:
					return 22;
				case NamedSize.Title:
					return 24;
				case NamedSize.Subtitle:
					return 18;
				case NamedSize.Header:
					return 20;
				default:
					return 14;
			}
		}

		// A phone in its default, light theme.
		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public string RuntimePlatform => throw new NotSupportedException();

		public string GetHash(string input) => throw new NotSupportedException();

		public string GetMD5Hash(string input) => throw new NotSupportedException();

		public Color GetNamedColor(string name) => throw new NotSupportedException();

		public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

		public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

		public void OpenUriAction(Uri uri) => throw new NotSupportedException();

		public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

		public void QuitApplication() => throw new NotSupportedException();

		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
	}

	/// <summary>
	/// A phone with animations turned off: every animation, such as FadeTo, finishes at once.
	/// </summary>
	class AnimationsOffTicker : Ticker
	{
		public override bool SystemEnabled => false;

		protected override void EnableTimer()
		{
		}

		protected override void DisableTimer()
		{
		}
	}

	class SystemResourcesProvider : ISystemResourcesProvider
	{
		public IResourceDictionary GetSystemResources()
		{
			return new ResourceDictionary();
		}
	}
}

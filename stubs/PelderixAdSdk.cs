// Stand-in for the Pelderix ad SDK (MelrovikAds): each call prints what was asked and no ad is
// shown. There is no ad server here, so the config fetch reports failure to its delegate.
using System;
using UnityEngine;

namespace PelderixAdSdk {
	public static class MelrovikAds {
		public static bool melrovikAdsSdk_initialized;
		public const int BannerTopLeftPosition = 0;
		public const int ScreenOrientation_Landscape = 0;

		static void Ask(string what) {
			Console.WriteLine("ad: " + what);
		}

		public static void setConfig(bool testMode, string packageName, string appName, string version,
				NetworkHandler handler, int orientation) {
			Ask("config " + packageName);
			handler.FetchConfig();
		}

		public static void init(string data) {
			melrovikAdsSdk_initialized = true;
			Ask("init");
		}

		public static void logScreen(string screen) { Ask("screen " + screen); }
		public static void getBanner(string screen, int position, bool show) { Ask("banner " + screen); }
		public static void getInterestitial(string screen) { Ask("interstitial " + screen); }
		public static void getExitAd(string screen) { Ask("exit ad " + screen); }
		public static void onApplicationQuit() { Ask("quit"); }
	}

	public abstract class PELDERIXNetworkHandlerDelegate : MonoBehaviour {
		public abstract void NetworkCallSuccess(string data);
		public abstract void NetworkCallFailure(string errorMsg);
	}

	public class NetworkHandler {
		PELDERIXNetworkHandlerDelegate handlerDelegate;

		public NetworkHandler(PELDERIXNetworkHandlerDelegate handlerDelegate) {
			this.handlerDelegate = handlerDelegate;
		}

		/// <summary>No ad server answers here.</summary>
		public void FetchConfig() {
			handlerDelegate.NetworkCallFailure("no ad server");
		}
	}
}

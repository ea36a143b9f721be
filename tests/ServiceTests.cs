/*
 * Checks the scripts that reach WWW_BASE_URL, which Host points at stubs/server: the ad-frequency
 * fetch and interstitial pacing, the promo image cache and link, push registration and
 * notifications, plus the rate-us counter. Tests send that URL to a missing path or to a local
 * HttpListener to see failure and request handling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using static Level;

public class ServiceTests : Host {
	[Fact]
	public void InterstitialFrequencyFromTheServerAndPacing () {
		string server = Environment.GetEnvironmentVariable("WWW_BASE_URL");
		// A missing path leaves the frequency at 3, while the stub server's value sets 4; the ads
		// object survives the later scene load.
		Environment.SetEnvironmentVariable("WWW_BASE_URL", server + "/missing");
		Add<MopubAds>("Ads");
		Run(0.3f);
		Assert.Equal(3, MopubAds.InterstitFreq);
		Environment.SetEnvironmentVariable("WWW_BASE_URL", server);
		MopubAds ads = Add<MopubAds>("Ads");
		Run(0.3f);
		Assert.Equal(4, MopubAds.InterstitFreq);
		Manager("MainMenu");
		Assert.True(ads != null);

		// With the frequency at 4 the counter goes 1, 2, 3 and wraps to 0 on the fourth call, and
		// no call here reports an event.
		List<int> counts = new List<int>();
		for (int i = 0; i < 5; i++) {
			Assert.False(MopubAds.InterstitialEventOccurred());
			counts.Add(MopubAds.interstitialCounter);
		}
		Assert.Equal(new[] { 1, 2, 3, 0, 1 }, counts);
	}

	[Fact]
	public void PromoLinkImageAndHeadImage () {
		// With no image URL loaded, the head image hides its yoyo object.
		Inters_YoyoImageCache.bUrlLoad = false;
		Inter_YoyoHeadImage empty = Add<Inter_YoyoHeadImage>("NoImage");
		empty.yoyoObject = Obj("Yoyo", true);
		Engine.Frame(0);
		Assert.False(empty.yoyoObject.activeSelf);

		Inters_YoyoImageCache cache = Add<Inters_YoyoImageCache>("Cache");
		Inters_Yoyo promo = Add<Inters_Yoyo>("Promo");
		Run(0.3f);
		Assert.True(Inters_YoyoImageCache.bUrlLoad);
		Assert.Null(Inters_YoyoImageCache.wwwUrl.error);
		// The cache loads its image once; a second cache destroys itself on its first frame.
		Assert.Single(Engine.Log.FindAll(line => line.StartsWith("Image Loaded")));
		Inters_YoyoImageCache twin = Add<Inters_YoyoImageCache>("Cache");
		Engine.Frame(0);
		Assert.True(twin == null);
		Send(promo, "OnMouseDown");
		Assert.True(Logged("OpenURL http://promo.example/taxi"));

		// With a renderer and an Animation, the head image gets a texture and plays YoyoTyreRoll.
		Inter_YoyoHeadImage head = Add<Renderer>("Head").gameObject.AddComponent<Inter_YoyoHeadImage>();
		head.yoyoObject = Add<Animation>("Yoyo").gameObject;
		Engine.Frame(0);
		Assert.NotNull(head.renderer.material.mainTexture);
		Assert.True(head.yoyoObject.animation.IsPlaying("YoyoTyreRoll"));

		ExitPause exit = Fill(Add<ExitPause>("ExitPause"));
		Engine.Log.Clear();
		// With no network, the promo shows the ExitPause popup and opens no URL.
		Application.internetReachability = NetworkReachability.NotReachable;
		Send(promo, "OnMouseDown");
		Assert.True(exit.popup.activeSelf);
		Assert.False(Logged("OpenURL"));
	}

	[Fact]
	public void PushRegistrationNotificationAndBadge () {
		// Binds port 0 to get a free port, releases it and listens there; the task records the
		// method, path and body of the one request it serves.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Environment.SetEnvironmentVariable("WWW_BASE_URL", "http://127.0.0.1:" + port);
		string request = null;
		Task serve = Task.Run(() => {
			HttpListenerContext context = listener.GetContext();
			request = context.Request.HttpMethod + " " + context.Request.RawUrl + " " + new StreamReader(context.Request.InputStream).ReadToEnd();
			context.Response.Close();
		});

		GooglePNS push = Fill(Add<GooglePNS>("Push"));
		push.BadgeNo = Add<TextMesh>("BadgeNo");
		push.Badge.SetActive(true);
		Engine.Frame(0);
		Assert.False(push.Badge.activeSelf);
		// The registration id must be URL-encoded, "id&x=1" becoming id%26x%3D1, and the same
		// query goes in both the URL and the body.
		push.gameObject.SendMessage("onRegistrationReceived", "id&x=1");
		serve.Wait(5000);
		listener.Stop();
		string query = "?registration_id=id%26x%3D1&app_id=43&app_version=1.0&apns_env=production";
		Assert.Equal("POST /android_devices/add" + query + " " + query, request);

		// A notification opens its open_url and shows the badge count.
		push.gameObject.SendMessage("onNotificationReceived", new Dictionary<string, object> { { "badge", "3" }, { "open_url", "http://news.example/1" } });
		Assert.True(Logged("OpenURL http://news.example/1"));
		Assert.True(push.Badge.activeSelf);
		Assert.Equal("3", push.BadgeNo.text);

		// ShouldShowBadge is static, so it is set back before the asserts for later tests; while
		// it was false, with the badge cleared, the notification opened nothing and showed no
		// badge.
		GooglePNS.ShouldShowBadge = false;
		PlayerPrefs.SetInt("isBadgeCleared", 1);
		GooglePNS cleared = Fill(Add<GooglePNS>("Push"));
		cleared.BadgeNo = Add<TextMesh>("BadgeNo");
		Engine.Frame(0);
		cleared.gameObject.SendMessage("onNotificationReceived", new Dictionary<string, object> { { "badge", "2" }, { "open_url", "http://news.example/2" } });
		GooglePNS.ShouldShowBadge = true;
		Assert.False(Logged("OpenURL http://news.example/2"));
		Assert.False(cleared.Badge.activeSelf);
	}

	[Fact]
	public void RateUsCounterStopsAtThree () {
		// The first call leaves the counter at 0; each later call adds 1 up to 3, where it stays.
		List<int> counts = new List<int>();
		for (int i = 0; i < 5; i++) {
			rateuscount.ShowRateUsPopUps();
			counts.Add(PlayerPrefs.GetInt("ratecounter"));
		}
		Assert.Equal(new[] { 0, 1, 2, 3, 3 }, counts);
	}
}

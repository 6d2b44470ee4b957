/*
 * Drives the purchasing script in the Store scene and checks its logs and the PlayerPrefs flags it
 * leaves. The unpaid store is driven by words and declines each product. The paid case calls
 * ProcessPurchase directly so that purchases succeed, then opens BikeSelection to see the unlocks
 * take effect. PlayerPrefs are cleared once per test, so flags set early carry into later runs
 * within the same test.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : Play {

	[Fact]
	public void TheUnpaidStoreDeclinesEveryPurchase () {
		var printed = Run ("Store", "consumable", "nonconsumable", "subscription", "noads", "unlockall");
		Assert.Contains ("OnInitialized: PASS", printed);
		// The word names the product, but the store may use another id: here subscription maps to
		// com.unity3d.subscription.original.
		foreach (var (id, storeId) in new[] { ("consumable", "consumable"), ("nonconsumable", "nonconsumable"),
			("subscription", "com.unity3d.subscription.original"), ("noads_pack", "noads_pack"), ("unlockall_pack", "unlockall_pack") }) {
			Assert.Contains ("Purchasing product asychronously: '" + id + "'\nOnPurchaseFailed: FAIL. Product: '" + storeId + "', PurchaseFailureReason: PaymentDeclined", printed);
		}
		// The sum is zero only if none of the three flags was written.
		Assert.Equal (0, PlayerPrefs.GetInt ("isAdsoff") + PlayerPrefs.GetInt ("Purchasing") + PlayerPrefs.GetInt ("Vehicle2"));
	}

	// The test is the paid store here: it delivers the purchases itself.
	[Fact]
	public void PaidPacksTurnAdsOffAndUnlockEveryBike () {
		Run ("Store");
		var store = Object.FindObjectOfType<PurchasingScript> ();
		var log = new System.IO.StringWriter ();
		System.Console.SetOut (log);
		store.ProcessPurchase (new PurchaseEventArgs (new Product ("noads_pack", "noads_pack")));
		Assert.Equal (1, PlayerPrefs.GetInt ("Purchasing"));
		Assert.Equal (1, PlayerPrefs.GetInt ("isAdsoff"));
		Assert.Equal (PurchaseProcessingResult.Complete, store.ProcessPurchase (new PurchaseEventArgs (new Product ("unlockall_pack", "unlockall_pack"))));
		// Unlocking all sets the level counter to 14 and gives Vehicle2 through Vehicle5 the
		// values 1 to 4, not 1 each.
		Assert.Equal (14, PlayerPrefs.GetInt ("levelUnclock"));
		Assert.Equal (new[] { 1, 2, 3, 4 }, new[] { PlayerPrefs.GetInt ("Vehicle2"), PlayerPrefs.GetInt ("Vehicle3"), PlayerPrefs.GetInt ("Vehicle4"), PlayerPrefs.GetInt ("Vehicle5") });
		store.ProcessPurchase (new PurchaseEventArgs (new Product ("gems", "gems")));
		Assert.Contains ("ProcessPurchase: FAIL. Unrecognized product: 'gems'", log.ToString ());
		// The flags set above persist into this run, so the next bike shows with no lock or
		// shortage note.
		var screens = Screens ("BikeSelection", "next");
		Assert.True (Shows (screens [1], "NextButton") && !Shows (screens [1], "LockImage") && !Shows (screens [1], "NotEnough"));
	}

	[Fact]
	public void RestoreRunsOnAppleOnly () {
		// On the Apple platform the subscription uses the .new store id; elsewhere restore fails
		// and names LinuxPlayer as the current platform.
		var apple = Run ("Store", "platform=IPhonePlayer", "subscription", "restore");
		Assert.Contains ("Product: 'com.unity3d.subscription.new'", apple);
		Assert.Contains ("RestorePurchases started ...\nRestorePurchases continuing: True", apple);
		Assert.Contains ("RestorePurchases FAIL. Not supported on this platform. Current = LinuxPlayer", Run ("Store", "restore"));
	}
}

// Stand-in for the Prime31 Google billing plug-in: answers unpaid, on a later frame, as the store would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31 {
	public class GooglePurchase { public string productId; }
	public class GoogleSkuInfo { public string productId; }

	public static class GoogleIAB {
		static GoogleIABManager manager;
		/// <summary>
		/// The public key is ignored here, and init only makes the manager that answers later
		/// calls. Prime31's init starts Google Play billing with that key.
		/// </summary>
		public static void init(string publicKey) => manager = new GameObject("GoogleIABManager").AddComponent<GoogleIABManager>();
		public static void queryInventory(string[] skus) => manager.Answer(() => GoogleIABManager.Inventory(skus));
		public static void purchaseProduct(string sku, string developerPayload) => manager.Answer(() => GoogleIABManager.Purchase(sku));
	}

	public class GoogleIABManager : MonoBehaviour {
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;

		// Nothing is bought unless a test's own call adds it here.
		static HashSet<string> bought = new HashSet<string>();
		public static void TestBuy(string sku) => bought.Add(sku);
		public static void TestReset() {
			bought.Clear();
			purchaseSucceededEvent = null;
			purchaseFailedEvent = null;
			queryInventorySucceededEvent = null;
			queryInventoryFailedEvent = null;
		}

		List<(int frame, Action answer)> answers = new List<(int, Action)>();
		internal void Answer(Action answer) => answers.Add((Time.frameCount, answer));
		void Update() {
			foreach (var a in answers.Where(a => a.frame < Time.frameCount).ToArray()) {
				answers.Remove(a);
				a.answer();
			}
		}
		internal static void Inventory(string[] skus) => queryInventorySucceededEvent?.Invoke(
			skus.Where(bought.Contains).Select(s => new GooglePurchase { productId = s }).ToList(),
			skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
		internal static void Purchase(string sku) {
			if (bought.Contains(sku)) purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
			else purchaseFailedEvent?.Invoke("not paid", 1);
		}
	}

	public static class Utils {
		public static void logObject(object list) {
			foreach (object item in (IEnumerable)list) Debug.Log(item);
		}
	}
}

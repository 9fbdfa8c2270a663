/*
 * Wraps a Java purchase object from the Android plugin and forwards both the product id lookup and
 * resolution recording to it through JNI calls.
 */
using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Android {
  internal class CustomInAppPurchase : ICustomInAppPurchase {
    private AndroidJavaObject purchase;

    public CustomInAppPurchase(AndroidJavaObject purchase) {
      this.purchase = purchase;
    }

    public string ProductId {
      get {
        return this.purchase.Call<string>("getProductId");
      }
    }

    public void RecordResolution(PurchaseResolutionType resolution) {
      // The resolution crosses to Java as its integer value, not as the C# enum.
      this.purchase.Call("recordResolution", (int)resolution);
    }
  }
}

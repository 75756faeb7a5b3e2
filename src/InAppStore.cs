using UnityEngine;

/// <summary>
/// In-app purchases through the billing store. Buying the remove-ads item turns ads off for good.
/// </summary>
public class InAppStore : MonoBehaviour {

    public const string removeAdsItemId = "com.realmanualbus.removeads";

    /// <summary>
    /// Initialises the store; MainMenu calls it once a run.
    /// </summary>
    public void SoomlaInitializer()
    {
        BillingStore.Initialize();
    }

    public void purchaseInApp(string itemId)
    {
        BillingStore.Buy(itemId, onItemPurchased);
    }

    /// <summary>
    /// "Ads" = 1 is what MainMenu, CarSelection, GamePlay and GameOver read to stop showing ads.
    /// </summary>
    void onItemPurchased(string itemId)
    {
        if (itemId == removeAdsItemId)
        {
            PlayerPrefs.SetInt("Ads", 1);
            GameConstants.DisableAds();
            GoogleAnalytics.instance.SendEvent(GameAnalytics_Events.InAppPurchased);
        }
    }
}

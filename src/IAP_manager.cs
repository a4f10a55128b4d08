/*
 * Registers the five coin packs with Unity IAP as consumables and keeps the store controller once
 * initialisation reports back. Each buy method then starts a purchase for its pack. The store
 * later calls ProcessPurchase, which turns the product id back into its pack number to credit the
 * coins. A buy made before initialisation has finished is only logged.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Coin packs bought with real money through Unity IAP. Pack n adds RemoteVariables.NUMBER_COINS[n]
/// (entry 0 is the reward-ad amount) only once the store has taken the payment, and any pack also
/// removes the adverts.
/// </summary>
public class IAP_manager : Singleton<IAP_manager>, IStoreListener
{
    /// <summary>
    /// The empty entry 0 keeps each pack number equal to its index here and in NUMBER_COINS.
    /// </summary>
    static string[] product_ids = { string.Empty, "coins_01", "coins_02", "coins_03", "coins_04", "coins_05" };

    IStoreController store_controller;

    void Awake()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Starting at 1 leaves the empty entry unregistered.
        for (int i = 1; i < product_ids.Length; i++)
        {
            builder.AddProduct(product_ids[i], ProductType.Consumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    public void buy_coins_01() { buy_coins(1); }
    public void buy_coins_02() { buy_coins(2); }
    public void buy_coins_03() { buy_coins(3); }
    public void buy_coins_04() { buy_coins(4); }
    public void buy_coins_05() { buy_coins(5); }

    void buy_coins(int pack)
    {
        // The controller stays null until OnInitialized runs, and for good if initialisation
        // fails.
        if (store_controller == null)
        {
            Debug.Log("IAP store not initialised, cannot buy " + product_ids[pack]);
            return;
        }
        store_controller.InitiatePurchase(product_ids[pack]);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        store_controller = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("IAP initialise failed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // For example "coins_03" gives pack 3 and adds NUMBER_COINS[3]; an unknown id gives -1, so
        // nothing is credited.
        int pack = System.Array.IndexOf(product_ids, args.purchasedProduct.definition.id);
        if (pack > 0)
        {
            // AddCoins also plays the coin purchase sound.
            ResourcesSingleton<SaveDataManager>.Instance.AddCoins(RemoteVariables.NUMBER_COINS[pack]);
            ResourcesSingleton<SaveDataManager>.Instance.num_coin_packs_purchsed_add_one();
            ResourcesSingleton<SaveDataManager>.Instance.deactivate_ads();
            SceneSingleton<CoinCollectedUI>.Instance.refresh_coins();
            Singleton<AnalyticsManager>.Instance.SendEvent(ANALYTIC_ID.SHOP_BITS_PURCHASED);
        }
        // Complete tells Unity IAP the transaction is finished, so it is not delivered again, even
        // when no pack matched.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("IAP purchase failed: " + product.definition.id + " " + reason);
    }
}

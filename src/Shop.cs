using System;
using UnityEngine.Purchasing;
using UnityEngine;

/// <summary>
/// Unity IAP listener kept as a single object across scenes. The store handles are static, so they
/// outlive any one instance.
/// </summary>
public class Shop : MonoBehaviour, IStoreListener
{
    private static IStoreController m_StoreController; // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
    private static Shop instance = null; // Store, or set reference to, a Shop singleton.
    public static Shop Instance { get { return instance; } } // Allow external reference access.

    public GameObject MyShop;
    public GameObject ShopPanel;
    public GameObject uspeshno;

    void Awake()
    {
        // A second Shop arriving with a reloaded scene removes itself. The first one keeps
        // handling purchase callbacks.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this; // Reset the instance reference.
        DontDestroyOnLoad(this.gameObject); // Make the current instance persist between loaded scenes.
        Debug.Log("Attemt");
        // The static controller survives scene loads, so setup is attempted only until the first
        // successful initialization.
        if (m_StoreController == null) // If the Shop store controller is not initialized...
        {
            InitializePurchasing(); // ...then initialize the In-App Purchasing store controller.
        }
    }

    void Start()
    {
        // FindWithTag finds only active objects, so both panels must start active in the scene.
        // They are hidden right after.
        ShopPanel = GameObject.FindWithTag("ShopPanel");
        uspeshno = GameObject.FindWithTag("uspeshno");
        ShopPanel.SetActive(false);
        uspeshno.SetActive(false);
    }
    public void InitializePurchasing()
    {
        if (IsInitialized()) // If Shop is already initialized, abort trying to initialize Shop again.
            return;
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Each product uses the same store id on both stores. The first argument is the id that
        // ProcessPurchase compares against.
        builder.AddProduct("ru.ZalsaRix.NuclearSubmarineInc.1gold", ProductType.Consumable, new IDs
      {
                { "googleplaygold1", AppleAppStore.Name },
                { "googleplaygold1", GooglePlay.Name },
      });
        builder.AddProduct("ru.ZalsaRix.NuclearSubmarineInc.2gold", ProductType.Consumable, new IDs
      {
                { "googleplaygold2", AppleAppStore.Name },
                { "googleplaygold2", GooglePlay.Name },
      });
        builder.AddProduct("ru.ZalsaRix.NuclearSubmarineInc.3gold", ProductType.Consumable, new IDs
      {
                { "googleplaygold3", AppleAppStore.Name },
                { "googleplaygold3", GooglePlay.Name },
      });
        builder.AddProduct("ru.ZalsaRix.NuclearSubmarineInc.4gold", ProductType.Consumable, new IDs
      {
                { "googleplaygold4", AppleAppStore.Name },
                { "googleplaygold4", GooglePlay.Name },
      });
        builder.AddProduct("ru.ZalsaRix.NuclearSubmarineInc.5gold", ProductType.Consumable, new IDs
      {
                { "googleplaygold5", AppleAppStore.Name },
                { "googleplaygold5", GooglePlay.Name },
      });


        // Kick off the remainder of the set-up with an asynchrondous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }
    /// <summary>
    /// Both handles are set together in OnInitialized, so either being null means setup has not
    /// finished or has failed.
    /// </summary>
    private bool IsInitialized() { return m_StoreController != null && m_StoreExtensionProvider != null; } // Returns a flag indicating whether this instance is initialized.
    /// <summary>
    /// Purchases are asynchronous, and the result arrives later in ProcessPurchase or
    /// OnPurchaseFailed. Before initialization, or for an unknown or unavailable id, this only
    /// logs.
    /// </summary>
    public void BuyProductID(string productId)
    {
        try
        {
            if (IsInitialized())
            {
                var product = m_StoreController.products.WithID(productId);
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    m_StoreController.InitiatePurchase(product);
                }
                else { Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase"); }
            }
            else { Debug.Log("BuyProductID FAIL. Not initialized."); }
        }
        catch (Exception e) { Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e); } // The transaction failed due to an exception.
    }
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) // Store initialized.
    {
        Debug.Log("OnInitialized: Completed!");
        m_StoreController = controller; // Store a reference to the IStoreController object.
        m_StoreExtensionProvider = extensions; // Store a reference to this instance's IExtensionProvider object.
    }

    public void OnInitializeFailed(InitializationFailureReason error) { Debug.Log("OnInitializeFailed InitializationFailureReason:" + error); } // Log the reason for initialization failure.
    /// <summary>
    /// Product ids are compared ordinally, so they must match the AddProduct ids exactly, including
    /// case. Rewards are 1gold 1000, 2gold 5000, 3gold 20000, 4gold 50000 and 5gold 500000, and any
    /// of them also sets "Ads" to 0.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) // Successful purchase. Called when a purchase completes.
    {
        Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        if (String.Equals(args.purchasedProduct.definition.id, "ru.ZalsaRix.NuclearSubmarineInc.1gold", StringComparison.Ordinal))
        {
            Debug.Log("Money1");
            uspeshno.SetActive(true);
            ShopPanel.SetActive(false);
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 1000);
            PlayerPrefs.SetInt("Ads", 0);
        }
        if (String.Equals(args.purchasedProduct.definition.id, "ru.ZalsaRix.NuclearSubmarineInc.2gold", StringComparison.Ordinal))
        {
            Debug.Log("Money2");
            uspeshno.SetActive(true);
            ShopPanel.SetActive(false);
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 5000);
            PlayerPrefs.SetInt("Ads", 0);
        }
        if (String.Equals(args.purchasedProduct.definition.id, "ru.ZalsaRix.NuclearSubmarineInc.3gold", StringComparison.Ordinal))
        {
            Debug.Log("Money3");
            uspeshno.SetActive(true);
            ShopPanel.SetActive(false);
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 20000);
            PlayerPrefs.SetInt("Ads", 0);
        }
        if (String.Equals(args.purchasedProduct.definition.id, "ru.ZalsaRix.NuclearSubmarineInc.4gold", StringComparison.Ordinal))
        {
            Debug.Log("Money4");
            uspeshno.SetActive(true);
            ShopPanel.SetActive(false);
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 50000);
            PlayerPrefs.SetInt("Ads", 0);
        }
        if (String.Equals(args.purchasedProduct.definition.id, "ru.ZalsaRix.NuclearSubmarineInc.5gold", StringComparison.Ordinal))
        {
            Debug.Log("Money5");
            uspeshno.SetActive(true);
            ShopPanel.SetActive(false);
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 500000);
            PlayerPrefs.SetInt("Ads", 0);
        }
        // Complete tells the store the purchase is consumed and will not be delivered again, so
        // any reward has to be granted above. An unmatched id grants nothing but still completes.
        return PurchaseProcessingResult.Complete;
    }
    /// <summary>
    /// Logs the store-specific id, not the id used in AddProduct.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) { Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason)); } // Failed purchase.
}

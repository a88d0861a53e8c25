using ToastPlugin;
using UnityEngine;

/// <summary>
/// Shop purchases through the store. Only a paid answer grants the product.
/// </summary>
public class PurchasingScript : MonoBehaviour
{
    public static PurchasingScript Instance;

    // cashProductIds[i] adds cashAmounts[i] to "TotalEarning".
    public string[] cashProductIds;
    public int[] cashAmounts;
    public string unlockAllProductId;

    void Awake()
    {
        Instance = this;
    }

    public void BuyProductID(string productId)
    {
        Store.Purchase(productId, OnPurchaseAnswered);
    }

    void OnPurchaseAnswered(string productId, bool paid)
    {
        if (!paid)
        {
            ToastHelper.ShowToast("Purchase failed", false);
            return;
        }
        if (productId == unlockAllProductId)
        {
            PlayerPrefs.SetInt("UnlockedLevel", 10);
            // Read and cleared by MainManager.Start, which shows the unlocked panel once.
            PlayerPrefs.SetInt("unlock", 1);
        }
        for (int i = 0; i < cashProductIds.Length; i++)
        {
            if (productId == cashProductIds[i])
            {
                PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + cashAmounts[i]);
            }
        }
    }
}

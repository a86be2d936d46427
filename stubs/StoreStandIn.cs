// Stand-in for the app store's billing service behind MSShopProcInterface. It answers every purchase
// unpaid (canceled); only a test's own call to AnswerNextPurchasePaid changes the answer to the next
// StartPurchase, once. Answers go to the game's MSShopManager.
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoreStandIn : MSShopProcInterface
{
    /// <summary>Read by ArePurchasesEnabled.</summary>
    public static bool purchasesEnabled = true;

    /// <summary>Each product id passed to StartPurchase, in order.</summary>
    public static List<string> requests = new List<string>();

    static bool nextPaid;

    readonly string platform;

    public StoreStandIn(string platform)
    {
        this.platform = platform;
    }

    /// <summary>The next StartPurchase (only) answers paid.</summary>
    public static void AnswerNextPurchasePaid()
    {
        nextPaid = true;
    }

    public bool ArePurchasesEnabled()
    {
        return purchasesEnabled;
    }

    public void StartPurchase(string productId)
    {
        requests.Add(productId);
        // Whatever was set applies to this purchase only.
        bool paid = nextPaid;
        nextPaid = false;

        MSShopTranResult result = new MSShopTranResult();
        result.productId = productId;

        if (paid)
        {
            string receipt = "stand-in-receipt:" + productId + ":" + Guid.NewGuid().ToString("N");
            Debug.Log("[Store] " + platform + " purchase paid: " + productId);
            MSShopManager.OnPurchaseSuccess(result, receipt, "stand-in");
        }
        else
        {
            Debug.Log("[Store] " + platform + " purchase canceled (not paid): " + productId);
            MSShopManager.OnPurchaseCanceled();
        }
    }

    /// <summary>Nothing to fetch: the game never asks.</summary>
    public void QueryProducts(string[] productIds)
    {
    }
}

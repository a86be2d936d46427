// Stand-in for the app store's billing service behind MSShopProcInterface. It answers every purchase
// unpaid (canceled); only a test's own call to AnswerNextPurchasePaid / AnswerNextPurchaseFailed
// changes the answer to the next StartPurchase, once. Answers go to the game's MSShopManager.
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoreStandIn : MSShopProcInterface
{
    /// <summary>Read by ArePurchasesEnabled.</summary>
    public static bool purchasesEnabled = true;

    /// <summary>Each product id passed to StartPurchase, in order.</summary>
    public static List<string> requests = new List<string>();

    enum Answer { Canceled, Paid, Failed }

    static readonly object gate = new object();
    static Answer nextAnswer = Answer.Canceled;
    static int nextErrorCode;

    public string platform;
    readonly string[] productIds;

    /// <param name="productIds">The products the store knows; null = any product.</param>
    public StoreStandIn(string platform, string[] productIds)
    {
        this.platform = platform;
        this.productIds = productIds == null ? null : (string[])productIds.Clone();
    }

    /// <summary>The next StartPurchase (only) answers paid.</summary>
    public static void AnswerNextPurchasePaid()
    {
        lock (gate) { nextAnswer = Answer.Paid; }
    }

    /// <summary>The next StartPurchase (only) answers failed with errorCode.</summary>
    public static void AnswerNextPurchaseFailed(int errorCode)
    {
        lock (gate) { nextAnswer = Answer.Failed; nextErrorCode = errorCode; }
    }

    public bool ArePurchasesEnabled()
    {
        return purchasesEnabled;
    }

    public void StartPurchase(string productId)
    {
        Answer answer;
        int errorCode;
        lock (gate)
        {
            requests.Add(productId);
            // Whatever was set applies to this purchase only.
            answer = nextAnswer;
            errorCode = nextErrorCode;
            nextAnswer = Answer.Canceled;
        }

        MSShopTranResult result = new MSShopTranResult();
        result.productId = productId;

        if (!Knows(productId))
        {
            result.errorCode = MSShopTranResult.ERROR_PURCHASE_FAILED;
            result.errorMessage = "Unknown product: " + productId;
            Debug.Log("[Store] " + platform + " purchase failed (unknown product): " + productId);
            MSShopManager.OnPurchaseFailed(result);
        }
        else if (answer == Answer.Paid)
        {
            string receipt = "stand-in-receipt:" + productId + ":" + Guid.NewGuid().ToString("N");
            Debug.Log("[Store] " + platform + " purchase paid: " + productId);
            MSShopManager.OnPurchaseSuccess(result, receipt, "stand-in");
        }
        else if (answer == Answer.Failed)
        {
            result.errorCode = errorCode;
            result.errorMessage = "Purchase failed (error " + errorCode + "): " + productId;
            Debug.Log("[Store] " + platform + " purchase failed (error " + errorCode + "): " + productId);
            MSShopManager.OnPurchaseFailed(result);
        }
        else
        {
            Debug.Log("[Store] " + platform + " purchase canceled (not paid): " + productId);
            MSShopManager.OnPurchaseCanceled();
        }
    }

    public void QueryProducts(string[] productIds)
    {
        if (productIds == null) return;
        foreach (string id in productIds)
        {
            if (Knows(id)) continue;
            MSShopTranResult result = new MSShopTranResult();
            result.productId = id;
            result.errorCode = MSShopTranResult.ERROR_QUERY_FAILED;
            result.errorMessage = "Unknown product: " + id;
            Debug.Log("[Store] " + platform + " query failed (unknown product): " + id);
            MSShopManager.OnPurchaseFailed(result);
        }
    }

    bool Knows(string productId)
    {
        return productIds == null || Array.IndexOf(productIds, productId) >= 0;
    }
}

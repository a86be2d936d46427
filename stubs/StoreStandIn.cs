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

    static Answer nextAnswer = Answer.Canceled;
    static int nextErrorCode;

    readonly string platform;

    /// <param name="productIds">The products the store sells (the game buys only these).</param>
    public StoreStandIn(string platform, string[] productIds)
    {
        this.platform = platform;
    }

    /// <summary>The next StartPurchase (only) answers paid.</summary>
    public static void AnswerNextPurchasePaid()
    {
        nextAnswer = Answer.Paid;
    }

    /// <summary>The next StartPurchase (only) answers failed with errorCode.</summary>
    public static void AnswerNextPurchaseFailed(int errorCode)
    {
        nextAnswer = Answer.Failed;
        nextErrorCode = errorCode;
    }

    public bool ArePurchasesEnabled()
    {
        return purchasesEnabled;
    }

    public void StartPurchase(string productId)
    {
        requests.Add(productId);
        // Whatever was set applies to this purchase only.
        Answer answer = nextAnswer;
        nextAnswer = Answer.Canceled;

        MSShopTranResult result = new MSShopTranResult();
        result.productId = productId;

        if (answer == Answer.Paid)
        {
            string receipt = "stand-in-receipt:" + productId + ":" + Guid.NewGuid().ToString("N");
            Debug.Log("[Store] " + platform + " purchase paid: " + productId);
            MSShopManager.OnPurchaseSuccess(result, receipt, "stand-in");
        }
        else if (answer == Answer.Failed)
        {
            result.errorCode = nextErrorCode;
            result.errorMessage = "Purchase failed (error " + nextErrorCode + "): " + productId;
            Debug.Log("[Store] " + platform + " purchase failed (error " + nextErrorCode + "): " + productId);
            MSShopManager.OnPurchaseFailed(result);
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

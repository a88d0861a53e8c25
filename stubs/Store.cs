// Stand-in for the app store's in-app purchasing: the store is not rebuilt; each purchase is
// answered at once and logged.
using System;
using UnityEngine;

public static class Store
{
    // False: every purchase is answered unpaid. Nothing in the game or the example sets it, only a
    // test's own call.
    public static bool answersPaid;

    public static void Purchase(string productId, Action<string, bool> onResult)
    {
        Debug.Log("Store: purchase of " + productId + (answersPaid ? " paid" : " unpaid"));
        if (onResult != null) onResult(productId, answersPaid);
    }

    internal static void Reset() { answersPaid = false; }
}

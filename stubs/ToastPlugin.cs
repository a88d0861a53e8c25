// Stand-in for the Android toast plugin: the device's toast becomes a log line.
using UnityEngine;

namespace ToastPlugin
{
    public static class ToastHelper
    {
        public static void ShowToast(string text, bool isLong) { Debug.Log("Toast: " + text); }
    }
}

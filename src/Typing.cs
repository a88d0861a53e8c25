using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types a message into the Text on this object, one character at a time.
/// </summary>
public class Typing : MonoBehaviour
{
    /// <summary>
    /// A new call starts over with the new message.
    /// </summary>
    public void Typer(string message, float delay)
    {
        StopAllCoroutines();
        StartCoroutine(TypeText(message, delay));
    }

    IEnumerator TypeText(string message, float delay)
    {
        Text text = GetComponent<Text>();
        string typed = "";
        text.text = typed;
        foreach (char letter in message)
        {
            yield return new WaitForSeconds(delay);
            // Another script wrote the text meanwhile: that text stays, and the typing ends.
            if (text.text != typed) yield break;
            typed += letter;
            text.text = typed;
        }
    }
}

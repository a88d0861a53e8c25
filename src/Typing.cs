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
        text.text = "";
        foreach (char letter in message)
        {
            yield return new WaitForSeconds(delay);
            text.text += letter;
        }
    }
}

/*
 * Opens the url field with Application.OpenURL. The constructor sets a default, which an
 * Inspector-serialized value replaces.
 */
using UnityEngine;

public class Rate : MonoBehaviour {
    public string url;

    public Rate() {
        url = "https://www.google.com";
    }

    public void OpenURL() {
        Application.OpenURL(url);
    }
}

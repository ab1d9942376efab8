/*
 * Shows remaining lives as "x" followed by Lives minus Deaths. It refreshes on enable and on every
 * OnLooseLivesRefresh event while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lives : MonoBehaviour
{
    private void OnEnable()
    {
        TextLivesRefresh();
        EventManager.OnLooseLivesRefresh += TextLivesRefresh;
    }
    /// <summary>
    /// Unsubscribing stops the static event from updating this Text while the object is disabled or
    /// after it is destroyed.
    /// </summary>
    private void OnDisable()
    {
        EventManager.OnLooseLivesRefresh -= TextLivesRefresh;
    }

    public void TextLivesRefresh()
    {
        gameObject.GetComponent<Text>().text = "x" + (GV.Lives - GV.Deaths);
    }
}

/*
 * Raises the static goToMenu event once at Start. A subscriber must already be registered by then,
 * or the call throws.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{

    public delegate void EnableMenu();
    public static event EnableMenu goToMenu;

    void Start()
    {
        goToMenu();
    }
}

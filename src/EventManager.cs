/*
 * Declares a static, parameterless event that scripts use to refresh the lives display.
 */
using UnityEngine;

public class EventManager : MonoBehaviour
{
    public delegate void LooseLivesRefresh();
    public static event LooseLivesRefresh OnLooseLivesRefresh;
}

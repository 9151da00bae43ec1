/*
 * Static state that survives scene loads: the last score object and the active locale.
 */
using Assets.Scripts;
using Parse;
using UnityEngine;


public class GlobalManager : MonoBehaviour
{
    public static ParseObject LastObject;

    public static ILocalization Locale = new LocalizationEng();
}

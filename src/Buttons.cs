/*
 * Button handlers for loading scenes, quitting and switching the global locale, plus an attribute
 * type whose constructor ignores its argument.
 */
using Assets.Scripts;
using System;
using UnityEngine;


public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) { }
}

public class Buttons : MonoBehaviour
{
    public void LoadLevel(string levelName)
    {
        Application.LoadLevel(levelName);
    }

    public void Exit()
    {
        Application.Quit();    
    }

    /// <summary>
    /// Only swaps GlobalManager.Locale; text already on screen changes once UpdateLabels runs
    /// again.
    /// </summary>
    public void SetEng()
    {
        GlobalManager.Locale = new LocalizationEng();
    }

    public void SetRus()
    {
        GlobalManager.Locale = new LocalizationRus();
    }


}

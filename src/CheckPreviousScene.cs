/*
 * Holds a settings string, starting as the text "null", which SetSettingsStringValue overwrites;
 * this class never reads it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


using Naninovel;


public class CheckPreviousScene : MonoBehaviour
{

    public string settings = "null";

    void Start()
    {


    }

    void Update()
    {


    }

    public void SetSettingsStringValue(string s)
    {

        settings = s;

    }



}

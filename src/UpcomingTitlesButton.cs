/*
 * Declares a MonoBehaviour with no fields or methods, so attaching it adds no behaviour.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Naninovel;
using UnityEngine.EventSystems;

public class UpcomingTitlesButton : MonoBehaviour
{
}

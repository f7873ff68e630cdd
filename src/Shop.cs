using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop panel: the entry last clicked and the shared button that acts on it.
/// </summary>
public class Shop : MonoBehaviour
{
    public AbilityShop selected;
    public Text ButText;
    public Button but;
}

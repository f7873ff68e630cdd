using UnityEngine;

/// <summary>
/// The shared shop button. AbilityShop.UpdBut sets type and caller; a click does that step and
/// points the button at the next one.
/// </summary>
public class ShopButton : MonoBehaviour
{
    public string type;
    public AbilityShop caller;

    public void Click() {
        switch (type) {
            case "UNLOCK":
                // Coins that fall short of the cost buy nothing.
                if (PlayerPrefs.GetFloat("Coins") >= caller.Cost) {
                    PlayerPrefs.SetFloat("Coins", PlayerPrefs.GetFloat("Coins") - caller.Cost);
                    caller.Buy();
                }
                break;

            case "ACTIVATE":
                caller.Set();
                break;

            case "DEACTIVATE":
                caller.SetNull();
                break;
        }
        caller.UpdBut();
    }
}

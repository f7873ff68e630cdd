/*
 * Drives one shop tile for an ability: its lock overlay, its highlight, its description and the
 * shop's shared action button. FixedUpdate rebuilds Bought and Active from PlayerPrefs on every
 * physics step, so the saved keys, not these fields, are what persist. Click makes this tile the
 * shop's selection and fills in the description and the button. The button's ShopButton gets this
 * tile as caller along with UNLOCK, ACTIVATE or DEACTIVATE. Buy, Set and SetNull then write the
 * keys that the next FixedUpdate reads back.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.SceneManagement;

public class AbilityShop : MonoBehaviour {
	public GameObject Ability, Shop;
	public int Cost, ID, type, subtype;
	public bool Active, Bought;
	public Text Description;
	public GameObject locked;
	public string ENGDescriptions;
	public string RUDescriptions;

	public bool selected;

	[SerializeField]
	public Color colorOn;

	[SerializeField]
	public Color colorOff;

	public LocalizationManager LM ;
	public string lang;

	public void Awake()
	{
		// The language is read once here, so a change made later in the scene does not reach this
		// tile's texts.
		LM =  GameObject.Find( "LocalizationManager" ).GetComponent< LocalizationManager >();
		lang = LM.Language;
    }

	// Update is called once per frame
	void FixedUpdate() {
		ID = Ability.GetComponent<Ability>().id;
		subtype = Ability.GetComponent<Ability>().subtype;

		// Unlocks are keyed by type and subtype, so type 1 with subtype 2 reads U12; a missing key
		// reads 0 and counts as locked.
		if (PlayerPrefs.GetInt("U"+type+subtype) == 0) {
			Bought = false;
		} else {
			Bought = true;
		}

		// Each type holds a single saved active id, so activating one tile turns the other tiles
		// of that type off at their next step.
		if (ID == PlayerPrefs.GetInt( "Active" + type )) {
			Active = true;
		} else {
			Active = false;
		}

		// The lock overlay is only hidden here.
		if (Bought) {
			locked.SetActive(false);
		}

		if (Active) {
			GetComponent<Image>().color = colorOn;
		} else {
			GetComponent<Image>().color = colorOff;
		}

	}

	public void setDescription() {
		// Speed abilities show their reduction as a percent: argument 0.8 gives 100 - 80 = 20%.
		// Other subtypes append the raw argument, and a language other than ENG or RU leaves the
		// text as it was.
		if (subtype == 2) {
			if (lang == "ENG")
			{
			Description.text = ENGDescriptions + Mathf.Floor(100 - Ability.GetComponent<Ability>().argument*100) + "%";
			} else if (lang == "RU"){
			Description.text = RUDescriptions + Mathf.Floor(100 - Ability.GetComponent<Ability>().argument*100) + "%";						
			}
		} else {
			if (lang == "ENG")
			{
			Description.text = ENGDescriptions + Ability.GetComponent<Ability>().argument;
			} else if (lang == "RU") {
			Description.text = RUDescriptions + Ability.GetComponent<Ability>().argument;			
			}
		}
	}

	public void Click() {
		Shop.GetComponent<Shop>().selected = this.gameObject.GetComponent<AbilityShop>();
		setDescription();
		UpdBut();
	}

	/// <summary>
	/// Set saves this ability's id as the active one for its type. ID is read again so that it
	/// holds before the first FixedUpdate. The flipped Active is overwritten from PlayerPrefs at
	/// the next FixedUpdate.
	/// </summary>
	public void Set()
	{
		Active = !Active;
		ID = Ability.GetComponent<Ability>().id;
		PlayerPrefs.SetInt("Active" + type, ID);
		PlayerPrefs.SetInt("AA", 1);		
	}

	public void SetNull ()
	{
		Active = !Active;
		// 10 is the same no-selection value that the reset code writes for every type.
		PlayerPrefs.SetInt("Active" + type, 10);
	}

	public void Buy()
	{
		Bought = true;
		PlayerPrefs.SetInt( "U"+type+subtype, 1);
  		PlayerPrefs.SetInt("AU", 1);
	}

	/// <summary>
	/// The action follows Bought, then Active: a locked tile offers UNLOCK with its cost, an
	/// unlocked inactive tile offers ACTIVATE, and the active tile offers DEACTIVATE.
	/// </summary>
	public void UpdBut(){
		if (!Bought)
		{
			if (lang == "ENG") {
				Shop.GetComponent<Shop>().ButText.text = "Unlock" + "\n(" + Cost + " coins)";
				Shop.GetComponent<Shop>().but.gameObject.GetComponent<ShopButton>().type = "UNLOCK";
				Shop.GetComponent<Shop>().but.gameObject.GetComponent<ShopButton>().caller = this;		
		  		Shop.GetComponent<Shop>().but.gameObject.SetActive(true);
			}else if (lang == "RU")
			{
				Shop.GetComponent<Shop>().ButText.text = "Разблокировать" + "\n("+ Cost +" монет)";
				Shop.GetComponent<Shop>().but.gameObject.GetComponent<ShopButton>().type = "UNLOCK";
				Shop.GetComponent<Shop>().but.gameObject.GetComponent<ShopButton>().caller = this;		
		  		Shop.GetComponent<Shop>().but.gameObject.SetActive(true);
			}
		}
		else if (!Active) {
			if (lang == "ENG") {
				Shop.GetComponent<Shop>().ButText.text = "Activate";
				Shop.GetComponent<Shop>().but.gameObject.GetComponent<ShopButton>().type = "ACTIVATE";
				Shop.GetComponent<Shop>().but.gameObject.GetComponent<ShopButton>().caller = this;		
		  		Shop.GetComponent<Shop>().but.gameObject.SetActive(true);
			}else if (lang == "RU")
			{
				Shop.GetComponent<Shop>().ButText.text = "Активировать";
				Shop.GetComponent<Shop>().but.gameObject.GetComponent<ShopButton>().type = "ACTIVATE";
				Shop.GetComponent<Shop>().but.gameObject.GetComponent<ShopButton>().caller = this;		
		  		Shop.GetComponent<Shop>().but.gameObject.SetActive(true);
			}
		}
		else 
		{
			if (lang == "ENG")
			{
				Shop.GetComponent<Shop>().ButText.text = "Deactivate";
				Shop.GetComponent<Shop>().but.gameObject.GetComponent<ShopButton>().type = "DEACTIVATE";
				Shop.GetComponent<Shop>().but.gameObject.GetComponent<ShopButton>().caller = this;		
		  		Shop.GetComponent<Shop>().but.gameObject.SetActive(true);
			} else if (lang == "RU")
			{
				Shop.GetComponent<Shop>().ButText.text = "Деактивировать";
				Shop.GetComponent<Shop>().but.gameObject.GetComponent<ShopButton>().type = "DEACTIVATE";
				Shop.GetComponent<Shop>().but.gameObject.GetComponent<ShopButton>().caller = this;		
		  		Shop.GetComponent<Shop>().but.gameObject.SetActive(true);
			}
		}
	}
}

/*
 * Adapts the title logo to the current language on start, then fills the logo texts and logs the
 * title screen view. For Cn, Tw, En and Sp, the main logo switches to the Nikumaru font at size 98
 * with 0.9 line spacing. Other languages keep the scene's font settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogoSet : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if(Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw){
			transform.FindChild("Text_logo").gameObject.GetComponent<Text>().font = Localize.FontNikumaru;
			transform.FindChild("Text_logo").gameObject.GetComponent<Text>().fontSize = 98;
			transform.FindChild("Text_logo").gameObject.GetComponent<Text>().lineSpacing = 0.9f;
			// Only Cn and Tw also change the subtitle font, to Arial.
			transform.FindChild("Text_logo_sub").gameObject.GetComponent<Text>().font = Localize.FontArial;
		}else if(Localize.Language == (int)Localize.LanguageType.En){
			transform.FindChild("Text_logo").gameObject.GetComponent<Text>().font = Localize.FontNikumaru;
			transform.FindChild("Text_logo").gameObject.GetComponent<Text>().fontSize = 98;
			transform.FindChild("Text_logo").gameObject.GetComponent<Text>().lineSpacing = 0.9f;
		}else if(Localize.Language == (int)Localize.LanguageType.Sp){
			transform.FindChild("Text_logo").gameObject.GetComponent<Text>().font = Localize.FontNikumaru;
			transform.FindChild("Text_logo").gameObject.GetComponent<Text>().fontSize = 98;
			transform.FindChild("Text_logo").gameObject.GetComponent<Text>().lineSpacing = 0.9f;
			// Sp also replaces the text of a third child, Text_logo_niku.
			transform.FindChild("Text_logo_niku").gameObject.GetComponent<Text>().text ="　　　㍉";
		}
		// Both text tables are indexed by Localize.Language, so each needs an entry for every
		// language value.
		transform.FindChild("Text_logo").gameObject.GetComponent<Text>().text = Localize.LogoText[Localize.Language];
		transform.FindChild("Text_logo_sub").gameObject.GetComponent<Text>().text = Localize.LogoSubText[Localize.Language];
		Params.GoogleAnalytics.LogScreen("Android_Title");
	}
}

/*
 * Map screen controller, published as a static singleton in Awake, that shows the buy-lives button
 * only while lives are below a cap and routes back and shop clicks to scene loading or dialogs.
 */
using UnityEngine;
using UnityEngine.UI;

using SimpleJSON;

public class MapMenu : MonoBehaviour
{
	public GameObject buyLivesBtn;
	public static MapMenu instance;

    void Awake()
    {
		instance = this;
    }

    void Start()
    {
		UpdateBuyLivesButton();
    }

	public void UpdateBuyLivesButton()
	{
		// With a balance of 5 the button hides under cap 5 but shows under cap 10.
		int maxLives = Utils.IsBuyedLives() ? 10 : 5;
        buyLivesBtn.SetActive(LivesController.GetBalance() < maxLives);
    }

	public void OnBackClick()
	{
		CUtils.LoadScene(0, false);
		Sound.instance.PlayButton(Sound.Button.Default);
	}
		
	public void OnShopLivesClick() {
        DialogController.instance.ShowDialog(DialogType.LivesShop, DialogShow.REPLACE_CURRENT);
        Sound.instance.PlayButton(Sound.Button.Default);
	}

	public void OnShopClick() {
        DialogController.instance.ShowDialog(DialogType.Shop, DialogShow.REPLACE_CURRENT);
        Sound.instance.PlayButton(Sound.Button.Default);
	}
}

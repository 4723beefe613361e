using UnityEngine;

public class BuyAmmo : MonoBehaviour 
{
	
	public string normal;
	public string press;
	public UISprite sprite;
	
	private UpgradeHandler handler;
	
	void Awake()
	{
		handler = GameObject.Find("UpgradeHandler").GetComponent<UpgradeHandler>();
		sprite = GetComponent<UISprite>();
	}
	
	/// <summary>
	/// The pressed look is set first, so the handler's refresh after a purchase wins.
	/// </summary>
	void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			sprite.spriteName = press;
			handler.CheckBuyAmmo();
		}
		else
		{
			sprite.spriteName = normal;
		}
		sprite.MakePixelPerfect();
	}
}

using UnityEngine;

public class Equip : MonoBehaviour 
{
	
	const string EQUIP = "equip";
	const string UNEQUIP = "unequip";
	
	private UpgradeHandler handler;
	private bool equiping;
	
	void Awake()
	{
		handler = GameObject.Find("UpgradeHandler").GetComponent<UpgradeHandler>();
	}
	
	/// <summary>
	/// Shows "unequip" for a gun that is carried, else "equip".
	/// </summary>
	public bool Equiping
	{
		get { return equiping; }
		set
		{
			equiping = value;
			GetComponent<UISprite>().spriteName = equiping ? UNEQUIP : EQUIP;
		}
	}
	
	void OnPress(bool isPressed)
	{
		if(isPressed)
			handler.CheckEquip();
	}
}

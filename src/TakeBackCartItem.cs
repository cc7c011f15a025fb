/// <summary>
/// Event sequence that returns the item on the cart to the inventory, clears the cart and updates
/// the dialogue questions if the grenade pin is pulled.
/// </summary>
public class TakeBackCartItem : DefaultEventSequence 
{

	System.Collections.IEnumerator takeback()
	{
		yield return null;
		
		// Only the first matching flag is used, checked in this order: tray with grenade, tray
		// alone, grenade alone. If none is set, nothing is added but the cart is still cleared.
		if(ObjectstatesSETCityOne.Instance.grenadeintrayoncart)
		{
			Inventory.Instance.addinv("servingtrayWithGrenade");
		}
		else if(ObjectstatesSETCityOne.Instance.trayoncartNoG)
		{
			Inventory.Instance.addinv("servingtray");
		}
		else if(ObjectstatesSETCityOne.Instance.grenadeoncartNoTray)
		{
			Inventory.Instance.addinv("grenade");
		}
		
		ObjectstatesSETCityOne.Instance.DeactivateItemsOnCart();
	
		// With the pin pulled, the normal exit questions are swapped for exitHavePulledGrenade.
		if(ObjectstatesSETCityOne.Instance.pinpulled)
		{
			AO.dialoguebox.ActivateQuestion("exitHavePulledGrenade");
			AO.dialoguebox.DeactivateQuestion("exitconv,exitPinPulled");
		}
		
	}
	
	public override System.Collections.IEnumerator SequenceEnd()
	{
		
		yield return null;
	}
	
	public override void AfterExit()
	{
		
	}
}

/*
 * Shows the selected weapon and its ammo by switching child image objects on and off, and updates
 * an ammo label every frame. The children of child 0 are the weapon images and the children of
 * child 1's first child are the ammo images, both collected once in Awake. The SetWeapon and
 * Attack events from the event handler change activeWeapon, which is the handler's weapon index
 * minus one, and then refresh both image sets. When an attack stops and an arm weapon is out of
 * ammo, it asks for that weapon's empty variant four slots higher.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class WeaponIndicator : UFPSBehaviour
{
	public Text AmmoLabel;

	private GameObject[] weaponImages;
	private GameObject[] ammoImages;
	
	/// <summary>
	/// A value of -1 means no weapon is selected, so no weapon image matches it in
	/// updateWeaponImages.
	/// </summary>
	private int activeWeapon = -1;
	
	void Awake()
	{
		register = true;
		collectImages();
	}
	
	override public void OnEnable()
	{
		base.OnEnable();

		if(eventHandler){
			activeWeapon = eventHandler.CurrentWeaponIndex.Get() - 1;
			updateWeaponImages();
			updateAmmoImages();
		}
	}

	void Update()
	{
		// When activeWeapon is 5 to 7 (handler indices 6 to 8), the label shows the live count
		// over the maximum, padded to two digits, so 7 of 20 becomes "07/20". When it is 9 to 11
		// (the empty variants, indices 10 to 12), the label shows "00/00".
		int armIndex = activeWeapon - 5;
        if (armIndex >= 0 && armIndex <= 2 && eventHandler.CurrentWeaponWielded.Get())
        {
            AmmoLabel.text = eventHandler.CurrentWeaponAmmoCount.Get().ToString("D2") + "/" + eventHandler.CurrentWeaponMaxAmmoCount.Get().ToString("D2");
        }
		if(armIndex >= 4 && armIndex <= 6 && eventHandler.CurrentWeaponWielded.Get())
			AmmoLabel.text = "00/00";
	}

	private void collectImages()
	{
		weaponImages = transform.GetChild(0).Cast<Transform>().Select(t => t.gameObject).ToArray();
		ammoImages = transform.GetChild(1).GetChild(0).Cast<Transform>().Select(t => t.gameObject).ToArray();
    }

	private void updateWeaponImages()
	{
		for(int i = 0; i < weaponImages.Length; ++i)
		{
			activateWeapon(i, i == activeWeapon);
		}
	}

	private void updateAmmoImages()
	{
		// With activeWeapon 5 this gives ammo image 0. With 9 it gives 4, which drops to 0, so an
		// empty variant shares its loaded weapon's ammo image. A negative index matches no image,
		// so the label stays hidden.
		int index = activeWeapon - 5;
		if(index > 3) 
			index -= 4;

		AmmoLabel.gameObject.SetActive(false);

		for(int i = 0; i < ammoImages.Length; ++i)
		{
			activateAmmo(i, i == index);

			if(i == index)
				AmmoLabel.gameObject.SetActive(true);
		}	
	}

	private void activateWeapon(int index, bool enabled)
	{
		weaponImages[index].SetActive(enabled);
	}

	private void activateAmmo(int index, bool enabled)
	{
		ammoImages[index].SetActive(enabled);
	}
	
	protected virtual void OnStart_SetWeapon()
	{
		var weaponIndex = (int) eventHandler.SetWeapon.Argument;
		activeWeapon = weaponIndex - 1;

		updateWeaponImages();
		updateAmmoImages();
	}
	
	protected virtual void OnStop_SetWeapon()
	{
		if(activeWeapon >= 0) {
			eventHandler.CurrentWeaponAmmoCount.Set(Mathf.Min(eventHandler.CurrentWeaponMaxAmmoCount.Get(), eventHandler.CurrentWeaponAmmoCount.Get()));
		}
	}
	
	protected virtual void OnStop_Attack()
	{
		// Switch to the weapon's empty variant when the ammo count is 0
		int weaponIndex = eventHandler.CurrentWeaponIndex.Get();
		// For example, weapon 6 with zero ammo switches to 10, which falls in the "00/00" range in
		// Update.
		if(weaponIndex >= 6 && weaponIndex <= 8) //arms
		{
			int ammoCount = eventHandler.CurrentWeaponAmmoCount.Get();
			if(ammoCount == 0 && WeaponPickup.RangeOnly == false)
				eventHandler.SetWeapon.TryStart(weaponIndex + 4);
		}
	}
}

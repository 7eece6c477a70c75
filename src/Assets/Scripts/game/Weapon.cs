/// <summary>
/// Holds a weapon's stats as public fields. The constructor runs after the field initializers and
/// overwrites all eleven fields with an unarmed profile, so the initializer values such as 150 ammo
/// never survive construction.
/// </summary>
public class Weapon
{
	public  bool haveWeapon = false;
	public int weaponNumber = 0;
	public string weaponName = string.Empty;
	public int ammo = 150;
	public int bulletsPerClip = 30;
	public int bulletsToReload = 50;
	public int maxAmmo = 999;
	public int damage = 10;
	public int force = 200;
	public float range = 100.0f;
	public float fireRate = 0.097f;
	
	public Weapon()
	{
    	weaponName = "!Unarmed";
		haveWeapon = false;
		weaponNumber = 0;
		ammo = 0;
		bulletsPerClip = 1;
		bulletsToReload = 1;
		maxAmmo = 1;
		damage = 0;
		force = 0;
		range = 1.5f;
		fireRate = -1.0f;
	}
};

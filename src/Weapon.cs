/*
 * Holds one weapon's type, ammo counts, sounds and explosion particle as plain data, not as a
 * component. Its only constructor sets every field, so the field defaults are always replaced.
 */
using UnityEngine;

public class Weapon {

	public string type = "shotgun";
	public int maxAmmo = 3;
	public int ammo = 3;
	
	public AudioClip catchSound;
	public AudioClip shootSound;
	
	public GameObject explosionParticle;
	
	public Weapon (string _type, int _maxAmmo, int _ammo, AudioClip _catchSound, AudioClip _shootSound, GameObject _explosionParticle)
	{
		type = _type;
		maxAmmo = _maxAmmo;
		ammo = _ammo;
		catchSound = _catchSound;
		shootSound = _shootSound;
		explosionParticle = _explosionParticle;
	}

}

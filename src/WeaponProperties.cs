/*
 * Each time Init is called, copies the inspector values into a new Weapon, replacing any earlier
 * one.
 */
using UnityEngine;

public class WeaponProperties : MonoBehaviour
{
	[HideInInspector]
	public Weapon weapon;

	public string type = "shotgun";
	public int maxAmmo = 3;
	public int ammo = 3;
	public AudioClip catchSound;
	public AudioClip shootSound;
	public GameObject explosionParticle;
	
	public void Init ()
	{
		weapon = new Weapon(type, maxAmmo, ammo, catchSound, shootSound, explosionParticle);
	}
}

/*
 * Handles ammo pickups and shots. Touching an "Ammo" trigger whose name does not contain "stock"
 * despawns it and raises the static NewAmmo event. BroadcastShoot spends one stored ammo, spawns
 * the current weapon's explosion at the hit point, and raises Shoot. Ammo is kept in PlayerPrefs
 * and reset to 0 at Start.
 */
using UnityEngine;

public class SkierWeaponManager : MonoBehaviour {
	public GameObject[] shootExplosionPrefabs;
	public delegate void NewAmmoEvent();
    /// <summary>
    /// The events are static, so subscribers get them from any instance.
    /// </summary>
    public static event NewAmmoEvent NewAmmo;
   	public delegate void ShootEvent();
    public static event ShootEvent Shoot;
    
	void Start () {
		PlayerPrefs.SetInt("ammo", 0);
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "Ammo"){
			if(!other.name.Contains("stock"))
			{
               SmartPool.Despawn(other.gameObject);
			    if (NewAmmo != null) NewAmmo();
			}
		}
	}
	
	public void BroadcastShoot(RaycastHit hit){
		// With no stored ammo the call does nothing.
		if(PlayerPrefs.GetInt("ammo") > 0){
			PlayerPrefs.SetInt("ammo",PlayerPrefs.GetInt("ammo")-1);
			GameObject shootExplosion = Instantiate(shootExplosionPrefabs[GlobalStuff.instance.currentWeaponID]) as GameObject;
			shootExplosion.transform.position = hit.point;
			shootExplosion.transform.rotation = Quaternion.Euler(-90,0,0);
			// The explosion receives Init only after it has been positioned.
			shootExplosion.BroadcastMessage("Init");
			if (Shoot != null) Shoot();
		}
	}
}

/*
 * Spawns copies of projectile at a random x between pointA and pointB, at pointA's height and
 * depth.
 */
using UnityEngine;

public class ShotSpawner : MonoBehaviour 
{
	public Transform pointA;
	public Transform pointB;
	
	public float fireRate;
	
	public GameObject projectile;
	private float timeToFire;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		Vector3 firingPoint;
		firingPoint = new Vector3 (Random.Range (pointA.position.x, pointB.position.x), pointA.position.y,
		                           pointA.position.z);
		
		if (fireRate == 0) 
		{
			Instantiate (projectile, firingPoint, transform.rotation);
		} 
		
		else if (Time.time >= timeToFire) 
		{
			// As a rate limit, a fireRate of 2 gives one shot per 0.5 s, while a fireRate of zero
			// instead spawns every frame.
			timeToFire = Time.time + 1 / fireRate;
			Instantiate (projectile, firingPoint, transform.rotation);
		}
	}
}

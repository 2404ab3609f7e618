/*
 * Moves along its local down axis at speed units per second and is scheduled for destruction after
 * destroyTime seconds. It decrements the player's HP when its trigger touches a Player-tagged
 * collider.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
	public NewPlayer2DX np;
	public float speed = 230f;
	public float destroyTime = 1f;
	// Use this for initialization
	void Start () 
	{
		np = GameObject.Find ("Player").GetComponent <NewPlayer2DX> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Translate (Vector2.down * Time.deltaTime * speed);
		Destroy (gameObject, destroyTime);
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.tag == "Player") 
		{
			Debug.Log ("The player has lost a life");
			np.hPoints--;
		}
	}
}

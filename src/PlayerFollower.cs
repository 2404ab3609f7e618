/*
 * Each frame places this object at the player's position raised by yOffset, clamped between the
 * farLeft/farRight x and farDown/farUp y positions, keeping its own z.
 */
using UnityEngine;

public class PlayerFollower : MonoBehaviour 
{

	public Transform player;
	public Transform farLeft;
	public Transform farRight;
	public Transform farUp;
	public Transform farDown;
	public float yOffset;
	public GameObject background;

	void Start()
	{
		background.SetActive (true);
	}

	void Update () 
	{
		Vector3 v3 = transform.position;
		v3.x = player.position.x;
		v3.y = player.position.y + yOffset;
		v3.x = Mathf.Clamp(v3.x, farLeft.position.x, farRight.position.x);
		v3.y = Mathf.Clamp(v3.y, farDown.position.y, farUp.position.y);
		transform.position = v3;
	}
}

/*
 * Moves the player horizontally from the Horizontal input axis and jumps on a key press only while
 * grounded. Collisions are handled here too: touching Floor re-enables jumping, and touching a
 * Coin raises the GameMaster score and destroys the coin. Controls holds primary and alternate
 * keys, but only the jump pair is read here.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent (typeof(BoxCollider2D))]
[RequireComponent (typeof(Rigidbody2D))]

public class Controls
{
	public KeyCode left;
	public KeyCode right;
	public KeyCode jump;
	public KeyCode dash;
	
	public KeyCode alternateLeft = KeyCode.LeftArrow;
	public KeyCode alternateRight = KeyCode.RightArrow;
	public KeyCode alternateJump = KeyCode.UpArrow;
	public KeyCode alternateDash = KeyCode.LeftShift;
}

public class NewPlayer2DX : MonoBehaviour {
	public Controls controls = new Controls ();
	public float speed;

	public float playerSpeed = 10f;
	public float jumpForce = 400f;
	public bool grounded = true;
	public int hPoints;

	public GameMaster gm;
	private Rigidbody2D rb;
	private Transform tr;
	private Animator anim;

	void Start () 
	{
		rb 		= GetComponent <Rigidbody2D> ();
		tr 		= GetComponent <Transform> ();
		anim 	= GetComponent <Animator> ();
	}
	
	void Update () 
	{
		// Resets rotation to identity each frame, undoing any spin from physics.
		NoRotation (transform);
		if (Input.GetKeyDown (controls.jump) || 
			Input.GetKeyDown (controls.alternateJump)) 
		{
			if (grounded) 
			{
				Jump (rb, jumpForce);
			}
		}
		Movement2DX (playerSpeed, Input.GetAxis ("Horizontal"), rb);
	}

	private void Movement2DX (float velocity, float axis, Rigidbody2D rb)
	{
		// Keeps the current vertical velocity so jumps and falls are unaffected; for example, axis
		// 0.5 with speed 10 gives an x velocity of 5.
		rb.velocity = new Vector2 (velocity * axis, rb.velocity.y);
		if (axis <= 1 && axis > 0) 
		{
			// Facing is set by the sign of the x scale, with -1 below mirroring the sprite.
			tr.localScale = new Vector3 (1f, 1f, 1f);
			anim.SetBool ("walking", true);
		}
		
		else if (axis < 0) 
		{
			tr.localScale = new Vector3 (-1f, 1f, 1f);
			anim.SetBool ("walking", true);
		}
		
		else if (axis == 0) 
		{
			anim.SetBool ("walking", false);
		}
		
	}

	private void Jump (Rigidbody2D rb, float jumpForce)
	{
		// Clears vertical velocity first so every jump starts from the same upward impulse,
		// whatever the current vertical speed.
		rb.velocity = new Vector2 (rb.velocity.x, 0);
		rb.AddForce (new Vector2 (0, jumpForce));
		// Stays false until a Floor collision sets it back.
		grounded = false;
	}

	private void NoRotation (Transform trans)
	{
		trans.rotation = Quaternion.identity;
	}

	void OnCollisionEnter2D (Collision2D col)
	{
		if (col.gameObject.tag == "Floor") 
		{
			grounded = true;
		}

		if (col.gameObject.tag == "Coin") 
		{
			gm.score++;
			Destroy (col.gameObject);
		}

		if (col.gameObject.tag == "Projectile") 
		{
			Debug.Log ("you were killed thats too bad");
		}
	}
}

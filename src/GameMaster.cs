/*
 * Each frame refreshes the coin and HP labels, loads Victory at 12 coins or Defeat at zero HP, and
 * caps HP at 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMaster : MonoBehaviour {

	public int score;
	public Text text;
	public Text life;
	public NewPlayer2DX np;
	
	void Update () 
	{
		text.text = "Collected " + score + "/12";
		life.text = "HP " + np.hPoints + "/5";
		if (score == 12) 
		{
			Application.LoadLevel ("Victory");
			Debug.Log ("youve finished the level!");
		}
		if (np.hPoints <= 0)
		{
			// Resets any overshoot, so an HP of -1 shows as 0.
			np.hPoints = 0;
			Application.LoadLevel ("Defeat");
			Debug.Log ("the player has died");
		}
		if (np.hPoints >= 5)
		{
			np.hPoints = 5;
			Debug.Log ("HP capped at its maximum");
		}
	}
}

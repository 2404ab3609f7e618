/*
 * Loads a named scene or quits the application on request.
 */
using UnityEngine;

public class Buttons : MonoBehaviour 
{
	
	public void NextLevelButton(string level) 
	{
		Application.LoadLevel (level);
	}

	public void CloseGame()
	{
		Application.Quit ();
	}
}

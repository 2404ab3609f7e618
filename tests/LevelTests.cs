/*
 * Drives the level built by Level.Build with scripted input lines and checks the status line that
 * Level.Play prints for the last frame. xUnit makes a new LevelTests for each test, so the
 * constructor rebuilds the static scene every time, while later Play calls within one test carry
 * on in the same scene.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests
{
	public LevelTests () => Level.Build ();

	static string Play (string input)
	{
		StringWriter output = new ();
		Console.SetOut (output);
		Level.Play (new StringReader (input));
		// The output ends with a newline, so Split leaves an empty last element and [^2] is the
		// final status line.
		return output.ToString ().Split ('\n')[^2];
	}

	/// <summary>
	/// Each expected text is a regular expression for Assert.Matches, hence the .* and $.
	/// </summary>
	[Theory]
	[InlineData ("RightArrow", "10 0 facing 1 walking True")]
	[InlineData ("LeftArrow\n\n", "0 0 facing -1 walking False")]
	[InlineData ("\n\n\n\n\n\n\n\n\n\n\n\n", "projectiles 2 ")]
	[InlineData ("RightArrow\nRightArrow", "camera 1 2 ")]
	[InlineData ("Space\nLeftArrow\n\n", "camera 0 3 ")]
	[InlineData ("click:NextLevelButton:Menu\nclick:CloseGame\nRightArrow", "velocity 0 0 .* Menu$")]
	public void Plays (string input, string lastLine)
	{
		Assert.Matches (lastLine, Play (input));
		Assert.NotNull (GameObject.Find ("Background"));
	}

	[Fact]
	public void JumpsOnlyFromTheFloor ()
	{
		Play ("Space");
		Level.np.GetComponent<Rigidbody2D> ().velocity = new (0, -3);
		Assert.Contains ("velocity 0 -3", Play ("UpArrow"));
		Assert.Contains ("velocity 0 8", Play ("touch:Floor\nUpArrow"));
	}

	[Fact]
	public void GameMasterRules ()
	{
		// The coin before is gone by now.
		for (int i = 1; i < 12; i++)
			Assert.EndsWith ("level ", Play ($"touch:Coin{i} touch:Coin{i - 1}"));
		Assert.Matches ("^Collected 12/12 .* Victory$", Play ("touch:Coin12"));
		Level.np.hPoints = 1;
		Assert.Matches ("HP 0/5 .* level Defeat", Play ("\ntouch:Projectile(Clone)"));
		Level.np.hPoints = -3;
		Play ("\n");
		Assert.Equal (0, Level.np.hPoints);
		Level.np.hPoints = 9;
		Play ("\n");
		Assert.Equal (5, Level.np.hPoints);
	}

	[Fact]
	public void FiresEveryFrameAtRateZero ()
	{
		GameObject.Find ("Spawner").GetComponent<ShotSpawner> ().fireRate = 0;
		Assert.Contains ("projectiles 3 ", Play ("\n\n\n"));
		Assert.Equal (7f, GameObject.Find ("Projectile(Clone)").transform.position.y);
	}
}

/*
 * Holds lives, per-stage times, level time, total time and score behind plain accessors; no field
 * starts with a value, so lives reads 0 and timetaken null until set.
 */
using UnityEngine;

// Progress kept across scenes, on the object "persist".
public class persistentData : MonoBehaviour {
	int lives;
	float[] timetaken;
	float lvlTime;
	float totalTime;
	int totalScore;

	public int getLives () { return lives; }
	public void setLives (int l) { lives = l; }
	public float[] gettimetaken () { return timetaken; }
	public void settimetaken (float[] t) { timetaken = t; }
	public void setlvlTime (float t) { lvlTime = t; }
	public void settotalTime (float t) { totalTime = t; }
	public void setTotalScore (int s) { totalScore = s; }
}

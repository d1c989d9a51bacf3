/*
 * Slides the world button panels with Animator bools and keeps the current panel number in
 * crossSceneData, looked up by name on each access. Start replays slide-ins from the stored panel
 * down to world2, so the screen matches the panel kept from earlier. loadNext slides the next
 * panel in, and loadPrev slides the current one out. Each updates the stored number by one, which
 * is what selectLVL uses to parse stage numbers.
 */
using UnityEngine;

public class worldSlide : MonoBehaviour {

	Animator world1Anim;
	Animator world2Anim;
	 
	Animator worldAnim;

	// Use this for initialization
	void Start () {
		int currentWorldPanel = getCurrentworld ();

		if (currentWorldPanel > 1) {
			// World 1 is the base panel, so only panels 2 and up need sliding in.
			for (int i = currentWorldPanel; i > 1; i--) {
				string world = "world" + i;
				GameObject worldBtns = GameObject.Find (world);
				worldAnim = worldBtns.GetComponent<Animator> ();
				// The Animator is checked before its bools are set.
				if (worldAnim) {
					worldAnim.SetBool ("slideIN", true);
					worldAnim.SetBool ("slideOUT", false);
				}
			}
		}

	}
	
	public void loadNext(){
		
		int currentWorldPanel = getCurrentworld ();

		// Animator Currentworld btn
		string currentWorld="world"+(currentWorldPanel);
		GameObject worldBtns1 = GameObject.Find (currentWorld);
		world1Anim =worldBtns1.GetComponent<Animator>();

		//Animator Next world btn
		string nextWorld="world"+(currentWorldPanel+1);
		GameObject worldBtns2 = GameObject.Find (nextWorld);
		world2Anim =worldBtns2.GetComponent<Animator>();

		if (world1Anim) {
			Debug.Log ("world1Anim caught");
			Debug.Log(world1Anim.GetBool ("world1SlideIN"));
		}
		// The stored panel only advances when the next world's Animator exists, so the number
		// stays in step with what is shown.
		if (world2Anim) {
			Debug.Log ("world2Anim caught");
			Debug.Log (world2Anim.GetBool ("slideIN"));
			world2Anim.SetBool ("slideIN", true);
			world2Anim.SetBool ("slideOUT", false);
			setCurrentWorld (currentWorldPanel + 1);
			Debug.Log ("setWorldPanel " + (currentWorldPanel+1));


		}

			
	}

	public void loadPrev(){
		
		int currentWorldPanel = getCurrentworld ();

		// Animator Currentworld btn

		string currentWorld="world"+(currentWorldPanel);
		GameObject worldBtns1 = GameObject.Find (currentWorld);
		world1Anim =worldBtns1.GetComponent<Animator>();

		//Animator Prev world btn
		string prevWorld="world"+(currentWorldPanel-1);
		GameObject worldBtns2 = GameObject.Find (prevWorld);

		// Sliding the current panel out reveals the one beneath it. The previous panel itself is
		// looked up but not animated.
		if (world1Anim) {
			Debug.Log (world1Anim.GetBool ("slideOUT"));
			world1Anim.SetBool ("slideOUT", true);
			world1Anim.SetBool ("slideIN", false);
			setCurrentWorld (currentWorldPanel - 1);
		}
 
	}
	//<!-- PERSISTENT data functions -->


	int getCurrentworld(){
		crossSceneData sceneData;
		GameObject t = GameObject.Find ("crossScene");
		sceneData = t.GetComponent<crossSceneData> ();
		return sceneData.getWorldPanel ();
	}
	/// <summary>
	/// The value is stored on the "crossScene" object's component, so it is kept across scene loads
	/// as far as that component keeps it.
	/// </summary>
	void setCurrentWorld(int worldNum){
		crossSceneData sceneData;
		GameObject t = GameObject.Find ("crossScene");
		sceneData = t.GetComponent<crossSceneData> ();
		sceneData.setWorldPanel (worldNum);
	}
}

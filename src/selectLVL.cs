/*
 * Drives the level-select screen: it restores progress, shows coins, time, lives and earned stars,
 * and loads a chosen level. Start takes the totals either from PlayerPrefs (flag "is_live" is 1)
 * or from the binary save file. That file also sets the flag and refills PlayerPrefs and
 * persistData. lvlTimeCompute turns per-level times into star objects and fills starCount, which
 * load_lvl_9 later checks. Level loads read the world panel from crossSceneData and write the
 * parsed stage number back before switching scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class selectLVL : MonoBehaviour {
	persistentData persistData;
	crossSceneData sceneData;
	public Text coin;
	public Text time; 
	public Text alert;
	public Text lives;

	int starCount=0;

	// Use this for initialization
	void Start () {
		GameObject persistDataObj = GameObject.Find ("persist");
		persistData = persistDataObj.GetComponent <persistentData>();

		GameObject t = GameObject.Find ("crossScene");
		sceneData = t.GetComponent<crossSceneData> ();

		// The first two branches are mutually exclusive on "is_live". The file branch sets the
		// flag, so the final else-if only runs on a first launch with no save file.
		if (PlayerPrefs.GetInt ("is_live") == 1 && persistData.gettimetaken ()!=null) {
			coin.text=""+PlayerPrefs.GetInt("totalScore");
			time.text=""+PlayerPrefs.GetFloat("totalTime");
			lives.text=""+PlayerPrefs.GetInt("lives");
			lvlTimeCompute (persistData.gettimetaken());
		}
		if (PlayerPrefs.GetInt ("is_live") != 1 && File.Exists(Application.persistentDataPath + "/lvlInfo.dat")) {
			BinaryFormatter bf = new BinaryFormatter ();
			using FileStream file = File.Open (Application.persistentDataPath + "/lvlInfo.dat", FileMode.Open);
			SaveData save = (SaveData)bf.Deserialize (file);
			file.Close ();

			// Setting the flag here means later visits to this scene take the PlayerPrefs branch
			// instead of reading the file again.
			PlayerPrefs.SetInt ("is_live", 1);

			persistData.setlvlTime (save.savelvlTime);
			persistData.settimetaken (save.savetimetaken);
			persistData.settotalTime (save.savetotalTime);
			persistData.setTotalScore (save.savetotalScore);
			persistData.setLives (save.savelives);

			coin.text=""+save.savetotalScore;
			time.text=""+save.savetotalTime;
			lives.text = "" + persistData.getLives ();

			PlayerPrefs.SetInt("totalScore",save.savetotalScore);
			PlayerPrefs.SetFloat("totalTime",save.savetotalTime);
			PlayerPrefs.SetInt("lives",save.savelives);

			lvlTimeCompute (save.savetimetaken);
		}

		else if (PlayerPrefs.GetInt ("is_live") != 1) {
			// With no save data, the player starts with 2 lives.
			persistData.setLives (2);
			lives.text = "2";
			PlayerPrefs.SetInt ("lives", 2);
		}


	}
	void Update() {
		if(Input.GetKey(KeyCode.Escape)) {
			SceneManager.LoadScene("menu",LoadSceneMode.Single);
		}
		if(Input.GetKeyDown(KeyCode.Escape)) {
			SceneManager.LoadScene("menu",LoadSceneMode.Single);	
		}
	}
	/// <summary>
	/// The stage number is read from the end of the scene name. With panel 1, "lvl5" gives '5', so
	/// x=5. With panel 2, the second-to-last and last characters are joined, so "lvl23" gives 23.
	/// </summary>
	public void load_lvl(string lvlnum)
	{
		int worldPanelNo= sceneData.getWorldPanel ();
		string str = "" + lvlnum [lvlnum.Length - worldPanelNo];

		if (worldPanelNo > 1) {
			str = "" + lvlnum [lvlnum.Length - worldPanelNo] + "" + lvlnum [lvlnum.Length-1];
		}

		int x=int.Parse(str);

		Debug.Log ("-----------   Lives = "+persistData.getLives());
		// The stage number is only stored and the scene loaded when at least one life remains.
		if (persistData.getLives() > 0) {

			sceneData.setStageNo (x);
			Debug.Log ("X set to " + x); 
			SceneManager.LoadScene (lvlnum, LoadSceneMode.Single); //load the required lvlnum 1-9
		} else {
			alert.text = "No lives left to try, BUY some";
		}
	}

	public void load_lvl_9(string lvlnum)
	{

		int worldPanelNo = sceneData.getWorldPanel ();
		// The unlock threshold grows with the panel: panel 1 needs 15 stars, panel 2 needs 30.
		int need = 15 * worldPanelNo;

		Debug.Log("LIMIT = " + need);

		Debug.Log ("star Count = " + starCount);

		// starCount is only filled by lvlTimeCompute during Start, so it reflects the times loaded
		// when the scene opened.
		if (starCount >= need) {
			string str = "" + lvlnum [lvlnum.Length - worldPanelNo];
			if (worldPanelNo > 1) {
				str = "" + lvlnum [lvlnum.Length - worldPanelNo] + "" + lvlnum [lvlnum.Length - 1];
			}
			int x = int.Parse (str);
			sceneData.setStageNo (x);
			Debug.Log ("X set to " + x); 
			SceneManager.LoadScene (lvlnum, LoadSceneMode.Single); //load the required lvlnum 1-9
		} else {
			alert.text = "Earn - " + need + " - stars to unlock lvl 9";
		}
	}


	public void loadADS(){
		// The ads scene is only reachable once a save file has been written.
		if (File.Exists(Application.persistentDataPath + "/lvlInfo.dat")) {
			SceneManager.LoadScene ("ads", LoadSceneMode.Single);
		}
		else {
			alert.text = "You Have never Started the game";
		}
	}
	public void loadNextWorld(){

		int x =sceneData.getWorldPanel ();
		string nextWorld="world"+(x+1);
		GameObject nextWorldObj = GameObject.Find (nextWorld);
	}
	/// <summary>
	/// Each stored time is divided by 1000. A result of 60 or less lights str1, 40 or less also
	/// lights str2, and 20 or less also lights str3. For example, 35000 gives 35 and two stars. A
	/// zero time becomes 999 and earns none.
	/// </summary>
	void lvlTimeCompute(float[] timeTaken){
				int i=1;
				int j=1; //world count start at 1

				for(int l=0;l<timeTaken.Length;l++) {
					float T= timeTaken[l];
					GameObject star;

					float k = T/1000;
					if (k == 0f) {
						k = 999.0f;
					} 

					string str = "world" + j + "/lvl" + i;

					if (k <= 60) { 
						star = GameObject.Find (str+"/stars").transform.Find ("str1").gameObject;
						star.SetActive (true);
						starCount++; 
		
				}
					if (k <= 40) {
						star = GameObject.Find (str+"/stars").transform.Find ("str2").gameObject;
						star.SetActive (true);
						starCount++;
				}
					if (k <= 20) {
						star = GameObject.Find (str+"/stars").transform.Find ("str3").gameObject;
						star.SetActive (true);
						starCount++;
				}
					// After world1/lvl9, l jumps to 10 and the loop makes it 11, so indices 9 and
					// 10 are never read. Index 11 maps to world2/lvl1.
					if (j == 1 && i == 9) {
						i = 0;
						l = 10;
						j++;
			}
					i++;

					// Past world 1, when i reaches 10 the world count advances and i restarts at
					// 1.
					if (i % 10 == 0) {
						j++;
						if (i == 10) {
							i = 1;
			}
						else i++;
			}
		}
	}
}

/// <summary>
/// BinaryFormatter needs this attribute. The fields mirror the values passed to persistData's
/// setters in Start.
/// </summary>
[System.Serializable]
class SaveData{
	public float[] savetimetaken;
	public float savelvlTime;
	public float savetotalTime;
	public int savetotalScore;
	public int savelives;
}

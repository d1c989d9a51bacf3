using UnityEngine;

// The stage and world panel handed from scene to scene, on the object "crossScene".
public class crossSceneData : MonoBehaviour {
	int stageNo;
	int worldPanel = 1; // worlds count from 1

	public int getStageNo () { return stageNo; }
	public void setStageNo (int s) { stageNo = s; }
	public int getWorldPanel () { return worldPanel; }
	public void setWorldPanel (int w) { worldPanel = w; }
}

/*
 * Loads the next stage scene when the attached button is clicked. It reads the current stage
 * number from the object named "crossScene" and the lives count from the object named "persist".
 * With no lives left, it loads the "ads" scene instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class LoadNext : MonoBehaviour
{
    private persistentData persistData;
    private Button next;
    private crossSceneData sceneData;


    void Awake()
    {
        next = GetComponent<Button>();
        next.onClick.AddListener(() => { loadNext(); });
        GameObject g = GameObject.Find("persist");
        persistData = g.GetComponent<persistentData>();
    }

    public void loadNext()
    {
        Debug.Log("LOAD NEXT");
        int nextScene = sceneData.getStageNo() + 1;
        // Stage 8 is followed by "Stage 21" instead of "Stage 9".
        if(nextScene == 9)
        {
            nextScene = 21;
        }
        
        if(persistData.getLives() > 0)
        {
            string s = ("Stage " + nextScene);
            // The stored stage number only advances on this path; the "ads" branch leaves it
            // unchanged.
            sceneData.setStageNo(nextScene);
            SceneManager.LoadScene(s);

        }

        else
        {
            SceneManager.LoadScene("ads");
        }
        
    }
    // Start is called before the first frame update
    void Start()
    {
        GameObject g = GameObject.Find("crossScene");
        sceneData = g.GetComponent<crossSceneData>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

public class SimpleWelcomeEventManager : MonoBehaviour {

    
    // Use this for initialization
	void Start () {
        Screen.orientation = ScreenOrientation.Portrait;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnPlayButton(){
        SceneManager.LoadScene(3);
    }

}

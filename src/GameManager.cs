/*
 * Shows one entry of characters at a time and cycles through them with the arrow keys or the
 * public Next and Previous methods. After each switch it resets the visage tracker's bindings. It
 * also loads scenes by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : Gamelogic.Extensions.Singleton<GameManager>
{
	public RennerenVisageTracker visageTracker;
    public GameObject[] characters;
    int currentCharacter;
	
	void Awake()
	{
	}
	
	void Start()
	{
		InitializeCharacters();
	}

	void InitializeCharacters()
	{
        for (int i = 0; i < characters.Length; i++)
        {
            characters[i].SetActive(false);
        }

        // currentCharacter starts at 0, so the first entry is shown. An empty array makes this
        // index throw.
        characters[currentCharacter].SetActive(true);	
	}

	void Update()
	{
        if(Input.GetKeyDown(KeyCode.RightArrow))
        {
            NextCharacter();
        }

        if(Input.GetKeyDown(KeyCode.LeftArrow))
        {
            PreviousCharacter();
        }

	}

    public void PreviousCharacter()
    {
        characters[currentCharacter].SetActive(false);
		currentCharacter--;
		// Wraps from the first entry to the last, e.g. index 0 with 4 characters becomes 3.
		if(currentCharacter < 0) { currentCharacter = characters.Length - 1; }
		characters[currentCharacter].SetActive(true);	
		visageTracker.ResetBindings();
    }

    public void NextCharacter()
    {
        characters[currentCharacter].SetActive(false);
		currentCharacter++;
		// Wraps past the last entry back to index 0.
		if(currentCharacter >= characters.Length) { currentCharacter = 0; }
		characters[currentCharacter].SetActive(true);	
		visageTracker.ResetBindings();
    }

	public void LoadScene(int index)
    {
        SceneManager.LoadScene(index);
    }
}

/*
 * Finds the GameState object by tag, or creates one that persists across scene loads, then resets
 * that state each time this component starts.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    public class CreateGameState : MonoBehaviour
    {
        void Start()
        {
            GameState state;
            GameObject go = GameObject.FindGameObjectWithTag("GameState");
            if(go)
            {
                state = go.GetComponent<GameState>();
            }
            else
            {
                go = new GameObject("Game State (Singleton)");
                go.tag = "GameState";
                state = go.AddComponent<GameState>();
                DontDestroyOnLoad(go);
            }

            // A tagged object without a GameState component gets no reset.
            if (state)
            {
                state.Reset();
            }
        }
    }
}

/*
 * Holds the game state as one of four static int codes, starting at GAME_STATE_READY (0 by
 * default); startGame and endGame switch it and call Music, and getState exposes it.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static int GAME_STATE_READY;
    public static int GAME_STATE_PLAY = 1;
    public static int GAME_STATE_GAMEOVER = 2;
    public static int GAME_STATE_PAUSE = 3;

    int state;

    void Start()
    {
        state = GAME_STATE_READY;
    }

    public void startGame()
    {
        state = GAME_STATE_PLAY;
        Music.playMusic();
    }

    public void endGame()
    {
        state = GAME_STATE_GAMEOVER;
        Music.stopMusic();
    }

    public int getState()
    {
        return state;
    }

}

/*
 * Holds the scene's score and life: gold pickups call Addpoints and bombs call quitavida. When
 * life drops to zero or below, the game-over menu appears and time freezes.
 */
using UnityEngine;
using UnityEngine.UI;

public class world : MonoBehaviour
{
    private int Score;
    private bool Gameover;
    public Text scorepoints;
    public Text scorepointsOver;
    public GameObject menugameover;
    public int vida;


    // Start is called before the first frame update
    void Start()
    {
        menugameover.SetActive(false);
        // Resets the time scale so a reloaded scene runs again after a game over froze it.
        Time.timeScale = 1;
        Score = 0;
        scorepoints.text = Score.ToString();

    }

    public void Addpoints(int nuevospuntos)
    {
        Score = Score + nuevospuntos;
        scorepoints.text = Score.ToString();
        scorepointsOver.text = scorepoints.text;
    }

    public void quitavida(int puntosdano)
    {
        vida = vida - puntosdano;
        if (vida <= 0)
        {
            menugameover.SetActive(true);
            // Stops deltaTime-driven movement and the timed spawn loops.
            Time.timeScale = 0;

        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}

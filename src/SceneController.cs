/*
 * Tracks the score and high score in static fields, wires the game-over and high-score UI at scene
 * start, and spawns bomb pickups around the ball as the score grows. Start must run before the
 * static gameOver is called, because gameOver uses the UI references that Start fills. The high
 * score is kept in PlayerPrefs and created as 0 on first run.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneController : MonoBehaviour {

    static GameObject gameOverObj;
    static GameObject newHighScore;
    static Text scoreValueText;
    static Text highScoreValueText;
    static Text newHighScoreTextValue;
    static GameObject insideGameUI;
    [SerializeField]
    GameObject bombCollectable;
    GameObject ball;

    static int highScore;
    static int currentScore;
    /// <summary>
    /// Score at which the next pickup spawns. It starts at 1, so the very first hit spawns one.
    /// </summary>
    int nextScoreToSpawnBomb = 1;


    // Start is called before the first frame update
    void Start() {
        gameOverObj = GameObject.FindGameObjectWithTag(Statics.GAMEOVER_TAG);
        scoreValueText = GameObject.FindGameObjectWithTag(Statics.SCORE_VALUE_TAG).GetComponent<Text>();
        highScoreValueText = GameObject.FindGameObjectWithTag(Statics.HIGH_SCORE_TEXT_TAG).GetComponent<Text>();
        insideGameUI = GameObject.FindGameObjectWithTag(Statics.INSIDE_GAME_UI_TAG);
        ball = GameObject.FindGameObjectWithTag(Statics.BALL_TAG);

        newHighScore = GameObject.FindGameObjectWithTag(Statics.NEW_HIGH_SCORE_TAG);
        newHighScoreTextValue = GameObject.FindGameObjectWithTag(Statics.NEW_HIGH_SCORE_VALUE_TAG).GetComponent<Text>();
        newHighScore.SetActive(false);
        
        gameOverObj.SetActive(false);

        if (!PlayerPrefs.HasKey(Statics.HIGH_SCORE_PREFS_INT)) {
            PlayerPrefs.SetInt(Statics.HIGH_SCORE_PREFS_INT, 0);
        }
        highScore = PlayerPrefs.GetInt(Statics.HIGH_SCORE_PREFS_INT);
        currentScore = 0;

        highScoreValueText.text = highScore.ToString();
        
    }

    

    public void restartCurrentScene() {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public static void gameOver() {
        gameOverObj.SetActive(true);
        insideGameUI.SetActive(false);
        // Only a strictly higher score is saved. A tie leaves the stored value unchanged and keeps
        // the banner hidden.
        if (highScore < currentScore) {
            newHighScore.SetActive(true);
            newHighScoreTextValue.text = currentScore.ToString();
            PlayerPrefs.SetInt(Statics.HIGH_SCORE_PREFS_INT, currentScore);
        }
    }

    public void hit() {
        currentScore++;
        scoreValueText.text = currentScore.ToString();
        handleCollectableItem(currentScore);
    }

    public void handleCollectableItem(int score) {
        if(score >= nextScoreToSpawnBomb) {
            UnityEngine.Random.InitState(System.DateTime.Now.Millisecond);
            // After a spawn, the gap to the next one is half the score, capped at
            // MAX_HITS_TO_SPAWN_COLLECTABLE. At score 1 the next threshold is min(11, 1) = 1, so
            // score 2 spawns again. At score 6 the next is min(16, 9) = 9, and at score 30 it is
            // min(40, 45) = 40.
            nextScoreToSpawnBomb = Mathf.Min(score + Statics.MAX_HITS_TO_SPAWN_COLLECTABLE, score+score/2);
            GameObject currentCollectable = Instantiate(bombCollectable, ball.transform);
            // Sets the pickup, in the ball's local space, at a random point on a sphere of radius
            // BOMB_COLLECTABLE_OFFSET, then turns it to face the ball's centre.
            currentCollectable.transform.localPosition = UnityEngine.Random.insideUnitSphere.normalized*Statics.BOMB_COLLECTABLE_OFFSET;
            currentCollectable.transform.LookAt(ball.transform.position);
        }
    }
}

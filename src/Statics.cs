/*
 * Holds the shared tag names, a layer number, throw indices and tuning values that the game's
 * components look up. All are static, non-readonly fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class Statics {
    public static string INPUT_LAYER = "InputLayer";
    public static string BALL_TAG = "Ball";
    public static string SWORD_LAYER = "Sword";
    public static string BALL_LAYER = "Ball";
    public static string GAMEOVER_TAG = "GameoverUI";
    public static string SCORE_VALUE_TAG = "ScoreValueUI";
    public static string SCORE_TAG = "ScoreUI";
    public static string INSIDE_GAME_UI_TAG = "InsideGame";
    public static string INPUT_LAYER_TAG = "InputLayer";
    public static string SCENE_CONTROLLER_TAG = "SceneController";
    public static string BOMB_AMOUNT_TEXT_TAG = "BombAmountText";
    public static string BOMB_BUTTON_TAG = "BombButton";
    public static string BOMB_SELECTION_TAG = "BombSelection";
    public static string BOMB_SYSTEM_CONTROLLER_TAG = "BombSystemController";
    public static string HIGH_SCORE_PREFS_INT = "HighScore";
    public static string HIGH_SCORE_TEXT_TAG = "HighScoreValue";
    public static string NEW_HIGH_SCORE_TAG = "NewHighScore";
    public static string NEW_HIGH_SCORE_VALUE_TAG = "NewHighScoreValue";
    /// <summary>
    /// Shifted as 1 &lt;&lt; 10 to build the physics layer mask for bomb blasts.
    /// </summary>
    public static int SWORD_LAYER_VALUE = 10;
    /// <summary>
    /// Indices into TouchHandler's throw prefab array, which choose the prefab a click spawns.
    /// </summary>
    public static int SWORD_THROW_INDEX = 0;
    public static int BOMB_THROW_INDEX = 1;
    public static int MAX_HITS_TO_SPAWN_COLLECTABLE = 10;
    /// <summary>
    /// Radius of the circle around the origin where clicks place new throws.
    /// </summary>
    public static float SWORD_OFFSET = 2.2f;
    public static float SWORD_SPEED = 1f;
    /// <summary>
    /// CurvatureMaker compares this with squared edge lengths, so it limits squared distance rather
    /// than distance.
    /// </summary>
    public static float CURVATURE_LENGTH_THRESHOLD = .1f;
    public static float CURVATURE_RADIUS = 1.3f;
    public static float CURVATURE_THICKNESS = .01f;

    public static float BOMB_RANGE = 1f;
    public static float BOMB_COLLECTABLE_OFFSET = .6f;
    public static float CAMERA_MAX_ZOOM_OUT = -10f;
    public static float CAMERA_MAX_ZOOM_IN = -1.5f;
    public static bool DEBUG = false;
}

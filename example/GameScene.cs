// Part of the stand-in for Unity's player: the game's one scene, built in code as Unity's loader
// builds it from the scene file. Art and sounds are blank placeholders with names.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class GameScene {
    public const string NAME = "Game";

    /// <summary>
    /// The scene built last; every LoadScene builds a new one.
    /// </summary>
    public static GameScene current;

    public GameObject ball, menu, rules, credits, gameOver, newBest, bombSelection, insideGame;
    public Text score, best, bombs, newBestValue;
    public Button bombButton;
    public Material dangerMaterial = new Material { name = "Danger" };

    /// <summary>
    /// The buttons that a command clicks, with what their onClick calls.
    /// </summary>
    public List<(string command, Button button, Action click)> buttons = new List<(string, Button, Action)>();

    public static void build() {
        GameScene s = current = new GameScene();
        GameObject camera = make("Main Camera", "MainCamera");
        camera.transform.position = new Vector3(0, 0, -8);
        add<Camera>(camera, "pixelWidth", 1080, "pixelHeight", 1920);

        // Tagged only so that a test can find it in the scene.
        GameObject explosion = Engine.Asset(make("Explosion", "Explosion"));
        GameObject blade = make("Blade");
        blade.layer = Statics.SWORD_LAYER_VALUE;
        blade.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        blade.AddComponent<ThrowMovement>();
        add<SwordCollisionHandler>(blade, "dangerMaterial", s.dangerMaterial, "collideClip", clip("collide"));
        add<MeshRenderer>(blade, "material", new Material { name = "Blade" });
        blade.AddComponent<AudioSource>();
        // The tip, 0.4 ahead of the blade's centre, so that a stuck blade's outer end lies near
        // CURVATURE_RADIUS.
        add<SphereCollider>(blade, "center", new Vector3(0, 1, 0), "radius", 0.1f);
        GameObject bomb = make("Bomb");
        bomb.AddComponent<ThrowMovement>();
        bomb.AddComponent<BombHandler>();
        add<BombCollisionHandler>(bomb, "explosionPrefab", explosion);
        add<SphereCollider>(bomb, "radius", 0.1f);
        GameObject pickup = make("Bomb pickup");
        add<BombCollectableCollisionHandler>(pickup, "collectedClip", clip("collected"));
        pickup.AddComponent<AudioSource>();
        add<MeshRenderer>(pickup, "material", new Material { name = "Pickup" });
        add<SphereCollider>(pickup, "radius", 0.1f);
        GameObject[] throws = new GameObject[2];
        throws[Statics.SWORD_THROW_INDEX] = Engine.Asset(blade);
        throws[Statics.BOMB_THROW_INDEX] = Engine.Asset(bomb);
        Engine.Asset(pickup);

        s.ball = make("Ball", Statics.BALL_TAG, make("Object holder"));
        s.ball.AddComponent<Rotator>();
        add<ShieldSpawner>(s.ball, "shieldMaterial", new Material { name = "Shield" });
        add<SphereCollider>(s.ball, "radius", 0.5f);
        SceneController sceneController = add<SceneController>(make("Scene controller", Statics.SCENE_CONTROLLER_TAG), "bombCollectable", pickup);
        make("Bomb system", Statics.BOMB_SYSTEM_CONTROLLER_TAG).AddComponent<BombSystemController>();

        s.insideGame = make("Inside game", Statics.INSIDE_GAME_UI_TAG);
        s.score = text(make("Score", Statics.SCORE_VALUE_TAG, s.insideGame), "0");
        GameObject bombButton = make("Bomb button", Statics.BOMB_BUTTON_TAG, s.insideGame);
        s.bombSelection = make("Bomb selection", Statics.BOMB_SELECTION_TAG, bombButton);
        s.bombs = text(make("Bomb amount", Statics.BOMB_AMOUNT_TEXT_TAG, bombButton), "1");
        GameObject input = make("Input layer", Statics.INPUT_LAYER_TAG, s.insideGame);
        add<TouchHandler>(input, "throwPrefab", throws, "shootingClip", clip("shoot"));
        input.AddComponent<TouchListener>();
        input.AddComponent<AudioSource>();

        s.gameOver = make("Game over", Statics.GAMEOVER_TAG);
        s.newBest = make("New best", Statics.NEW_HIGH_SCORE_TAG, s.gameOver);
        s.newBestValue = text(make("New best value", Statics.NEW_HIGH_SCORE_VALUE_TAG, s.newBest), "0");
        s.menu = make("Menu");
        s.best = text(make("Best", Statics.HIGH_SCORE_TEXT_TAG, s.menu), "0");
        s.rules = make("Rules");
        s.credits = make("Credits");
        s.rules.SetActive(false);
        s.credits.SetActive(false);

        GameObject ui = make("UI");
        ButtonHandler handler = add<ButtonHandler>(ui, "selectionBorderBombButton", s.bombSelection, "gameOptions", s.menu,
            "rules", s.rules, "credits", s.credits, "menuButtonSound", clip("menu"), "bombButtonSelectClip", clip("bomb on"),
            "bombButtonDselectClip", clip("bomb off"), "zoomInClip", clip("zoom in"), "zoomOutClip", clip("zoom out"));
        ui.AddComponent<AudioSource>();
        s.bombButton = s.button("bomb", bombButton, handler.bombButtonClickHandler);
        s.button("zoomin", make("Zoom in", "Untagged", s.insideGame), handler.zoomInClicked);
        s.button("zoomout", make("Zoom out", "Untagged", s.insideGame), handler.zoomOutClicked);
        s.button("restart", make("Restart", "Untagged", s.gameOver), sceneController.restartCurrentScene);
        s.button("play", make("Play", "Untagged", s.menu), handler.playButtonClicked);
        s.button("howto", make("How to play", "Untagged", s.menu), handler.howToPlayClicked);
        s.button("credits", make("Credits", "Untagged", s.menu), handler.creditClicked);
        s.button("back", make("Back", "Untagged", s.rules), handler.rulesBackClicked);
        s.button("back", make("Back", "Untagged", s.credits), handler.rulesBackClicked);
    }

    Button button(string command, GameObject obj, Action click) {
        Button b = obj.AddComponent<Button>();
        buttons.Add((command, b, click));
        return b;
    }

    static GameObject make(string name, string tag = "Untagged", GameObject parent = null) {
        GameObject g = new GameObject(name) { tag = tag };
        if (parent != null)
            g.transform.SetParent(parent.transform);
        return g;
    }

    /// <summary>
    /// Adds a component and sets its fields by name, private [SerializeField] ones too, as Unity's
    /// loader does.
    /// </summary>
    static T add<T>(GameObject g, params object[] fields) where T : Component, new() {
        T c = g.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
        return c;
    }

    static Text text(GameObject g, string value) => add<Text>(g, "text", value);

    static AudioClip clip(string name) => new AudioClip { name = name };
}

// A stand-in for Unity's player: loads the game's scene, runs its frames and turns typed taps and
// button presses into the scripts' calls, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {
    static void Main() {
        start();
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(run(line));
    }

    public static void start() {
        Engine.Register(GameScene.NAME, GameScene.build);
        SceneManager.LoadScene(GameScene.NAME);
        // Unity starts the scene's scripts in the first frame, before any input reaches them.
        Engine.Step(1f / 60);
    }

    /// <summary>
    /// Delivers one command as Unity would, runs 2 seconds of frames and tells what the screen shows.
    /// </summary>
    public static string run(string line) {
        GameScene s = GameScene.current;
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        if (command == "tap") {
            if (words.Length != 3 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
                return "tap takes two numbers: tap X Y";
            GameObject input = GameObject.FindGameObjectWithTag(Statics.INPUT_LAYER_TAG);
            if (input != null && !s.menu.activeInHierarchy && !s.rules.activeInHierarchy && !s.credits.activeInHierarchy)
                input.GetComponent<TouchListener>().OnPointerClick(new PointerEventData { position = new Vector2(x, y) });
        } else {
            if (!s.buttons.Exists(b => b.command == command))
                return "unknown command: " + command + " (try tap X Y, play, howto, credits, back, bomb, zoomin, zoomout, restart)";
            s.buttons.Find(b => b.command == command && b.button.gameObject.activeInHierarchy && b.button.interactable).click?.Invoke();
        }
        for (int i = 0; i < 120; i++)
            Engine.Step(1f / 60);
        return screen(GameScene.current);
    }

    static string screen(GameScene s) {
        int blades = 0, shields = 0;
        List<string> pickups = new List<string>();
        for (int i = 0; i < s.ball.transform.childCount; i++) {
            GameObject child = s.ball.transform.GetChild(i).gameObject;
            ThrowMovement movement = child.GetComponent<ThrowMovement>();
            if (movement != null && movement.getIsStopped())
                blades++;
            if (child.GetComponent<MeshFilter>() != null)
                shields++;
            if (child.GetComponent<BombCollectableCollisionHandler>() != null)
                pickups.Add(child.transform.position.ToString());
        }
        return $"score {s.score.text} | best {s.best.text} | bombs {s.bombs.text} (button {onOff(s.bombButton.interactable)}, "
            + $"{(s.bombSelection.activeSelf ? "bomb" : "blade")} selected) | menu {onOff(s.menu.activeSelf)}, rules {onOff(s.rules.activeSelf)}, "
            + $"credits {onOff(s.credits.activeSelf)} | game over {onOff(s.gameOver.activeSelf)}"
            + (s.newBest.activeInHierarchy ? ", new best " + s.newBestValue.text : "")
            + $" | camera z {Camera.main.transform.position.z.ToString(CultureInfo.InvariantCulture)} | ball: {blades} blades, "
            + $"{shields} shields, pickups {(pickups.Count == 0 ? "none" : string.Join(" ", pickups))}";
    }

    static string onOff(bool on) => on ? "on" : "off";
}

// Does the engine's part for the game's scripts: builds the scenes, runs the frame loop and turns
// typed commands into taps. One command a line: "click NAME" presses the Button of the active
// object of that name; "wait SECONDS" runs frames of 1/50 s. After each, the screen is printed.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

const float Step = 1 / 50f;

Scenes.Register();
SceneManager.LoadScene(0);
for (int frame = 0; frame < 10; frame++) Engine.Frame(Step);
PrintScreen();
string line;
while ((line = Console.ReadLine()) != null) {
    string[] words = line.Trim().Split(' ', 2);
    if (words[0] == "click" && words.Length == 2) {
        Engine.Frame(Step, () => {
            var button = GameObject.Find(words[1])?.GetComponent<Button>();
            if (button == null) Console.WriteLine("No button " + words[1]);
            else button.Press();
        });
    } else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
        for (float waited = 0; waited < seconds; waited += Step) Engine.Frame(Step);
    } else {
        Console.WriteLine("Commands: click NAME, wait SECONDS");
        continue;
    }
    PrintScreen();
}

// Every active Text, named by its object's path, and the needle in the game scene.
static void PrintScreen() {
    Console.WriteLine("--");
    foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
        Console.WriteLine(PathOf(text.transform) + ": " + text.text.Replace("\n", " "));
    var rotation = GameObject.Find("RotationSystem")?.GetComponent<RotationControl>();
    if (rotation != null)
        Console.WriteLine("Needle: Distance " + rotation.Distance.ToString("0.#", CultureInfo.InvariantCulture) + ", speed " + rotation.speed.ToString("0.#", CultureInfo.InvariantCulture)
            + ", Clicks " + rotation.Clicks + ", round " + (rotation.GameOver ? "over" : rotation.GameOn ? "on" : "not started"));
    else
        Console.WriteLine("Best: score " + PlayerPrefs.GetFloat("Highscore") + ", clicks " + PlayerPrefs.GetFloat("HighClicks"));
}

static string PathOf(Transform transform) =>
    transform.parent == null ? transform.gameObject.name : PathOf(transform.parent) + "/" + transform.gameObject.name;

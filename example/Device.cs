// The player's device for the example: it runs the engine's frames (1/30 s each), turns the typed
// commands into taps, drags and the back key, and draws the screen as one line of text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Device
{
    public const float FrameTime = 1 / 30f;

    /// <summary>Launches the game: scene 0 and its first frame.</summary>
    public Device()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        EngineLoop.Start(Scenes.Build);
        Frame();
    }

    /// <summary>Carries out one command (click NAME, drag DX DY, back, wait S) and returns the screen after it.</summary>
    public string Do(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string said = "";
        if (words.Length == 2 && words[0] == "click")
        {
            var button = EngineLoop.objects.Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null && b.name == words[1]);
            if (button == null) said = "there is no button " + words[1] + "; nothing happened\n";
            else if (!Frame(button)) said = "click " + words[1] + " did nothing: the button is hidden or off\n";
        }
        else if (words.Length == 3 && words[0] == "drag" && float.TryParse(words[1], out float dx) && float.TryParse(words[2], out float dy))
            Frame(touches: new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx, dy) } });
        else if (words.Length == 1 && words[0] == "back")
            Frame(keyDown: KeyCode.Escape);
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out float seconds))
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !EngineLoop.quit; i++) Frame();
        else
            said = "unknown command '" + command + "' did nothing\n";
        return said + (EngineLoop.quit ? "the game quit" : Screen());
    }

    /// <summary>One frame; when it loads a scene, the new scene's first frame too, so that its screen is drawn.</summary>
    bool Frame(Button tap = null, Touch[] touches = null, KeyCode? keyDown = null)
    {
        int loads = EngineLoop.loads;
        bool reached = EngineLoop.Frame(FrameTime, tap, touches, keyDown);
        if (EngineLoop.loads != loads && !EngineLoop.quit) EngineLoop.Frame(FrameTime);
        return reached;
    }

    /// <summary>The scene, the active objects that hold an Image, each active Text, and the main camera.</summary>
    public static string Screen()
    {
        var shown = EngineLoop.objects.Where(o => o.activeInHierarchy).ToList();
        var images = shown.Where(o => o.GetComponent<Image>() != null).Select(o => o.name);
        var texts = shown.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.name + "=" + t.text);
        string line = Application.loadedLevelName + ": " + string.Join(" ", images) + " | " + string.Join(" ", texts);
        var camera = Camera.main;
        if (camera == null) return line;
        var angles = camera.transform.localEulerAngles;
        double Signed(float degrees) => Math.Round(degrees > 180 ? degrees - 360 : degrees, 1) + 0.0;
        return line + " | fov " + camera.fieldOfView + " pitch " + Signed(angles.x) + " yaw " + Signed(angles.y) + " roll " + Signed(angles.z);
    }
}

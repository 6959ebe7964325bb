/*
 * Drives the game from standard input: each line is a command that runs frames, presses a control
 * or a screen point, moves the player, sets the axes, or prints the controls, objects or prefs.
 * Scenes.Start must run first so that a scene is loaded before any frame runs. The loop ends at
 * the end of input, on quit, or once Engine.Quit is set. An exception from one command is printed
 * and does not end the loop.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: plays the engine's part, one typed command a line (see README.md).
Scenes.Start();
string line;
while (!Engine.Quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    // Parses with the invariant culture, so 0.5 reads the same in every locale. A missing or bad
    // word throws, and the catch below reports it.
    float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
    Vector2 Centre(int i)
    {
        // The index is a row of the last screen listing, truncated to int, and it holds only until
        // the next frame redraws the controls. For example, the centre of 100,50 200x40 is (200,
        // 70).
        var r = Engine.Controls[(int)Number(i)].Rect;
        return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
    }
    try
    {
        switch (words[0])
        {
            case "quit":
                return;
            case "step":
                for (int i = 0; i < Number(1) && !Engine.Quit; i++) Engine.Frame();
                break;
            case "screen":
                for (int i = 0; i < Engine.Controls.Count; i++)
                {
                    var c = Engine.Controls[i];
                    Console.WriteLine($"{i} {c.Kind} {c.Owner.GetType().Name} {c.Style} [{c.Rect}] \"{c.Text}\"");
                }
                break;
            case "click":
                Engine.Frame(Centre(1));
                break;
            case "hold":
                var point = Centre(1);
                // Only the first frame is a fresh press and the later ones are held. In the stub
                // GUI, a Button therefore fires once while a RepeatButton fires every frame.
                for (int i = 0; i < Number(2) && !Engine.Quit; i++) Engine.Frame(point, i > 0);
                break;
            case "tap":
                Engine.Frame(new Vector2(Number(1), Number(2)));
                break;
            case "goto":
                var player = GameObject.FindGameObjectWithTag("Player");
                if (player == null) { Console.WriteLine("no player on foot"); break; }
                var to = new Vector3(Number(1), 0, Number(2));
                // Turning is skipped when the player is already at the target, because a zero
                // vector gives no direction to face.
                if (Vector3.Distance(to, player.transform.position) > 0)
                    player.transform.rotation = Quaternion.LookRotation(to - player.transform.position);
                player.transform.position = to;
                break;
            case "axis":
                Engine.Axes["Vertical"] = Number(1);
                Engine.Axes["Horizontal"] = Number(2);
                break;
            case "objects":
                foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
                {
                    var hp = o.GetComponent<Healght>()?.HP ?? o.GetComponent<PlayerHelght>()?.HpPlayer;
                    Console.WriteLine($"{o.name} {o.tag} {o.transform.position}" + (hp == null ? "" : " HP " + hp));
                }
                break;
            case "prefs":
                foreach (var p in Engine.Prefs) Console.WriteLine($"{p.Key} {p.Value}");
                break;
            default:
                Console.WriteLine("commands: step N, screen, click N, hold N K, tap X Y, goto X Z, axis V H, objects, prefs, quit");
                break;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + e.Message);
    }
}

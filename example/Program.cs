// The start: plays the engine's part. Loads scene 0, then reads one command a line from standard input.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Scenes must be registered first: LoadLevel(0) only records the index, and the Frame
        // after it runs the Menu builder taken from Host.scenes.
        Scenes.Register();
        Application.LoadLevel(0);
        Host.Frame();
        Run(Console.In, Console.Out);
        // PlayerPrefs are saved once, after the input ends or the game quits.
        PlayerPrefs.Save();
    }

    /// <summary>Runs input commands until the input ends or the game quits.</summary>
    public static void Run(TextReader input, TextWriter output)
    {
        string line;
        while (!Host.quit && (line = input.ReadLine()) != null)
        {
            // Anything after '#' is a comment, so a blank or comment-only line yields no words and
            // is skipped.
            string text = line.Split('#')[0];
            var words = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // Numbers are read in the invariant culture, so "0.5" parses the same on every
            // machine.
            float F(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
            switch (words[0])
            {
                // The count is truncated, so "frames 2.5" runs 2 frames; a quit during the loop
                // stops it early.
                case "frames": for (int i = 0; i < (int)F(1) && !Host.quit; i++) Host.Frame(); break;
                case "mouse": Host.mouse = new Vector3(F(1), F(2)); break;
                case "down": Host.fire1 = true; break;
                case "up": Host.fire1 = false; break;
                // The button goes down in one frame and up in the next, so the second frame sees
                // it released and sends OnMouseUp then.
                case "click":
                    Host.mouse = new Vector3(F(1), F(2));
                    Host.fire1 = true;
                    Host.Frame();
                    Host.fire1 = false;
                    Host.Frame();
                    break;
                case "wheel": Host.wheel = F(1); break;
                case "touch":
                    Host.touch = new Touch
                    {
                        position = new Vector2(F(1), F(2)),
                        phase = Enum.Parse<TouchPhase>(words[3], true),
                        deltaPosition = words.Length > 5 ? new Vector2(F(4), F(5)) : Vector2.zero
                    };
                    break;
                case "key": Host.keys.Add(Enum.Parse<KeyCode>(words[1], true)); break;
                // Everything after "type" and one space is kept as written, inner spaces included;
                // the two characters \b become a backspace.
                case "type": Host.typed = text.Substring(text.IndexOf("type") + 5).Replace("\\b", "\b"); break;
                // The remaining words are rejoined with single spaces, so an object such as "Main
                // Camera" can be pressed.
                case "press": Host.Press(string.Join(" ", words, 1, words.Length - 1)); break;
                case "show": output.Write(Host.Show()); break;
                default: output.WriteLine("unknown command: " + words[0]); break;
            }
        }
    }
}

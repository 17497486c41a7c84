/*
 * Runs the car scripts without a device. Main fixes the culture and the screen size, then Run
 * builds the scene, sends Awake and Start once, and treats each line of standard input as one
 * frame: it sets Time and Input, sends Update, resumes coroutines whose wait is over, then sends
 * LateUpdate and OnGUI. The scripts and the host share state only through the engine's statics and
 * TouchControl's static fields, which the status line printed after each frame reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: builds the GameObjects that the scripts expect, sends them the engine's
/// messages, one frame for each line of standard input, and prints what they computed.
/// </summary>
public class Program
{
    /// <summary>
    /// Every script made through Add, in the order added. Send walks this list, so within one
    /// message a script added earlier runs first, and components added straight with AddComponent
    /// get no messages.
    /// </summary>
    private readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    /// <summary>
    /// Each paused coroutine, with the Time.time at which it may go on. It is checked once per
    /// frame, after Update: a routine yielding 3 s at time 0 resumes on the frame at 3.04, as the
    /// frame before was at 0.04.
    /// </summary>
    private readonly List<(IEnumerator routine, float due)> waiting = new List<(IEnumerator routine, float due)>();

    public static void Main(string[] args)
    {
        // Parsing and Format then use '.' for decimals whatever the machine's locale, so 0.02
        // reads the same everywhere.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Screen.width = int.Parse(args[0]);
        Screen.height = int.Parse(args[1]);
        new Program().Run();
    }

    private void Run()
    {
        // Time is static, so a run in the same process as earlier ones, such as the tests, starts
        // again from zero.
        Time.time = 0;
        GameObject car = new GameObject("car");
        GameObject view = new GameObject("Main Camera");
        // The stub's tag lookup returns the newest GameObject with the tag, so this camera is
        // found before any made earlier in the process.
        view.tag = "MainCamera";
        // Where the orbit puts it before any drag: 10 behind and 1.25 above the car.
        view.transform.position = new Vector3(0, 1.25f, -10);
        view.AddComponent<Camera>();
        view.AddComponent<Renderer>();
        this.Add<Camera_rotation>(view).target = car.transform;
        SteeringControl steering = this.Add<SteeringControl>(new GameObject("wheel"));
        steering.wheel = new Texture2D { name = "wheel" };
        // Made before TouchControl, so that each frame UI_ places them before TouchControl reads them.
        GUITexture[] controls = new[] { this.Control("Acc", 0.9f), this.Control("brake", 0.9f), this.Control("gear", 0.78f), this.Control("left", 0.3f), this.Control("right", 0.45f) };
        TouchControl touchControl = this.Add<TouchControl>(new GameObject("controls"));
        touchControl.Acc = controls[0];
        touchControl.brake = controls[1];
        touchControl.gear = controls[2];
        touchControl.left = controls[3];
        touchControl.right = controls[4];
        touchControl.joystickControl = new GameObject("joystick").transform;
        GameObject screen = new GameObject("screen");
        Renderer screenRenderer = screen.AddComponent<Renderer>();
        this.Add<TextireAnimate>(screen).textures = new Texture[] { new Texture2D { name = "frame0" }, new Texture2D { name = "frame1" }, new Texture2D { name = "frame2" } };
        bord[] boards = new bord[] { this.Add<bord>(new GameObject("board left")), this.Add<bord>(new GameObject("board right")) };
        boards[0].type = 1;
        boards[1].type = 2;

        // Every script gets Awake before any gets Start. A Start that is a coroutine runs to its
        // first yield at once, inside Send.
        this.Send("Awake");
        this.Send("Start");
        foreach (bord board in boards)
        {
            // At 1280×800 board 2 prints (7.39, −3.369, −2): the corner the placement test checks,
            // 8 units ahead, moved by the camera's position, since y is 1.25 − 4.619 and z is −10
            // + 8.
            Console.WriteLine($"board {board.type} {Program.Format(board.transform.position)}");
        }
        Console.WriteLine($"wheel touchrect {Program.Format(steering.touchrect)}");

        for (int frame = 0; Console.In.ReadLine() is string line; frame++)
        {
            // The fields are deltaTime, the tilt's x, then zero or more touches; y and z of the
            // tilt stay 0, and a line with fewer than two fields throws.
            string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            Time.deltaTime = float.Parse(parts[0]);
            Time.time += Time.deltaTime;
            Input.acceleration = new Vector3(float.Parse(parts[1]), 0, 0);
            Input.touches = parts.Skip(2).Select(Program.ParseTouch).ToArray();
            this.Send("Update");
            // The due entries are copied first, since the loop removes from waiting and Resume
            // adds to it; a routine that yields again gets a due time counted from this frame and
            // waits at least until the next frame.
            foreach (var entry in this.waiting.Where(w => w.due <= Time.time).ToList())
            {
                this.waiting.Remove(entry);
                this.Resume(entry.routine);
            }
            this.Send("LateUpdate");
            this.Send("OnGUI");
            if (frame == 0)
            {
                foreach (GUITexture control in controls)
                {
                    Console.WriteLine($"control {control.gameObject.name} {Program.Format(control.GetScreenRect())}");
                }
            }
            Console.WriteLine($"t={Program.Format(Time.time)} moveCar={TouchControl.moveCar} handbrake={TouchControl.handbrake} steerangle={Program.Format(TouchControl.steerangle)} controle_active={TouchControl.controle_active} wheel={Program.Format(steering.finalangle)} x={Program.Format(steering.x)} camera={Program.Format(view.transform.position)} texture={screenRenderer.material.mainTexture.name}");
        }
    }

    private T Add<T>(GameObject gameObject) where T : MonoBehaviour, new()
    {
        T script = gameObject.AddComponent<T>();
        this.scripts.Add(script);
        return script;
    }

    /// <summary>
    /// A control 200 px square at the 1920×1200 reference, its transform at x, a fraction of the
    /// screen's width. While active, UI_ moves it left and up by 0.03 of the screen.
    /// </summary>
    private GUITexture Control(string name, float x)
    {
        GameObject control = new GameObject(name);
        control.transform.position = new Vector3(x, 0, 0);
        GUITexture texture = control.AddComponent<GUITexture>();
        texture.pixelInset = new Rect(0, 0, 200, 200);
        UI_ placement = this.Add<UI_>(control);
        placement.anchorx = MUIxAnchor.Right;
        placement.anchory = MUIyAnchor.Top;
        placement.xpercentage = 0.03f;
        placement.ypercentage = 0.03f;
        return texture;
    }

    // Finds the message by name, as the engine does, on every script of an active GameObject.
    private void Send(string message)
    {
        // Only the GameObject's activeSelf is checked, not a script's enabled flag. The list is
        // copied, so a script added during a message waits for the next one.
        foreach (MonoBehaviour script in this.scripts.Where(s => s.gameObject.activeSelf).ToList())
        {
            // GetMethod finds only a public method with this exact name; a script without one is
            // skipped. Invoke passes no arguments, and a result that is not an IEnumerator is
            // dropped.
            if (script.GetType().GetMethod(message)?.Invoke(script, null) is IEnumerator routine)
            {
                this.Resume(routine);
            }
        }
    }

    private void Resume(IEnumerator routine)
    {
        // Runs the routine to its next yield; a finished routine is dropped. The yielded value
        // must be a WaitForSeconds: anything else, null included, throws here.
        if (routine.MoveNext())
        {
            this.waiting.Add((routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
        }
    }

    // id:phase:x:y:dx:dy, in pixels from the lower left.
    private static Touch ParseTouch(string text)
    {
        // Six fields are read and any more ignored; fewer throw. For 0:Began:1150:80:0:0, finger 0
        // begins at (1150, 80) without moving.
        string[] fields = text.Split(':');
        return new Touch
        {
            fingerId = int.Parse(fields[0]),
            phase = Enum.Parse<TouchPhase>(fields[1]),
            position = new Vector2(float.Parse(fields[2]), float.Parse(fields[3])),
            deltaPosition = new Vector2(float.Parse(fields[4]), float.Parse(fields[5]))
        };
    }

    private static string Format(float value)
    {
        // Up to three decimals, trailing zeros dropped: 133.3333 prints as 133.333, and 2 as 2.
        return value.ToString("0.###");
    }

    private static string Format(Vector3 value)
    {
        return $"({Program.Format(value.x)}, {Program.Format(value.y)}, {Program.Format(value.z)})";
    }

    private static string Format(Rect value)
    {
        return $"x={Program.Format(value.x)} y={Program.Format(value.y)} width={Program.Format(value.width)} height={Program.Format(value.height)}";
    }
}

// The host: starts the servers stand-in (unless HIDESEEK_HOST already names one), plays the game's scenes from Launch, then reads commands
// (tap PATH, type PATH TEXT, slide PATH VALUE, wait SECONDS, screen, key NAME down|up, drag PATH [X1 Y1 X2 Y2 [SECONDS]]) from standard input and prints what the screens show.
using System;
using System.IO;
using System.Linq;
using System.Text;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        GameServer.Server l_server = null;
        if (Environment.GetEnvironmentVariable("HIDESEEK_HOST") == null)
        {
            l_server = new GameServer.Server();
            l_server.Start();
            Environment.SetEnvironmentVariable("HIDESEEK_HOST", l_server.Host);
        }
        Application.persistentDataPath = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "hideseek-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Application.persistentDataPath);

        GameScenes.Register();
        SceneManager.LoadScene("Launch");
        Engine.Step();

        string l_line;
        while ((l_line = Console.ReadLine()) != null)
        {
            l_line = l_line.Trim();
            if (l_line.Length == 0 || l_line.StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + l_line);
            Run(l_line);
        }
        if (l_server != null)
        {
            l_server.Stop();
        }
    }

    private static void Run(string p_line)
    {
        string[] l_words = p_line.Split(' ', 3);
        switch (l_words[0])
        {
            case "wait":
                Engine.Run(float.Parse(l_words[1], System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "screen":
                Print(GRoot.inst, 0);
                break;
            case "tap":
            case "type":
            case "slide":
                GObject l_obj = Find(l_words[1]);
                if (l_obj == null)
                {
                    Console.WriteLine("no object " + l_words[1]);
                }
                else if (l_words[0] == "tap")
                {
                    try
                    {
                        l_obj.onClick.Call();
                    }
                    catch (Exception e)
                    {
                        // as Unity does with an exception in an event: logged, and the game goes on
                        Debug.LogException(e);
                    }
                }
                else if (l_words[0] == "slide")
                {
                    // a drag of a slider's grip: its new value, then its onChanged
                    ((GSlider)l_obj).value = double.Parse(l_words[2], System.Globalization.CultureInfo.InvariantCulture);
                    ((GSlider)l_obj).onChanged.Call();
                }
                else
                {
                    l_obj.text = l_words.Length > 2 ? l_words[2] : string.Empty;
                }
                Engine.Step();
                break;
            case "key":
                string[] l_key = p_line.Split(' ');
                KeyCode l_code;
                if (l_key.Length < 3 || !Enum.TryParse(l_key[1], true, out l_code))
                {
                    Console.WriteLine("no key " + p_line.Substring(3).Trim());
                    break;
                }
                // the game reads the keyboard only in the editor, which the host plays
                Application.isEditor = true;
                Input.SetKey(l_code, l_key[2] == "down");
                Engine.Step();
                break;
            case "drag":
                Drag(p_line.Split(' '));
                break;
            default:
                Console.WriteLine("commands: tap PATH | type PATH TEXT | slide PATH VALUE | wait SECONDS | screen | key NAME down|up | drag PATH [X1 Y1 X2 Y2 [SECONDS]]");
                break;
        }
    }

    /// <summary> One finger: down on the object at PATH ("Stage": on no UI object) (at stage point X1 Y1, or its middle), moved to X2 Y2 over a few frames, held SECONDS, lifted. </summary>
    private static void Drag(string[] p_words)
    {
        // PATH "Stage": the bare scene, where no UI object is touched
        bool l_scene = p_words.Length > 1 && p_words[1] == "Stage";
        GObject l_obj = l_scene ? GRoot.inst : p_words.Length > 1 ? Find(p_words[1]) : null;
        if (l_obj == null)
        {
            Console.WriteLine("no object " + (p_words.Length > 1 ? p_words[1] : string.Empty));
            return;
        }
        float[] l_n = new float[5];
        for (int i = 2; i < p_words.Length && i < 7; i++)
        {
            l_n[i - 2] = float.Parse(p_words[i], System.Globalization.CultureInfo.InvariantCulture);
        }
        Vector2 l_from = p_words.Length > 3 ? new Vector2(l_n[0], l_n[1]) : l_obj.LocalToGlobal(new Vector2(l_obj.width / 2, l_obj.height / 2));
        Vector2 l_to = p_words.Length > 5 ? new Vector2(l_n[2], l_n[3]) : l_from;
        InputEvent l_evt = new InputEvent();
        Stage.isTouchOnUI = !l_scene;
        Stage.inst.touchTarget = l_scene ? null : l_obj.displayObject;
        for (int l_step = 0; l_step <= 5; l_step++)
        {
            Vector2 l_at = Vector2.Lerp(l_from, l_to, l_step / 5f);
            l_evt.x = l_at.x;
            l_evt.y = l_at.y;
            Stage.inst.touchPosition = l_at;
            Touch(l_step == 0 && !l_scene ? l_obj.onTouchBegin : null, l_step == 0 ? Stage.inst.onTouchBegin : Stage.inst.onTouchMove, l_evt);
            Engine.Step();
            if (l_from == l_to)
            {
                break;
            }
        }
        Engine.Run(l_n[4]);
        Touch(l_scene ? null : l_obj.onTouchEnd, Stage.inst.onTouchEnd, l_evt);
        Stage.isTouchOnUI = false;
        Stage.inst.touchTarget = null;
        Engine.Step();
    }

    private static void Touch(EventListener p_target, EventListener p_stage, InputEvent p_evt)
    {
        try
        {
            if (p_target != null)
            {
                p_target.Call(p_evt);
            }
            p_stage.Call(p_evt);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary> Child names from GRoot joined by '/' (NAME#N: the N-th of that name); only visible objects are found. </summary>
    public static GObject Find(string p_path)
    {
        GObject l_obj = GRoot.inst;
        foreach (string l_part in p_path.Split('/'))
        {
            // NAME#N: the N-th (from 0, in display order) visible child of that name, as the items of a list
            string[] l_name = l_part.Split('#');
            int l_nth = l_name.Length > 1 ? int.Parse(l_name[1]) : 0;
            GComponent l_com = l_obj as GComponent;
            l_obj = null;
            for (int i = l_com == null ? 0 : l_com.numChildren - 1; l_com != null && i >= 0; i--)
            {
                GObject l_child = l_com.GetChildAt(l_name.Length > 1 ? l_com.numChildren - 1 - i : i);
                if (l_child.name == l_name[0] && l_child.visible && l_nth-- == 0)
                {
                    l_obj = l_child;
                    break;
                }
            }
            if (l_obj == null)
            {
                return null;
            }
        }
        return l_obj;
    }

    /// <summary> The visible tree: kind, name, text, models shown, controller pages. </summary>
    public static void Print(GObject p_obj, int p_depth)
    {
        if (!p_obj.visible)
        {
            return;
        }
        StringBuilder l_sb = new StringBuilder();
        l_sb.Append(' ', p_depth * 2).Append(p_obj.GetType().Name).Append(' ').Append(p_obj.name);
        if (!string.IsNullOrEmpty(p_obj.text))
        {
            l_sb.Append(" \"").Append(p_obj.text).Append('"');
        }
        if (p_obj.grayed)
        {
            l_sb.Append(" grayed");
        }
        if (!p_obj.touchable)
        {
            l_sb.Append(" untouchable");
        }
        // the models a graph shows (a GoWrapper's objects with a renderer)
        GoWrapper l_wrapper = p_obj.displayObject as GoWrapper;
        foreach (GameObject l_model in (l_wrapper != null && l_wrapper.wrapTarget ? l_wrapper.wrapTarget.GetComponentsInChildren<Renderer>() : new Renderer[0]).Select(r => r.gameObject).Distinct())
        {
            l_sb.Append(" model=").Append(l_model.name);
        }
        GComponent l_com = p_obj as GComponent;
        if (l_com != null)
        {
            foreach (Controller l_controller in l_com.Controllers)
            {
                l_sb.Append(' ').Append(l_controller.name).Append('=').Append(l_controller.selectedPage);
            }
        }
        Console.WriteLine(l_sb.ToString());
        for (int i = 0; l_com != null && i < l_com.numChildren; i++)
        {
            Print(l_com.GetChildAt(i), p_depth + 1);
        }
    }
}

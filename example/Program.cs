/*
 * Reads commands from standard input, one per line, and applies each to a single Scene built
 * before the loop. A command can set the save's balance, seed the stub server's items and
 * missions, open a page, click a shown object, call a page's public method or print the scene. Run
 * dispatches on the first word, and PageOf resolves a page name through the Scene's Pages table.
 * Any exception from a command is printed after its line, and reading goes on until input ends.
 */
using System;
using System.Reflection;
using UnityEngine;
using ZallaDexLogin;

/// <summary>
/// Unity's part: loads the scene, then reads commands, one a line, until standard input ends (see README).
/// </summary>
public static class Program {
    public static void Main() {
        Scene scene = new Scene();
        string line;
        while ((line = Console.ReadLine()) != null) {
            string[] args = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Splitting with RemoveEmptyEntries turns a blank or space-only line into no words, so
            // it is skipped, and runs of spaces count as one.
            if (args.Length == 0) continue;
            // A missing argument throws IndexOutOfRangeException and a non-number throws
            // FormatException; both are caught here, so one bad line never ends the loop.
            try { Run(scene, args); }
            catch (Exception e) { Console.WriteLine(line + ": " + e.Message); }
        }
    }

    static void Run(Scene i_Scene, string[] i_Args) {
        switch (i_Args[0]) {
            case "coin": MjSave.instance.coin = int.Parse(i_Args[1]); break;
            case "credit": MjSave.instance.credit = int.Parse(i_Args[1]); break;
            case "win": MjSave.instance.win = int.Parse(i_Args[1]); break;
            // "item PICITD03 1" replaces the held count for that key rather than adding to it.
            case "item": GameServer.ItemList[i_Args[1]] = new ItemCount { AsInt = int.Parse(i_Args[2]) }; break;
            case "mission":
                // Arguments go in the order id, name, complete, count, coin, xp, so a mission name
                // cannot contain a space. Later missions wait in the queue until the game asks for
                // the next one.
                GameServer.Missions.Enqueue(new Mission { missionID = int.Parse(i_Args[1]), mName = i_Args[2], complete = int.Parse(i_Args[3]), count = int.Parse(i_Args[4]), coin = int.Parse(i_Args[5]), xp = int.Parse(i_Args[6]) });
                // The game fetches the first mission when it logs in.
                if (GameServer.LastMission.missionID == 0) GameServer.missionQuery(0, GameServer.EmptyCallback);
                break;
            // Open hides whatever panel was opened before it, so at most one page opened this way
            // is active.
            case "open": OpenPanelButton.Open(PageOf(i_Scene, i_Args[1]).gameObject); break;
            case "click":
                // Click goes to the first active object of that name in scene order and fails when
                // that object has no listener or no onClick.
                if (!i_Scene.Click(i_Args[1])) throw new Exception("no shown object of that name takes a click");
                break;
            case "call":
                MonoBehaviour page = PageOf(i_Scene, i_Args[1]);
                // Passing Type.EmptyTypes matches only a public method that takes no parameters,
                // and the lookup is case-sensitive.
                MethodInfo method = page.GetType().GetMethod(i_Args[2], Type.EmptyTypes);
                if (method == null) throw new Exception("the page has no public method " + i_Args[2]);
                // DoNotWrapExceptions lets the method's own exception reach Main's catch, so its
                // message is printed instead of a TargetInvocationException's.
                method.Invoke(page, BindingFlags.DoNotWrapExceptions, null, null, null);
                break;
            case "show": Console.Write(i_Scene.Show()); break;
            default: throw new Exception("unknown command");
        }
    }

    static MonoBehaviour PageOf(Scene i_Scene, string i_Name) {
        MonoBehaviour page;
        // The error lists the registered page names, for example "no page Shop (InTime, Mission,
        // Desk, Act)".
        if (!i_Scene.Pages.TryGetValue(i_Name, out page)) throw new Exception("no page " + i_Name + " (" + string.Join(", ", i_Scene.Pages.Keys) + ")");
        return page;
    }
}

// The start: loads the first scene, runs frames and reads commands from standard input.
//   click <object> <handler>   a UI button press: the handler's message sent to the named object
//   key Escape                 the key held for one frame
//   wait <seconds>             frames for that many seconds
//   quit
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Setup();
        Application.LoadLevel(0);
        Host.Run(0.5f);
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ');
            if (words[0] == "") continue;
            Console.WriteLine("> " + line.Trim());
            if (words[0] == "quit") break;
            if (words[0] == "wait" && words.Length == 2) Host.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
            else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
            {
                Input.keysHeld.Add(key);
                Host.Step();
                Input.keysHeld.Remove(key);
                Host.Run(0.1f);
            }
            else if (words[0] == "click" && words.Length >= 3)
            {
                Click(string.Join(" ", words, 1, words.Length - 2), words[words.Length - 1]);
                Host.Run(0.1f);
            }
            else Console.WriteLine("commands: click <object> <handler> | key Escape | wait <seconds> | quit");
        }
    }

    // A button whose collider is off does not take the press.
    static void Click(string objectName, string handler)
    {
        GameObject target = GameObject.Find(objectName);
        if (target == null) Console.WriteLine("no active object named " + objectName);
        else if (target.GetComponent<BoxCollider>() != null && !target.GetComponent<BoxCollider>().enabled) Console.WriteLine(objectName + " is not clickable now");
        else target.SendMessage(handler);
    }
}

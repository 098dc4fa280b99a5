using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a reset engine, the game's statics cleared and the example's scenes set up.
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        Host.Reset();
        foreach (Type type in typeof(MissionController).Assembly.GetTypes())
        {
            Type statics = type.BaseType != null && type.BaseType.IsGenericType ? type.BaseType : type;
            foreach (FieldInfo f in statics.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsInitOnly && !f.IsLiteral && !statics.ContainsGenericParameters) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        }
        Scenes.Setup();
    }

    // What the game and the stand-ins printed: log lines, sounds, labels, URLs.
    protected bool Said(string text) { return output.ToString().Contains(text); }

    protected static void Load(object scene)
    {
        if (scene is int index) Application.LoadLevel(index); else Application.LoadLevel((string)scene);
        Host.Step();
        Host.Step();
    }

    protected static void Click(string objectName, string handler)
    {
        GameObject.Find(objectName).SendMessage(handler);
        Host.Step();
    }

    protected static void Press(KeyCode key)
    {
        Input.keysHeld.Add(key);
        Host.Step();
        Input.keysHeld.Remove(key);
        Host.Step();
    }

    protected static T Find<T>(string objectName) where T : Component { return GameObject.Find(objectName).GetComponent<T>(); }

    protected static MissionController Mission(int mission, int level)
    {
        MissionController m = MissionController.Instance;
        m.selectedMission = mission;
        m.selectedLevel = level;
        return m;
    }

    // A panel opened under UI Root as the level's own code would open it, its labels set up by fields.
    protected static T Panel<T>(string name, Action<T, GameObject> fields) where T : MonoBehaviour
    {
        T c = null;
        Host.Build(() =>
        {
            GameObject panel = Scenes.Make(name, GameObject.Find("UI Root"));
            c = panel.AddComponent<T>();
            fields(c, panel);
        });
        Host.Step();
        return c;
    }
}

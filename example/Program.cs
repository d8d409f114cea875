// The host's part: builds the scene as the Unity scene would, then reads one frame a line from
// standard input (`OBJECT METHOD [ARG]` or `touch PHASE X Y DX DY [PHASE X Y DX DY]`), ends the frame
// and prints the plant model and the camera after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

GameObject camera = new GameObject("Main Camera");
camera.transform.position = new Vector3(0, 0, -10);
camera.AddComponent<PlantRotate>();

GameObject listener = new GameObject("ListenManager");
ListenManager manager = listener.AddComponent<ListenManager>();
listener.AddComponent<Growing>();
manager.summon1 = Summoner(1);
manager.summon2 = Summoner(2);
manager.summon3 = Summoner(3);

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    try
    {
        if (words[0] == "touch")
        {
            Input.touches = Enumerable.Range(0, words.Length / 5).Select(i => new Touch
            {
                phase = Enum.Parse<TouchPhase>(words[5 * i + 1]),
                position = new Vector2(float.Parse(words[5 * i + 2]), float.Parse(words[5 * i + 3])),
                deltaPosition = new Vector2(float.Parse(words[5 * i + 4]), float.Parse(words[5 * i + 5])),
            }).ToArray();
            camera.SendMessage("Update");
        }
        else
        {
            GameObject.Find(words[0]).SendMessage(words[1], words.Length > 2 ? words[2] : null);
        }
    }
    catch (Exception e)
    {
        // Unity logs an exception in a handler and goes on.
        Console.WriteLine("error: " + e.Message);
    }
    UnityEngine.Object.EndFrame();
    GameObject model = GameObject.FindWithTag("Player");
    Console.WriteLine("model: " + (model == null ? "none" : model.name) + "; camera: " + camera.transform.position
        + " facing " + camera.transform.rotation.eulerAngles.ToString("0.##"));
}

// A summoner prefab of one plant kind, whose stages are blank placeholder models: there is no art.
static GameObject Summoner(int kind)
{
    GameObject summoner = Prefab("Summoner" + kind);
    Summoner1 stages = summoner.AddComponent<Summoner1>();
    stages.phase1 = Prefab("Plant" + kind + " stage 1", "Player");
    stages.phase2 = Prefab("Plant" + kind + " stage 2", "Player");
    stages.phase3 = Prefab("Plant" + kind + " stage 3", "Player");
    stages.phase4 = Prefab("Plant" + kind + " stage 4", "Player");
    return summoner;
}

// Prefabs stay inactive, out of the finders' reach.
static GameObject Prefab(string name, string tag = "Untagged")
{
    GameObject prefab = new GameObject(name) { tag = tag };
    prefab.SetActive(false);
    return prefab;
}

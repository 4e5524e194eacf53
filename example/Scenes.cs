using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part in place of the engine: the Resources that the scripts load and each
/// scene's objects, built in code under the names that the scripts load.
/// </summary>
public static class Scenes
{
    // The Inspector values: where each object that a script field holds stands, by the field's name,
    // and each number field. The sides lie left and right of the characters.
    static readonly Dictionary<string, Vector3> places = new Dictionary<string, Vector3>
    {
        ["Player"] = new Vector3(-2, 0, 0),
        ["PlayerObject"] = new Vector3(-2, 0, 0),
        ["PlayerPostion"] = new Vector3(-2, 0, 0),
        ["Friend"] = new Vector3(-3, 0, 0),
        ["FriendObject"] = new Vector3(-3, 0, 0),
        ["FriendPostion"] = new Vector3(-3, 0, 0),
        ["Refugee"] = new Vector3(8, 0, 0),
        ["RefugeePostion"] = new Vector3(2, 0, 0),
        ["Villain"] = new Vector3(6, 0, 0),
        ["Helper"] = new Vector3(7, 0, 0),
        ["Elder"] = new Vector3(1, 0, 0),
        ["Bag"] = new Vector3(3, -1, 0),
        ["NearBag"] = new Vector3(2, -1, 0),
        ["WaterPosition"] = new Vector3(1, -3, 0),
        ["ClothPosition"] = new Vector3(-5, -2, 0),
        ["EndOfScene"] = new Vector3(6, 0, 0),
        ["LeftSideOfTheScene"] = new Vector3(-10, 0, 0),
        ["CenterOfTheScene"] = new Vector3(0, 0, 0),
        ["RightSideOfTheScene"] = new Vector3(10, 0, 0),
    };
    static readonly Dictionary<string, float> values = new Dictionary<string, float>
    {
        ["DialogueSpeed"] = 20,
        ["Speed"] = 2,
        ["FillingBucketsTime"] = 3,
    };

    public static void Register()
    {
        var button = new GameObject("Button");
        button.AddComponent<Button>();
        var label = new GameObject("Text");
        label.AddComponent<Text>();
        label.transform.SetParent(button.transform, false);
        Resources.Add("Button", button);
        var survivor = new GameObject("Survivor");
        survivor.AddComponent<SpriteRenderer>();
        Resources.Add("Survivor", survivor);
        // Blank placeholders for the art.
        Resources.Add("STH", new Sprite { name = "STH" });
        Resources.Add("PR gun holder", new Sprite { name = "PR gun holder" });

        Engine.AddScene("Forest", () => Script<GameManager>());
        Engine.AddScene("River", () => Script<RiverFlow>());
        Engine.AddScene("Village", () =>
        {
            Script<VillageFlow>();
            var background = new GameObject("Background") { tag = "Background" };
            background.AddComponent<SpriteRenderer>().sortingLayerName = "Background";
        });
        Engine.AddScene("ForestEncounterSolo", () => Script<SoloEncounter>());
        Engine.AddScene("ForestEncounterTeam", () =>
        {
            // TeamEncounter moves nobody, so the player walks in from the left to beside the friend.
            var player = Script<TeamEncounter>().Player;
            player.transform.position = new Vector3(-9, 0, 0);
            var walk = player.AddComponent<MoveIntoTheScene>();
            walk.target = Place("PlayerPostion").transform;
            walk.speed = values["Speed"];
        });
        Engine.AddScene("Ending1", () => Script<Ending1>());
        Engine.AddScene("Ending2", () => Script<Ending2>());
        Engine.AddScene("Ending3", () => Script<Ending3>());
        Engine.AddScene("Ending4", () => Script<Ending4>());
        Engine.AddScene("Ending5", () => Script<Ending5>());
        Engine.AddScene("Ending6", () => Script<Ending6>());
        Engine.AddScene("Ending6_2", () => Script<Ending6_2>());
    }

    /// <summary>
    /// The dialogue panel and the scene's script, each of its number, Transform and character
    /// fields set.
    /// </summary>
    static T Script<T>() where T : MonoBehaviour, new()
    {
        new GameObject("Panel") { tag = "Panel" };
        var script = new GameObject(typeof(T).Name).AddComponent<T>();
        foreach (var field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(float))
            {
                field.SetValue(script, values[field.Name]);
            }
            else if (field.FieldType == typeof(Transform))
            {
                field.SetValue(script, Place(field.Name).transform);
            }
            else if (field.FieldType == typeof(GameObject))
            {
                var character = Place(field.Name);
                character.AddComponent<Move>().speed = values["Speed"];
                character.AddComponent<SpriteRenderer>();
                field.SetValue(script, character);
            }
        }
        return script;
    }

    static GameObject Place(string name)
    {
        var place = new GameObject(name);
        place.transform.position = places[name];
        return place;
    }
}

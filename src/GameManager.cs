/*
 * Runs the forest scene as a timed dialogue that ends in a choice and a walk to the next scene.
 * Each line is shown as a button under the "Panel" object and held for a time set by its length,
 * and then two choice buttons replace it. "Alright" plays the river lines, and "Nope" plays the
 * village lines and sets village. Either branch then sets changingScenes, after which Update walks
 * both characters toward EndOfScene each frame. When either of them reaches it, Update loads
 * "River" or "Village".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Application = UnityEngine.Application;
using Button = UnityEngine.UI.Button;

public class GameManager : MonoBehaviour
{
    // Public fields
    public string      Friend;
    public string      Player;
    /// <summary>
    /// Characters per second of reading time; TimeToWait divides a line's length by it.
    /// </summary>
    public float       DialogueSpeed;
    public Transform   PlayerObject;
    public Transform   FriendObject;
    public Transform   EndOfScene;
    /// <summary>
    /// Units per second that both characters walk toward EndOfScene once changingScenes is true.
    /// </summary>
    public float       Speed;
    
    // Private fields
    private bool       changingScenes;
    /// <summary>
    /// Chooses "Village" over "River" at the end of the walk; only ProgressToVillageScene sets it.
    /// </summary>
    private bool       village;


    // Use this for initialization
    private void Start()
    {
        StartCoroutine(ForestDialogue());
    }


    // Update is called once per frame
    private void Update()
    {
       if (changingScenes)
        {
            ProgressToNextScene();
        }

        // This check runs every frame, whether or not changingScenes is set, so neither character
        // may start on EndOfScene. MoveTowards lands exactly on the target, so this equality is
        // met on arrival.
        if (EndOfScene.position == PlayerObject.position ||
            EndOfScene.position == FriendObject.position)
        {
            if (!village)
            {
                Application.LoadLevel("River");
            } 
            else
            {
                Application.LoadLevel("Village");
            }
        }
    }

    private IEnumerator ForestDialogue()
    {
        var dialogues = DialogueDictionary.ForestDialogue;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            // Each line stays up until the wait ends, and then the next pass of the loop removes
            // it.
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        ForestChoice();
    }

    private void ForestChoice()
    {
        DestroyDialogues();
        Button choice1 = AddDialogue("Alright");
        Button choice2 = AddDialogue("Nope");

        // StartCoroutine runs a branch up to its first yield at once, so that branch's
        // DestroyDialogues removes both choices during the click.
        choice1.onClick.AddListener(
          () => { StartCoroutine(ForestToTheRiver()); });
        choice2.onClick.AddListener(
          () => { StartCoroutine(ForestToTheVillage()); });
    }
  

    private IEnumerator ForestToTheRiver()
    {
        var dialogues = DialogueDictionary.ForestDialogueToTheRiver;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        ProgressToRiverScene();
    }

    private IEnumerator ForestToTheVillage()
    {
        var dialogues = DialogueDictionary.ForestDialogueToTheVillage;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        ProgressToVillageScene();
    }

    private void ProgressToRiverScene()
    {
        changingScenes = true;
    }

    private void ProgressToVillageScene()
    {
        village = true;
        changingScenes = true;
    }

    private void ProgressToNextScene()
    { 
        var speed = Speed * Time.deltaTime;
        PlayerObject.position = Vector3.MoveTowards(PlayerObject.position, EndOfScene.position, speed);
        FriendObject.position = Vector3.MoveTowards(FriendObject.position, EndOfScene.position, speed);
    }

    // Private methods
    private float TimeToWait(string dialogue)
    {
        // The int length is divided as a float: a 30-character line with DialogueSpeed 15 waits 2
        // seconds.
        return dialogue.Length / DialogueSpeed;
    }

    private void DestroyDialogues()
    {
        // This finds every active Button in the scene, not just dialogue buttons. Destroy removes
        // them only at the end of the frame.
        var buttons = FindObjectsOfType<Button>();
        foreach (var button in buttons)
        {
            Destroy(button.gameObject);
        }
    }

    private Button AddDialogue(string dialogue)
    {
        var button = Instantiate(Resources.Load("Button")) as GameObject;
        // Passing false keeps the prefab's local layout values under the panel, so it does not
        // keep its world position.
        button.transform.SetParent(GameObject.FindGameObjectWithTag("Panel").transform, false);
        button.GetComponentInChildren<Text>().text = dialogue;
        return button.GetComponent<Button>();
    }

}

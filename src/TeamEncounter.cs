/*
 * Plays a timed run of dialogue lines, offers two choices, and loads one of two ending scenes
 * depending on the choice. Each coroutine shows one line at a time as a button under the panel,
 * clearing the previous one first. It waits in proportion to the line's length before showing the
 * next. When a branch's lines run out, it sets its ending flag and starts the shared delay, which
 * later sets changingScenes so Update loads that scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TeamEncounter : MonoBehaviour
{
    /// <summary>
    /// Characters shown per second: a 40-character line at a value of 20 stays on screen for 2
    /// seconds.
    /// </summary>
    public float DialogueSpeed;

    public GameObject Player;
    public GameObject Friend;
    public Transform RightSideOfTheScene;
    public Transform CenterOfTheScene;
    public Transform LeftSideOfTheScene;

    public float Speed;

    private bool changingScenes;

    private bool ending3;
    private bool ending6;

    void Start()
    {
        StartCoroutine(LastSceneTeam());
    }

    void Update()
    {
        // The ending flag is set before the three-second delay raises changingScenes, so the
        // target is already known here; if both flags were set, ending3 wins because it is checked
        // first.
        if (changingScenes)
        {
            if (ending3)
            {
                Application.LoadLevel("Ending3");
            }
            else if (ending6)
            {
                Application.LoadLevel("Ending6");
            }
        }
    }

    IEnumerator LastSceneTeam()
    {
        List<string> dialogues = DialogueDictionary.LastSceneTeam;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            // Clearing before adding keeps only the current line visible; Destroy only takes
            // effect at the end of the frame, but the button search has already run, so the button
            // added next is not removed.
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        LastSceneTeamChoice();
    }

    void LastSceneTeamChoice()
    {
        // These two buttons stay on screen until the chosen branch's first DestroyDialogues call
        // removes them.
        DestroyDialogues();
        Button button1 = AddDialogue("I will go back");
        Button button2 = AddDialogue("I will follow");

        button1.onClick.AddListener(() =>
        {
            StartCoroutine(LastSceneTeamIWillGoBack());
        }
        );

        button2.onClick.AddListener(() =>
        {
            StartCoroutine(LastSceneTeamIWillFollow());
        }
        );
    }

    IEnumerator LastSceneTeamIWillGoBack()
    {
        List<string> dialogues = DialogueDictionary.LastSceneTeamIWillGoBack;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        ProgressToEnding3();
    }

    IEnumerator LastSceneTeamIWillFollow()
    {
        List<string> dialogues = DialogueDictionary.LastSceneTeamIWillFollow;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        ProgressToEnding6();
    }

    void ProgressToEnding3()
    {
        ending3 = true;
        StartCoroutine(ProgressToNextScene());
    }

    void ProgressToEnding6()
    {
        ending6 = true;
        StartCoroutine(ProgressToNextScene());
    }

    IEnumerator ProgressToNextScene()
    {
        yield return new WaitForSeconds(3);
        changingScenes = true;
    }

    float TimeToWait(string dialogue)
    {
        // The integer length is divided by a float, so the result is fractional seconds; an empty
        // line waits zero seconds.
        return dialogue.Length / DialogueSpeed;
    }

    void DestroyDialogues()
    {
        Button[] buttons = FindObjectsOfType<Button>();
        foreach (Button button in buttons)
        {
            Destroy(button.gameObject);
        }
    }

    Button AddDialogue(string dialogue)
    {
        GameObject newDialogue = Instantiate(Resources.Load("Button")) as GameObject;
        newDialogue.transform.SetParent(GameObject.FindGameObjectWithTag("Panel").transform, false);
        newDialogue.GetComponentInChildren<Text>().text = dialogue;

        return newDialogue.GetComponent<Button>();
    }
}

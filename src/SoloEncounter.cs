/*
 * Runs the final solo scene: timed dialogue lines, then a three-way choice that decides the
 * ending. Hide sends Villain, Helper and Friend off right, waits three seconds, plays its lines
 * and sets ending2. Both shooting choices swap Friend's sprite, move Player and Friend right, play
 * their own lines, and set ending4 or ending5. Each ending starts ProgressToNextScene, which sets
 * changingScenes after three seconds, and Update then loads the scene for whichever ending flag is
 * set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

using Application = UnityEngine.Application;
using Button = UnityEngine.UI.Button;

public class SoloEncounter : MonoBehaviour
{
    // Public fields
    public float      DialogueSpeed;
    public GameObject Player;
    public GameObject Friend;
    public GameObject Villain;
    public GameObject Helper;
    public Transform  RightSideOfTheScene;
    public Transform  CenterOfTheScene;
    public Transform  LeftSideOfTheScene;
    /// <summary>
    /// Not read by any method here; movement speed comes from each character's Move component.
    /// </summary>
    public float      Speed;

    // Private fields
    private bool      changingScenes;
    /// <summary>
    /// At most one ending flag is set, because the choice buttons are cleared on the first click.
    /// </summary>
    private bool      ending2;
    private bool      ending4;
    private bool      ending5;

    
    // Use this for initialization
    private void Start()
    {
        StartCoroutine(LastSceneSolo());
    }


    // Update is called once per frame
    private void Update()
    {
        // The flags are tested in the order 2, 4, 5. With changingScenes set and no ending flag,
        // nothing loads.
        if (changingScenes)
        {
            if (ending2)
            {
                Application.LoadLevel("Ending2");
            }
            else if (ending4)
            {
                Application.LoadLevel("Ending4");
            }
            else if (ending5)
            {
                Application.LoadLevel("Ending5");
            }
        } 
    }

    private IEnumerator LastSceneSolo()
    {
        var dialogues = DialogueDictionary.LastSceneSolo;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        // Choice listeners call plain methods here, not coroutines, so each handler must clear the
        // buttons itself or start a coroutine that does.
        LastSceneSoloChoice();
    }

    private void LastSceneSoloChoice()
    {
        DestroyDialogues();
        Button choice1 = AddDialogue("Hide");
        Button choice2 = AddDialogue("Take down, aim for the legs");
        Button choice3 = AddDialogue("Take down, aim for the head");

        choice1.onClick.AddListener(
          () => { Hide(); });
        choice2.onClick.AddListener(
          () => { ShootLeg(); });
        choice3.onClick.AddListener(
          () => { ShootHead(); });

    }

    private void Hide()
    {
        // Clears the choices now, because LastSceneSoloHide waits three seconds before its loop
        // does so. Without this, the buttons would stay clickable during that pause.
        DestroyDialogues();
        Villain.GetComponent<Move>().MoveToTargetAndStay(RightSideOfTheScene);
        Helper.GetComponent<Move>().MoveToTargetAndStay(RightSideOfTheScene);
        Friend.GetComponent<Move>().MoveToTargetAndStay(RightSideOfTheScene);
        StartCoroutine(LastSceneSoloHide());
    }

    private IEnumerator LastSceneSoloHide()
    {
        // Three seconds for them to walk off before the first line.
        yield return new WaitForSeconds(3f);
        var dialogues = DialogueDictionary.LastSceneSoloHide;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        ProgressToEnding2();
    }


    private void ShootLeg()
    {
        // Swaps Friend's sprite for the "STH" sprite loaded from Resources before any movement
        // starts.
        Friend.GetComponent<SpriteRenderer>().sprite = 
            Resources.Load("STH", typeof(Sprite)) as Sprite;
        // The coroutine clears the choice buttons synchronously on its first step, then both
        // characters start easing right while the lines play.
        StartCoroutine(LastSceneSoloAimForLegs());
        Player.GetComponent<Move>().MoveToTargetAndStay(RightSideOfTheScene);
        Friend.GetComponent<Move>().MoveToTargetAndStay(RightSideOfTheScene);
    }

    private IEnumerator LastSceneSoloAimForLegs()
    {
        var dialogues = DialogueDictionary.LastSceneSoloAimForLegs;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }
        ProgressToEnding4();
    }

    private void ShootHead()
    {
        // Same sprite swap and movement as ShootLeg. Only the dialogue and the ending (Ending5)
        // differ.
        Friend.GetComponent<SpriteRenderer>().sprite =
           Resources.Load("STH", typeof(Sprite)) as Sprite;
        StartCoroutine(LastSceneSoloAimForHead());
        Player.GetComponent<Move>().MoveToTargetAndStay(RightSideOfTheScene);
        Friend.GetComponent<Move>().MoveToTargetAndStay(RightSideOfTheScene);
    }

    private IEnumerator LastSceneSoloAimForHead()
    {
        var dialogues = DialogueDictionary.LastSceneSoloAimForHead;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }
        ProgressToEnding5();
    }

    // Private methods
    private void ProgressToEnding2()
    {
        ending2 = true;
        StartCoroutine(ProgressToNextScene());
    }

    private void ProgressToEnding4()
    {
        ending4 = true;
        StartCoroutine(ProgressToNextScene());
    }

    private void ProgressToEnding5()
    {
        ending5 = true;
        StartCoroutine(ProgressToNextScene());
    }

    /// <summary>
    /// Gives the exit movements three seconds before Update switches scene.
    /// </summary>
    private IEnumerator ProgressToNextScene()
    {
        yield return new WaitForSeconds(3f);
        changingScenes = true;
    }

    private float TimeToWait(string dialogue)
    {
        // Seconds a line stays up: 24 characters at DialogueSpeed 12 gives 2 seconds.
        return dialogue.Length / DialogueSpeed;
    }

    private void DestroyDialogues()
    {
        // Every active Button in the scene is removed, not only those under the panel.
        var buttons = FindObjectsOfType<Button>();
        foreach (var button in buttons)
        {
            Destroy(button.gameObject);
        }
    }

    private Button AddDialogue(string dialogue)
    {
        var button = Instantiate(Resources.Load("Button")) as GameObject;
        // Buttons are laid out under the object tagged "Panel", keeping the prefab's local
        // transform because false is passed.
        button.transform.SetParent(GameObject.FindGameObjectWithTag("Panel").transform, false);
        button.GetComponentInChildren<Text>().text = dialogue;
        return button.GetComponent<Button>();
    }

   
}

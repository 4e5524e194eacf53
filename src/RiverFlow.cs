/*
 * Runs the river scene as a branching dialogue tree that also drives character movement through
 * Move components. Each branch shows timed lines, then either offers choice buttons or goes
 * straight to the next step. The water choices all lead to FillTheBuckets, which sends a character
 * to WaterPosition and then brings in the refugee. The refugee choices end in one of two ways.
 * Player and Friend leave left, which calls ProgressEnding1Scene, or they leave right, which calls
 * ProgressToVillageScene. ProgressToNextScene waits three seconds and then sets changingScenes,
 * and Update loads the chosen scene on the next frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

using Application = UnityEngine.Application;
using Button = UnityEngine.UI.Button;

public class RiverFlow : MonoBehaviour
{
    // Public fields
    public float      DialogueSpeed;
    public GameObject Player;
    public GameObject Friend;
    public GameObject Refugee;
    public Transform  RightSideOfTheScene;
    public Transform  CenterOfTheScene;
    public Transform  LeftSideOfTheScene;
    public Transform  WaterPosition;
    public Transform  ClothPosition;
    public Transform  RefugeePostion;
    public Transform  PlayerPostion;
    public Transform  FriendPostion;
    public float      Speed;
    /// <summary>
    /// Seconds SomeonesComing waits, after a character is sent to the water, before the refugee
    /// arrives.
    /// </summary>
    public float      FillingBucketsTime;

    // Private fields
    private bool changingScenes;
    private bool ending1;
    /// <summary>
    /// Update chooses its scene by this flag alone: "Village" when it is set, "Ending1" otherwise.
    /// </summary>
    private bool village;
    

    // Use this for initialization
    private void Start()
    {
        StartCoroutine(RiverDialogue());
    }


    // Update is called once per frame
    private void Update()
    {        
        // Once set, this flag stays true, so LoadLevel is called on every frame until the new
        // scene replaces this one.
        if (changingScenes)
        {
            if (village)
            {
                Application.LoadLevel("Village");
            } 
            else
            {
                Application.LoadLevel("Ending1");
            }
        }

    }

    // Dialogue functions
    private IEnumerator RiverDialogue()
    {
        var dialogues = DialogueDictionary.RiverDialogue;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }


        // Choices 1 and 2 both lead to RiverWaterFillingChoice. Choice 3 first goes through
        // RiverWaterFillingChoiceRetribution.
        RiverWaterChoice();
    }

    private void RiverWaterChoice()
    {
        DestroyDialogues();
        Button choice1 = AddDialogue("Let’s get water together");
        Button choice2 = AddDialogue("I’ll go and get it");
        Button choice3 = AddDialogue("You go get the water you lazy bum");

        // Each listener starts a coroutine whose first step clears these buttons at once, so only
        // one choice can be taken.
        choice1.onClick.AddListener(
          () => { StartCoroutine(RiverWaterTogether()); });
        choice2.onClick.AddListener(
          () => { StartCoroutine(RiverWaterAlone()); });
        choice3.onClick.AddListener(
          () => { StartCoroutine(RiverWaterYouGetIt()); });
    }

    private IEnumerator RiverWaterTogether()
    {
        var dialogues = DialogueDictionary.RiverDialogueWaterTogether;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        RiverWaterFillingChoice();
    }

    private IEnumerator RiverWaterAlone()
    {
        var dialogues = DialogueDictionary.RiverDialogueAlone;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        RiverWaterFillingChoice();
    }

    private IEnumerator RiverWaterYouGetIt()
    {
        var dialogues = DialogueDictionary.RiverDialogueYouGetIt;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        RiverWaterFillingChoiceRetribution();
    }

    private void RiverWaterFillingChoiceRetribution()
    {
        DestroyDialogues();
        Button choice1 = AddDialogue("Alright");
        Button choice2 = AddDialogue("Nope");

        choice1.onClick.AddListener(
          () => { StartCoroutine(RiverWaterFillingChoiceRetributionYes()); });
        // "Nope" skips the filling choice and sends Friend, not Player, to the water.
        choice2.onClick.AddListener(
          () => { StartCoroutine(RiverWaterFillingChoiceRetributionNo()); });
    }

    private IEnumerator RiverWaterFillingChoiceRetributionYes()
    {
        var dialogues = DialogueDictionary.RiverDialogueYouGetItAlright;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        RiverWaterFillingChoice();
    }

    private IEnumerator RiverWaterFillingChoiceRetributionNo()
    {
        var dialogues = DialogueDictionary.RiverDialogueYouGetItNope;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        // The last line stays on screen while Friend walks and SomeonesComing waits, because
        // nothing clears it until SomeonesComing shows its first line.
        FillTheBuckets(Friend);
    }

    private void RiverWaterFillingChoice()
    {
        DestroyDialogues();
        Button choice1 = AddDialogue("Fill the buckets");
        Button choice2 = AddDialogue("Look around");

        // This branch clears the choices itself; the screen stays empty for FillingBucketsTime,
        // until SomeonesComing shows its first line.
        choice1.onClick.AddListener(
          () => { DestroyDialogues(); FillTheBuckets(Player); });
        choice2.onClick.AddListener(
          () => { StartCoroutine(LookAround()); });
    }

    private void FillTheBuckets(GameObject target)
    {
        // Only starts the walk; SomeonesComing's timer runs alongside it, so FillingBucketsTime
        // must cover the walk for the character to reach the water first.
        target.GetComponent<Move>().MoveToTarget(WaterPosition);
        StartCoroutine(SomeonesComing());
    }

    private IEnumerator SomeonesComing()
    {      
        yield return new WaitForSeconds(FillingBucketsTime);
        // Player is sent to PlayerPostion even when Friend was the one who went to the water.
        Player.GetComponent<Move>().MoveToTarget(PlayerPostion);
        Refugee.GetComponent<Move>().MoveToTarget(RefugeePostion);
        

        var dialogues = DialogueDictionary.RiverDialogueSomeonesComing;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        // The three refugee choices. The first two both move the refugee off left and lead to the
        // same yes/no decision. The third goes straight to Ending1.
        RefugeeDecision();
    }

    private IEnumerator LookAround()
    {
        var dialogues = DialogueDictionary.RiverDialogueLookForStuff;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        // The walk to ClothPosition and the FoundStuff lines run at the same time. FillTheBuckets
        // then retargets Player to WaterPosition, cutting the walk short if it is still going.
        Player.GetComponent<Move>().MoveToTarget(ClothPosition);
        StartCoroutine(FoundStuff());
    }

    private IEnumerator FoundStuff()
    {
        var dialogues = DialogueDictionary.RiverDialogueFoundStuff;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        FillTheBuckets(Player);

    }

    // Refugee functions
    private void RefugeeDecision()
    {
        DestroyDialogues();
        Button choice1 = AddDialogue("What happened?");
        Button choice2 = AddDialogue("We can’t leave them");
        Button choice3 = AddDialogue("Every man for himself");

        choice1.onClick.AddListener(
          () => { StartCoroutine(WhatHappened()); });
        choice2.onClick.AddListener(
          () => { StartCoroutine(CantLeave()); });
        choice3.onClick.AddListener(
          () => { StartCoroutine(RiverDialogueEveryManForHimself()); });
    }

    private IEnumerator WhatHappened()
    {
        var dialogues = DialogueDictionary.RiverDialogueWhatHappened;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        // The refugee eases off left while the decision lines play, because MoveToTargetAndStay
        // does not block.
        Refugee.GetComponent<Move>().MoveToTargetAndStay(LeftSideOfTheScene);
        StartCoroutine(RiverDialogueDecisionTimeFriend());
    }

    private IEnumerator CantLeave()
    {
        var dialogues = DialogueDictionary.RiverDialogueWeCantLeaveThem;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        Refugee.GetComponent<Move>().MoveToTargetAndStay(LeftSideOfTheScene);
        StartCoroutine(RiverDialogueDecisionTimeFriend());
    }
   
    private IEnumerator RiverDialogueEveryManForHimself()
    {
        var dialogues = DialogueDictionary.RiverDialogueEveryManForHimself;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        // All three move left together, and the scene change follows three seconds later through
        // ProgressToNextScene.
        Friend.GetComponent<Move>().MoveToTargetAndStay(LeftSideOfTheScene);
        Player.GetComponent<Move>().MoveToTargetAndStay(LeftSideOfTheScene);
        Refugee.GetComponent<Move>().MoveToTargetAndStay(LeftSideOfTheScene);
        ProgressEnding1Scene();
    }

    private IEnumerator RiverDialogueDecisionTimeFriend()
    {
        var dialogues = DialogueDictionary.RiverDialogueDecisionTime;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        RiverDecisionTime();
    }

    private void RiverDecisionTime()
    {
        DestroyDialogues();
        Button choice1 = AddDialogue("Yes");
        Button choice2 = AddDialogue("No");

        choice1.onClick.AddListener(
          () => { StartCoroutine(RiverDialogueDecisionTimeYes()); });
        choice2.onClick.AddListener(
          () => { StartCoroutine(RiverDialogueDecisionTimeNo()); });
    }

    private IEnumerator RiverDialogueDecisionTimeYes()
    {
        var dialogues = DialogueDictionary.RiverDialogueDecisionTimeYes;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }
       
        // Player and Friend ease off left, and the refugee, already sent left, stays put. Ending1
        // follows.
        Friend.GetComponent<Move>().MoveToTargetAndStay(LeftSideOfTheScene);
        Player.GetComponent<Move>().MoveToTargetAndStay(LeftSideOfTheScene);
        ProgressEnding1Scene();
    }

    private IEnumerator RiverDialogueDecisionTimeNo()
    {
        var dialogues = DialogueDictionary.RiverDialogueDecisionTimeNo;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }
        
        // Player starts off right first. Friend follows only after the ComingWithYou lines, just
        // before the Village change.
        Player.GetComponent<Move>().MoveToTargetAndStay(RightSideOfTheScene);
        StartCoroutine(RiverDialogueComingWithYou());
    }

    private IEnumerator RiverDialogueComingWithYou()
    {
        var dialogues = DialogueDictionary.RiverDialogueComingWithYou;

        foreach (var dialogue in dialogues)
        {
            DestroyDialogues();
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        Friend.GetComponent<Move>().MoveToTargetAndStay(RightSideOfTheScene);
        ProgressToVillageScene();
        
    }


    // Private methods
    private void ProgressToVillageScene()
    {
        village = true;
        StartCoroutine(ProgressToNextScene());
    }

    private void ProgressEnding1Scene()
    {
        ending1 = true;
        StartCoroutine(ProgressToNextScene());
    }

    /// <summary>
    /// The three-second delay lets the exit walks play before Update changes scene.
    /// </summary>
    private IEnumerator ProgressToNextScene()
    {
        yield return new WaitForSeconds(3f);
        changingScenes = true;
    }

    private float TimeToWait(string dialogue)
    {
        // Reading time grows with length: 45 characters at DialogueSpeed 15 gives 3 seconds.
        return dialogue.Length / DialogueSpeed;
    }

    private void DestroyDialogues()
    {
        // Removes every active Button in the scene, including choice buttons. Destroy takes effect
        // at the end of the frame.
        var buttons = FindObjectsOfType<Button>();
        foreach (var button in buttons)
        {
            Destroy(button.gameObject);
        }
    }

    private Button AddDialogue(string dialogue)
    {
        var button = Instantiate(Resources.Load("Button")) as GameObject;
        // False keeps the prefab's local layout, so buttons stack under the "Panel"-tagged object
        // in the order they are added.
        button.transform.SetParent(GameObject.FindGameObjectWithTag("Panel").transform, false);
        button.GetComponentInChildren<Text>().text = dialogue;
        return button.GetComponent<Button>();
    }
}

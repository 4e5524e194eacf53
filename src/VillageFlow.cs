/*
 * Drives the village scene as branching timed dialogue, ending by loading one of four scenes. Each
 * dialogue coroutine shows its lines one at a time as a button under the panel, waiting in
 * proportion to each line's length, then chains to the next coroutine or shows a set of choice
 * buttons. The three opening replies all lead to the same follow-up and then the second choice.
 * From there, looking around leads to a third choice that picks the solo or team forest scene, and
 * evacuating or parting ways picks one of two endings. Each final step sets one scene flag and
 * starts a three-second delay, after which Update loads the flagged scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VillageFlow : MonoBehaviour
{
    /// <summary>
    /// Characters shown per second: a 30-character line at a value of 15 stays on screen for 2
    /// seconds.
    /// </summary>
    public float DialogueSpeed;

    public GameObject Player;
    public GameObject Friend;
    public Transform Elder;
    public Transform Bag;
    public Transform NearBag;
    public Transform RightSideOfTheScene;
    public Transform CenterOfTheScene;
    public Transform LeftSideOfTheScene;

    public float Speed;

    private bool changingScenes;

    private bool soloScene;
    private bool teamScene;
    private bool ending1;
    private bool ending2;

    void Start()
    {
        StartCoroutine(VillageDialogue());
    }

    void Update()
    {
        // The flag is checked every frame once the delay ends, and the flags are tested in a fixed
        // order, so if more than one were set, the earlier branch here would decide the scene.
        if(changingScenes)
        {
            if(soloScene)
            {
                Application.LoadLevel("ForestEncounterSolo");
            }
            else if(teamScene)
            {
                Application.LoadLevel("ForestEncounterTeam");
            }
            else if (ending1)
            {
                Application.LoadLevel("Ending1");
            }
            else if (ending2)
            {
                Application.LoadLevel("Ending2");
            }
        }
    }

    IEnumerator VillageDialogue()
    {
        List<string> dialogues = DialogueDictionary.VillageDialogue;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            // The old line is cleared before the new one is added; because Destroy is deferred to
            // the end of the frame and the search runs first, the new button survives.
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));   
        }

        // The choice buttons appear only after the last line's wait has elapsed.
        VillageDialogueChoice();
    }

    void VillageDialogueChoice()
    {
        // Each choice button both shows its option text and starts its branch when clicked; the
        // buttons remain until that branch's first DestroyDialogues call.
        DestroyDialogues();
        Button button1 = AddDialogue("Rest in peace");
        Button button2 = AddDialogue("Try to help him");
        Button button3 = AddDialogue("Let’s go already");

        button1.onClick.AddListener(() =>
        {
            StartCoroutine(VillageDialogueRestInPeace());
        }
        );

        button2.onClick.AddListener(() =>
        {
            StartCoroutine(VillageDialogueTryToHelpHim());
        }
        );

        button3.onClick.AddListener(() =>
        {
            StartCoroutine(VillageDialogueLetsGo());
        }
        );
    }

    IEnumerator VillageDialogueRestInPeace()
    {
        List<string> dialogues = DialogueDictionary.VillageDialogueRestInPeace;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        // All three replies to the first choice converge on the same follow-up dialogue.
        StartCoroutine(VillageDialogueWhatToDo());
    }

    IEnumerator VillageDialogueTryToHelpHim()
    {
        List<string> dialogues = DialogueDictionary.VillageDialogueTryToHelpHim;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        StartCoroutine(VillageDialogueWhatToDo());
    }

    IEnumerator VillageDialogueLetsGo()
    {
        List<string> dialogues = DialogueDictionary.VillageDialogueLetsGo;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        StartCoroutine(VillageDialogueWhatToDo());
    }

    IEnumerator VillageDialogueWhatToDo()
    {
        List<string> dialogues = DialogueDictionary.VillageDialogueWhatToDo;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        // The second choice appears only after the shared follow-up lines have played.
        ElderDies();
    }

    void ElderDies()
    {
        DestroyDialogues();
        Button button1 = AddDialogue("Look Around");
        Button button2 = AddDialogue("Evacuate");
        Button button3 = AddDialogue("Part ways");

        button1.onClick.AddListener(() =>
        {
            StartCoroutine(VillageDialogueLookAround());
        }
        );

        button2.onClick.AddListener(() =>
        {
            StartCoroutine(VillageDialogueEvacuate());
        }
        );

        button3.onClick.AddListener(() =>
        {
            StartCoroutine(VillageDialoguePartWays());
        }
        );
    }

    IEnumerator VillageDialogueLookAround()
    {
        List<string> dialogues = DialogueDictionary.VillageDialogueLookAround;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        StartCoroutine(VillageDialogueFoundBackpack());
    }

    IEnumerator VillageDialogueFoundBackpack()
    {
        List<string> dialogues = DialogueDictionary.VillageDialogueFoundBackpack;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        StartCoroutine(VillageDialogueFriendLeaves());
    }

    IEnumerator VillageDialogueFriendLeaves()
    {

        List<string> dialogues = DialogueDictionary.VillageDialogueFriendLeaves;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        // The friend is given its target through its Move component before the next choice
        // appears, so the move and the choice run at the same time.
        Friend.GetComponent<Move>().MoveToTargetAndStay(LeftSideOfTheScene);
        FriendLeaves();
    }

    void FriendLeaves()
    {
        DestroyDialogues();
        Button button1 = AddDialogue("Continue search");
        Button button2 = AddDialogue("Chase friend");

        button1.onClick.AddListener(() =>
        {
            StartCoroutine(VillageDialogueContinueSearch());
        }
        );

        button2.onClick.AddListener(() =>
        {
            StartCoroutine(VillageDialogueChaseFriend());
        }
        );
    }

    IEnumerator VillageDialogueContinueSearch()
    {
        List<string> dialogues = DialogueDictionary.VillageDialogueContinueSearch;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        // Both coroutines start in the same frame, so the fade overlay and the first lines of the
        // survivor dialogue run together.
        StartCoroutine(FadeScreen());
        StartCoroutine(VillageDialogueHelpingSurvivors());
    }

    IEnumerator FadeScreen()
    {
        // Needs an object tagged Background with a SpriteRenderer; its sorting layer and order are
        // raised so it covers the characters while blacked out.
        SpriteRenderer background = GameObject.FindGameObjectWithTag("Background").GetComponent<SpriteRenderer>();
        background.sortingLayerName = "Foreground";
        background.sortingOrder = 100;

        // Lerp with t of 1 returns the second colour exactly, so the background turns fully black
        // at once rather than fading.
        background.color = Color.Lerp(background.color, Color.black, 1.0f);

        // The survivor prefab is spawned and the player is sent to the spot near the bag while the
        // screen is covered.
        Instantiate(Resources.Load("Survivor"));
        Player.GetComponent<Move>().MoveToTargetAndStay(NearBag);

        // The screen stays dark for one second before the background is restored.
        yield return new WaitForSeconds(1);

        // Lerp between white and white always yields white, restoring the sprite's normal colour;
        // the layer and order are then put back to their defaults.
        background.color = Color.Lerp(Color.white, Color.white, 1.0f);
        background.sortingLayerName = "Background";
        background.sortingOrder = 0;
    }

    IEnumerator VillageDialogueHelpingSurvivors()
    {
        List<string> dialogues = DialogueDictionary.VillageDialogueHelpingSurvivors;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        StartCoroutine(VillageDialogueSurvivorHelped());
    }

    IEnumerator VillageDialogueSurvivorHelped()
    {
        List<string> dialogues = DialogueDictionary.VillageDialogueSurvivorHelped;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        // Swaps the player's sprite for the one loaded from resources under that name before the
        // last lines of this branch.
        Player.GetComponent<SpriteRenderer>().sprite = Resources.Load("PR gun holder", typeof(Sprite)) as Sprite;

        StartCoroutine(VillageDialogueGunInHand());
    }

    IEnumerator VillageDialogueGunInHand()
    {
        List<string> dialogues = DialogueDictionary.VillageDialogueGunInHand;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        ProgressToSoloScene();
    }

    IEnumerator VillageDialogueChaseFriend()
    {
        List<string> dialogues = DialogueDictionary.VillageDialogueChaseFriend;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        ProgressToTeamScene();
    }

    IEnumerator VillageDialogueEvacuate()
    {
        List<string> dialogues = DialogueDictionary.VillageDialogueEvacuate;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        // Both characters are sent to the left side before the delay ends and the ending scene
        // loads.
        Player.GetComponent<Move>().MoveToTargetAndStay(LeftSideOfTheScene);
        Friend.GetComponent<Move>().MoveToTargetAndStay(LeftSideOfTheScene);

        ProgressToEnding1();
    }

    IEnumerator VillageDialoguePartWays()
    {
        List<string> dialogues = DialogueDictionary.VillageDialoguePartWays;

        for (int i = 0; i < dialogues.Count; ++i)
        {
            DestroyDialogues();
            string dialogue = dialogues[i];
            AddDialogue(dialogue);
            yield return new WaitForSeconds(TimeToWait(dialogue));
        }

        // Only the player leaves here, unlike the evacuate branch, which moves both characters.
        Player.GetComponent<Move>().MoveToTargetAndStay(LeftSideOfTheScene);
        ProgressToEnding2();
    }

    void ProgressToSoloScene()
    {
        // The flag is set before the delay starts, so Update already knows the target when
        // changingScenes becomes true three seconds later.
        soloScene = true;
        StartCoroutine(ProgressToNextScene());
    }

    void ProgressToTeamScene()
    {
        teamScene = true;
        StartCoroutine(ProgressToNextScene());
    }

    void ProgressToEnding1()
    {
        ending1 = true;
        StartCoroutine(ProgressToNextScene());
    }

    void ProgressToEnding2()
    {
        ending2 = true;
        StartCoroutine(ProgressToNextScene());
    }

    void ProgressToRiverScene()
    {
        changingScenes = true;
    }

    void ProgressToVillageScene()
    {
        changingScenes = true;
    }

    IEnumerator ProgressToNextScene()
    {
        // This gives any movement started just before it three seconds to play out before the
        // scene is replaced.
        yield return new WaitForSeconds(3);
        changingScenes = true;
    }

    float TimeToWait(string dialogue)
    {
        // An empty line gives a zero wait, and a longer line waits proportionally longer.
        return dialogue.Length / DialogueSpeed;
    }

    void DestroyDialogues()
    {
        // The search finds every Button in the scene, not just dialogue buttons, so any other
        // button present would be removed as well.
        Button[] buttons = FindObjectsOfType<Button>();
        foreach (Button button in buttons)
        {
            Destroy(button.gameObject);
        }
    }

    Button AddDialogue(string dialogue)
    {
        // Needs a prefab named Button in a Resources folder, with a Button component and a Text
        // child.
        GameObject newDialogue = Instantiate(Resources.Load("Button")) as GameObject;
        // Passing false keeps the prefab's local layout values instead of preserving its world
        // position under the panel.
        newDialogue.transform.SetParent(GameObject.FindGameObjectWithTag("Panel").transform, false);
        newDialogue.GetComponentInChildren<Text>().text = dialogue;

        return newDialogue.GetComponent<Button>();
    }
}
